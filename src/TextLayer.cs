using UnityEngine;

/// <summary>
/// Sorting order of a text's renderer; ChangeSortLayer shifts orderInLayer and applies it.
/// </summary>
public class TextLayer : MonoBehaviour
{
    public int orderInLayer;

    public void ApplySortingOrder()
    {
        GetComponent<Renderer>().sortingOrder = orderInLayer;
    }
}

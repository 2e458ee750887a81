/*
 * Component holding a LevelItem reference, with a public Click method whose body is empty.
 */
using UnityEngine;

public class DuplicateClick : MonoBehaviour
{
    public LevelItem duplicateItemScript;


    public void Click()
    {
    }

}

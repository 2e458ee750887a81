// Stand-in for EasyFont's EasyFontTextMesh. This is NOT the real library: it keeps the text and
// style the game's scripts set; nothing is drawn.
using UnityEngine;

public class EasyFontTextMesh : MonoBehaviour
{
    public string text = "";
    public Color FontColorTop = Color.white;
    public Color FontColorBottom = Color.white;
    public Color OutlineColor = Color.black;
    public int FontSize;
    public float Size;
    public int OrderInLayer;

    /// <summary>Sets both the top and the bottom colour.</summary>
    public void SetColor(Color color)
    {
        FontColorTop = color;
        FontColorBottom = color;
    }
}

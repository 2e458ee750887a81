// Stand-in for 2D Toolkit (tk2d). This is NOT the real library: sprites and text meshes only keep
// the state the game's scripts set (sprite name, colour, scale, sorting order, text); nothing is drawn.
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
    public Color color = Color.white;
    public Vector3 scale = Vector3.one;
    public int SortingOrder;

    /// <summary>Name given to the last SetSprite (the stand-in has no sprite collection).</summary>
    public string spriteName = "";

    public void SetSprite(string name)
    {
        spriteName = name;
    }
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";
    public int SortingOrder;
}

/// <summary>Holds no clips in the stand-in, so there is nothing to advance.</summary>
public class tk2dSpriteAnimator : MonoBehaviour
{
    public virtual void LateUpdate()
    {
        UpdateAnimation(Time.deltaTime);
    }

    public void UpdateAnimation(float deltaTime)
    {
    }
}

public class tk2dSpriteCollectionData : MonoBehaviour
{
}

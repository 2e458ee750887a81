/*
 * Holds one dialogue entry from one table row: state, portrait, text, side, delay, sound and
 * placement.
 */
using UnityEngine;

public class DialogStru {
    public string gameState;
    public string modelImage;  
    public string dialogText;
    public bool isLeft;
    public float delayTime;
    public string soundName;
    public Vector3 imagePosition;
    public float imageScale;
}

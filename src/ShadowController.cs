/*
 * Shapes a shadow object under the player. It resets the shadow on each state-change event. Every
 * frame in the Null, Jump and Roll states, it grows and lowers the shadow during a jump. The
 * handler is removed in OnDisable, so a disabled object receives no state callbacks.
 */
using UnityEngine;

public class ShadowController : MonoBehaviour {

    public GameObject shadow;
    
	void OnEnable () {
        // The shadow is reset on each player state change while the object is enabled.
        GameData.Instance.PlayerStateChangeEvent += PlayerStateChange;
    }

    void OnDisable()
    {
        GameData.Instance.PlayerStateChangeEvent -= PlayerStateChange;
    }

    void PlayerStateChange(PlayerState playerState)
    {
        switch (playerState)
        {
            case PlayerState.Null:
            case PlayerState.Roll:
            case PlayerState.Jump:
            case PlayerState.Cliff:
                // Null, Roll, Jump and Cliff show a unit-size shadow at the origin; Enlarge
                // doubles its size; any other state hides it.
                shadow.transform.localScale = Vector3.one;
                shadow.transform.localPosition = Vector3.zero;
                shadow.transform.localEulerAngles = Vector3.zero;
                shadow.SetActive(true);
                break;
            case PlayerState.Enlarge:
                shadow.transform.localScale = Vector3.one * 2;
                shadow.transform.localPosition = Vector3.zero;
                shadow.transform.localEulerAngles = Vector3.zero;
                shadow.SetActive(true);
                break;
            default:
                shadow.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Lifts the shadow and turns it 270 degrees about x. The next state change resets this pose.
    /// </summary>
    public void SetCliffShadow()
    {
        shadow.transform.localScale = Vector3.one;
        shadow.transform.localPosition =  new Vector3(0,0.3f,0.5f);
        shadow.transform.localEulerAngles = new Vector3(270,0,0);
        shadow.SetActive(true);
    }
    // Update is called once per frame
    void Update () 
    {
        if (GameData.Instance.CurPlayerState != PlayerState.Null && GameData.Instance.CurPlayerState != PlayerState.Jump && GameData.Instance.CurPlayerState != PlayerState.Roll)
        {
            return;
        }
        if (GameData.Instance.isJump)
        {
            // Example: a GetJumpHight() of 1 gives scale 1.8. Standing 2 units above playerY gives
            // local y -2, which pulls the shadow back down toward the ground.
            shadow.transform.localScale = Vector3.one* (1f + PlayerController.Instance.GetJumpHight() * 0.8f);
            float deltaValue = transform.position.y - PlayerController.Instance.playerY;
            shadow.transform.localPosition = new Vector3(0, -deltaValue, 0);
            // Rolling keeps the default size and position even while isJump is set.
            if (GameData.Instance.CurPlayerState == PlayerState.Roll)
            {
                shadow.transform.localScale = Vector3.one ;
                shadow.transform.localPosition = Vector3.zero;
            }
        }
        // The shadow is never allowed above this object; it snaps back to the local origin
        // instead.
        if(shadow.transform.position.y > transform.position.y)
        {
            shadow.transform.localPosition = Vector3.zero;
        }
        //落地
        if (PlayerController.Instance.IsPlayerGrounded())
        {
            shadow.transform.localPosition = Vector3.zero;
        }
    }
}

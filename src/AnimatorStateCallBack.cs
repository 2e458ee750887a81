/*
 * Copies Animator state changes into shared game state. Entering run, roll, pre-fly, fly or jump
 * rewrites GameData.Instance.CurPlayerState and the jump flags, and leaving run clears the
 * manager's canDoLittleAction. Every callback returns at once until animatorController is
 * assigned. In the UI scene, only the show state is forwarded.
 */
using UnityEngine;

public class AnimatorStateCallBack : StateMachineBehaviour 
{
	[HideInInspector]
	public AnimatorManager animatorController;

	public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex )
	{
		if(animatorController == null)
		{
			return ;
		}
		if(stateInfo.IsName(AnimatorNameDefine.JumpState))
		{
			// Jump flags clear once 70% of the clip has played, before the state exits; on a 1
			// second clip that is at 0.7 seconds.
			if(stateInfo.normalizedTime > 0.7f)
			{ 	
				animatorController.isJumping = false;
				GameData.Instance.isJump = false;
            }
		}
	}

	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex )
	{
		if(animatorController == null)
		{
			return;
		}
        if (GlobalConst.SceneName == SceneStyle.UIScene)
        {
            if (stateInfo.IsName(AnimatorNameDefine.ShowState))
            {
                animatorController.EnterShowStateCallBack();
            }
            return;
        }

        if (stateInfo.IsName(AnimatorNameDefine.RunState))
        {
            // Enlarge, Hang and Cliff survive a return to run; any other state is reset to Null.
            if(GameData.Instance.CurPlayerState != PlayerState.Enlarge && 
                GameData.Instance.CurPlayerState != PlayerState.Hang && 
                    GameData.Instance.CurPlayerState != PlayerState.Cliff)
                GameData.Instance.CurPlayerState = PlayerState.Null;  
        }
		else if(stateInfo.IsName(AnimatorNameDefine.RollState))
		{
			GameData.Instance.CurPlayerState = PlayerState.Roll;
		}
        else if(stateInfo.IsName(AnimatorNameDefine.PreFlyState))
		{
            // While PlayerController.Instance.isBossModelHuluFlying is set, pre-fly and fly leave
            // CurPlayerState as it was.
            if (!PlayerController.Instance.isBossModelHuluFlying)
                GameData.Instance.CurPlayerState = PlayerState.PreFly;
		}
        else if (stateInfo.IsName(AnimatorNameDefine.FlyState))
		{
            if (!PlayerController.Instance.isBossModelHuluFlying)
                GameData.Instance.CurPlayerState = PlayerState.Fly;
		}

		// This check is separate from the chain above, so run, roll and fly also clear both jump
		// flags; entering jump while Enlarge changes nothing.
		if(stateInfo.IsName(AnimatorNameDefine.JumpState))
		{
			if(GameData.Instance.CurPlayerState != PlayerState.Enlarge)
			{
				GameData.Instance.CurPlayerState = PlayerState.Jump;
				animatorController.isJumping = true;
				PlayerCamera.Instance.isJump = true;
				GameData.Instance.isJump = true;
			}
		}
		else
		{
			animatorController.isJumping = false;
			GameData.Instance.isJump = false;
		}		
	}

	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
		if(animatorController == null)
		{
			return;
		}
        if (GlobalConst.SceneName == SceneStyle.UIScene)
        {
            return;
        }
        if (stateInfo.IsName(AnimatorNameDefine.RunState))
        {
	        animatorController.canDoLittleAction = false;
        }
    }
}

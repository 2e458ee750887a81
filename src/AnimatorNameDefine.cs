/*
 * Full Animator state paths, layer prefix included, that AnimatorStateInfo.IsName is checked
 * against; the three fly states sit in a nested fly sub-state machine under BaseLayer.
 */
using UnityEngine;

public class AnimatorNameDefine
{
	public static readonly string RunState = "BaseLayer.run";
	public static readonly string ShowState = "BaseLayer.show";
	public static readonly string RollState = "BaseLayer.roll";
    public static readonly string FlyState = "BaseLayer.fly.fly";
    public static readonly string PreFlyState = "BaseLayer.fly.preFly";
	public static readonly string LastFlyState = "BaseLayer.fly.lastFly";
    public static readonly string JumpState = "BaseLayer.jump";
	public static readonly string DeadState = "BaseLayer.dead";
    public static readonly string FallDownState = "BaseLayer.fallDown";
}

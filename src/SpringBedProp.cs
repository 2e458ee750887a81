/*
 * Spring bed that launches the player along a curve to targetPosition. If the player is enlarged
 * or in must-kill, it is instead deactivated with a particle burst. Init starts the idle clip.
 * GetItem plays change and passes PlayerController the lane, curve, duration and direction
 * settings from its fields.
 */
using UnityEngine;

public class SpringBedProp : PropBase
{
    public Transform targetPosition;

    public bool isSpringVeryShort;

    public float curveValue = 0.1f;

    public float useTime = 1f;

    public LaneType laneType = LaneType.Center;

    public bool isSpringForward = true;

    public override void Init()
    {
        base.Init();
        // propAnim is used without a null check, so the prefab needs an Animation with idle and
        // change clips.
        this.propAnim.Play("idle");
    }
    public override void GetItem()
    {
        if (MonoSingletonBase<GameData>.Instance.CurPlayerState == PlayerState.Enlarge || MonoSingletonBase<GameData>.Instance.isMustKill)
        {
            this.MustKillEffect(MonoSingletonBase<GameData>.Instance.selectedModelType);
            return;
        }
        AudioManger.Instance.PlaySound(AudioManger.SoundName.HighJump);
        this.propAnim.Play("change");
        PlayerController.Instance.GoToTarget(laneType, this.targetPosition.position, curveValue, useTime, isSpringForward, isSpringVeryShort);
    }
    public override void MustKillEffect(int modelType)
    {
        // modelType is not used; the burst appears 4 units in front of the bed.
        SceneParticleController.Instance.PlayParticle("FX_guaiwushouji02", base.transform.position + base.transform.forward * 4f, 1f, null);
        base.gameObject.SetActive(false);
    }
}

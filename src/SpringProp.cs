/*
 * Spring that sends the player into a spring jump from its own position. If the player is enlarged
 * or in must-kill, it is instead deactivated with a particle burst. Init plays the idle clip,
 * pickup plays change, and the particle system is played and stopped along with the base trigger
 * and reset.
 */
using UnityEngine;

public class SpringProp : PropBase
{
    public override void Init()
    {
        base.Init();
        this.propAnim.Play("idle");
    }
    public override void GetItem()
    {
        // Enlarge or must-kill takes priority, so no jump, sound or change clip happens in those
        // states.
        if (MonoSingletonBase<GameData>.Instance.CurPlayerState == PlayerState.Enlarge || MonoSingletonBase<GameData>.Instance.isMustKill)
        {
            this.MustKillEffect(MonoSingletonBase<GameData>.Instance.selectedModelType);
            return;
        }
        AudioManger.Instance.PlaySound(AudioManger.SoundName.HighJump);
        this.propAnim.Play("change");
        PlayerController.Instance.StartSpringJump(base.transform.position);
    }
    public override void MustKillEffect(int modelType)
    {
        // modelType is not used; the burst appears 4 units in front of the spring.
        SceneParticleController.Instance.PlayParticle("FX_guaiwushouji02", base.transform.position + base.transform.forward * 4f, 1f, null);
        base.gameObject.SetActive(false);
    }
    public override void PlayItemAnimation()
    {
        base.PlayItemAnimation();
        if (this.propPS != null)
        {
            this.propPS.Play();
        }
    }
    public override void Reset()
    {
        base.Reset();
        if (this.propPS != null)
        {
            this.propPS.Stop();
        }
    }
}

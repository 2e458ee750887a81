/*
 * Month-card info panel where closing or Back plays a sound, runs the base hide and tells
 * UIManager to hide this box type.
 */
using DG.Tweening;
using UnityEngine;


public class MonthCardInfo : UIBoxBase
{
    public override void Hide()
    {
        base.Hide();

        UIManager.Instance.Hide(UIBoxType.MonthCardInfo);
    }

    public void CloseOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
        Hide();
    }

    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
    }
}

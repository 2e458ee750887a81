/*
 * Shows a paused three-two-one sprite countdown when the box opens, then unpauses the right game
 * data and closes itself.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class GameResumeBox : UIBoxBase
{
    /// <summary>
    /// Set only in Init, so it stays null until Init has run.
    /// </summary>
    public static GameResumeBox Instance;
    public tk2dSprite NumberText;
    public override void Init()
    {
        Instance=this;
    }

    public override void Show()
    {
        base.Show();
        NumberText.SetSprite("3");  
        StartCoroutine("StartNumberEffect");
    }

    public override void Hide()
    {
        base.Hide();
        GameUIManager.Instance.Hide(UIBoxType.GameResumeBox);
    }

    public override void Back()
    {

    }

    IEnumerator StartNumberEffect()
    {
        MonoSingletonBase<GameData>.Instance.IsPause = true;
        
        yield return new WaitForSeconds(0.2f);
        NumberText.gameObject.SetActive(true);

        int number=3;
        // Each pass takes 0.2 + 0.6 = 0.8 seconds, so with the opening 0.2-second wait the
        // countdown lasts 2.6 seconds.
        while(number>0)
        {
            NumberText.SetSprite(number.ToString());
            // With From, the sprite jumps to unit scale and tweens back to its current scale.
            NumberText.transform.DOScale(Vector3.one,0.2f).From();
            
            yield return new WaitForSeconds(0.2f);
            AudioManger.Instance.PlaySound(AudioManger.SoundName.CountDown);

            yield return new WaitForSeconds(0.6f);
            number--;
        }
        NumberText.gameObject.SetActive(false);
        
        // Space games release the pause on SpaceGameData instead.
        if(MonoSingletonBase<GameData>.Instance.isSpaceGame)
        {
            MonoSingletonBase<SpaceGameData>.Instance.IsPause=false;    
        }
        else
        {
            MonoSingletonBase<GameData>.Instance.IsPause=false;
        }
        
        Hide();
    }
}

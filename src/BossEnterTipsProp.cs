/*
 * Prop that switches the run into boss mode when collected: it hides itself, sets
 * BossManager.isBossModel, stops the player's must-kill state and straightens the track material.
 * In XunBao mode it then shows the boss hint. If a mid-game dialog is queued and the selected
 * level is the current challenge level, it first pauses the game for that dialog and unpauses when
 * the dialog ends.
 */
using UnityEngine;

public class BossEnterTipsProp : PropBase
{

    public override void Init()
    {
        base.Init();
        transform.GetChild(0).gameObject.SetActive(false);
    }

    public override void GetItem()
    {
        HideObj();
        SingletonBase<BossManager>.Instance.isBossModel = true;
        PlayerUI.Instance.HideBossModelButton();
        PlayerController.Instance.StopMustKill();        
        GameMaterialsController.Instance.ChangeToStright();        
        bool isnow = SingletonBase<PlayerData>.Instance.GetCurrentChallengeLevel() == SingletonBase<PlayerData>.Instance.GetSelectedLevel();
        if (SingletonBase<PlayerData>.Instance.GetGameMode() == PlayerData.GameMode.XunBao.ToString())
        {
            if(DialogBox.Instance.GameMiddleDialogCount != 0 && isnow == true)
            {
                MonoSingletonBase<GameData>.Instance.IsPause = true;
                GameUIManager.Instance.Show(UIBoxType.DialogBox);
                DialogBox.Instance.ShowMiddlDialog((alldialogshowTime) => {
                    MonoSingletonBase<GameData>.Instance.IsPause = false;
                    PlayerUI.Instance.ShowBossHint();
                });
            }
            else
            {
                PlayerUI.Instance.ShowBossHint();
            }   
        }        
    }    
}

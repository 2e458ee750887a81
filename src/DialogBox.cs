/*
 * Plays the scripted character dialogue for the current level inside a UI box. Init sets the
 * static instance and loads seven dialogue lists from DialogData. Each Show method picks one list,
 * resets the index and the elapsed time, starts the timer coroutine and shows the first entry.
 * ShowCurDialog shows the entry at dialogShowIndex. AutoSkipDialogIE then waits for that entry's
 * delayTime, moves the index on and calls ShowCurDialog again. Once the index passes the end,
 * StopCurDialog stops both coroutines, hides the box and passes the total elapsed time to the
 * stored callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class DialogBox : UIBoxBase {

    /// <summary>
    /// Set by Init; it stays null until Init has run, and a later Init replaces it.
    /// </summary>
    public static DialogBox Instance = null;

    public GameObject LeftDialog;
    public GameObject RightDialog;

    public GameObject LeftDialogContent;
    public GameObject RightDialogContent;

    public EasyFontTextMesh LeftDialogText;
    public EasyFontTextMesh RightDialogText;

    public tk2dSprite LeftCharacterImage;
    public tk2dSprite RightCharacterImage;

    /// <summary>
    /// Position in curShowDialogDataList of the entry on screen; every Show method resets it to 0.
    /// </summary>
    private int dialogShowIndex = 0;

    /// <summary>
    /// Seconds left before the current entry moves on. AutoSkipDialogIE counts it down and
    /// ContinueGameOnClick sets it to zero.
    /// </summary>
    private float countSkipEachDialogTime = 0f;
    /// <summary>
    /// Seconds since the current list began, added up by CountAllShowTimeIE and passed to the end
    /// callback.
    /// </summary>
    private float allShowTime = 0f;

    private List<DialogStru> curShowDialogDataList;

    public delegate void DialogEndEventHandler(float alldialogshowTime);

    /// <summary>
    /// Holds the most recent non-null handler given to a Show method; it is set to null after it
    /// fires and in InitData.
    /// </summary>
    private event DialogEndEventHandler DialogEndEvent;

    private List<DialogStru> uiBeginList = new List<DialogStru>();
    private List<DialogStru> uiMiddleList = new List<DialogStru>();
    private List<DialogStru> uiEndList = new List<DialogStru>();


    private List<DialogStru> gameBeginList = new List<DialogStru>();
    private List<DialogStru> gameEndList = new List<DialogStru>();
    private List<DialogStru> gameMiddle1List = new List<DialogStru>();
    private List<DialogStru> gameMiddle2List = new List<DialogStru>();
    private int curLevel = 1;
    /// <summary>
    /// A value of 1 makes ShowMiddlDialog play gameMiddle1List; any other value plays
    /// gameMiddle2List. It goes up after each call, so the first call plays middle1 and later calls
    /// play middle2.
    /// </summary>
    private int middleDialogIndex = 1;

    #region 对话框文字个数

    public int GameBeginDialogCount
    {
        get
        {
            return gameBeginList.Count;
        }
    }

    /// <summary>
    /// Gives the size of the list that the next ShowMiddlDialog call will play, because it reads
    /// middleDialogIndex before that call increments it.
    /// </summary>
    public int GameMiddleDialogCount
    {
        get
        {
            if (middleDialogIndex == 1)
            {
                return gameMiddle1List.Count;
            }
            else
            {
                return gameMiddle2List.Count;
            }
        }
    }

    public int GameEndDialogCount
    {
        get
        {
            return gameEndList.Count;
        }
    }
    #endregion

    /// <summary>
    /// Must run before any Show method, since the lists stay empty and Instance stays null until it
    /// does.
    /// </summary>
    public override void Init()
    {
        Instance = this;
        InitData();
    }

    /// <summary>
    /// The box can be owned by either manager, so the manager is chosen by the active scene.
    /// </summary>
    public override void Hide()
    {
        base.Hide();

        if (GlobalConst.SceneName == SceneStyle.UIScene)
        {
            UIManager.Instance.Hide(UIBoxType.DialogBox);
        }
        else
        {
            GameUIManager.Instance.Hide(UIBoxType.DialogBox);
        }
    }

    /// <summary>
    /// Resets the panels, the index and the middle selector, then reloads every list for the level
    /// that the scene uses.
    /// </summary>
    private void InitData()
    {
        DialogEndEvent = null;
        LeftDialog.SetActive(false);
        RightDialog.SetActive(false);
        dialogShowIndex = 0;
        middleDialogIndex = 1;

        // The menu scene uses the current challenge level; a level run uses the selected level.
        if (GlobalConst.SceneName == SceneStyle.UIScene)
        {
            curLevel = SingletonBase<PlayerData>.Instance.GetCurrentChallengeLevel();    
        }
        else
        {
            curLevel = SingletonBase<PlayerData>.Instance.GetSelectedLevel();
        }

        Debug.Log("curlevel" + curLevel);
        uiBeginList.Clear();
        uiMiddleList.Clear();
        uiEndList.Clear();
        
        gameBeginList.Clear();
        gameMiddle1List.Clear();
        gameEndList.Clear();
        
        // GetDialogList hands back new lists through out, so each field is replaced rather than
        // refilled.
        DialogData.Instance.GetDialogList(curLevel, out uiBeginList, out uiMiddleList,out uiEndList, out gameBeginList, out gameMiddle1List, out gameMiddle2List, out gameEndList);
    }

    /// <summary>
    /// A null handler keeps the callback stored earlier instead of clearing it, and the same holds
    /// for every Show method.
    /// </summary>
    public void ShowUIBeginDialog(DialogEndEventHandler e)
    {
        if (e != null)
            DialogEndEvent = e;

        this.allShowTime = 0;

        dialogShowIndex = 0;

        curShowDialogDataList = uiBeginList;
        // The coroutine is started by name because StopCurDialog stops it with StopCoroutine by
        // name.
        StartCoroutine("CountAllShowTimeIE");
        ShowCurDialog();
    }

    public void ShowUIMiddleDialog(DialogEndEventHandler e)
    {
        if (e != null)
            DialogEndEvent = e;
        this.allShowTime = 0;

        dialogShowIndex = 0;

        curShowDialogDataList = uiMiddleList;
        StartCoroutine("CountAllShowTimeIE");
        ShowCurDialog();
    }

    public void ShowUIEndDialog(DialogEndEventHandler e)
    {
        if (e != null)
            DialogEndEvent = e;
        this.allShowTime = 0;

        dialogShowIndex = 0;

        curShowDialogDataList = uiEndList;
        StartCoroutine("CountAllShowTimeIE");
        ShowCurDialog();
    }
    public void ShowBeginDialog(DialogEndEventHandler e)
    {
        if (e != null)
            DialogEndEvent = e;
        this.allShowTime = 0;

        dialogShowIndex = 0;

        curShowDialogDataList = gameBeginList;
        StartCoroutine("CountAllShowTimeIE");
        ShowCurDialog();
    }

    public void ShowMiddlDialog(DialogEndEventHandler e)
    {
        if (e != null)
            DialogEndEvent = e;
        this.allShowTime = 0;

        dialogShowIndex = 0;

        // The list is chosen before middleDialogIndex goes up, so GameMiddleDialogCount read
        // beforehand matches what plays.
        if (middleDialogIndex == 1)
        {
            curShowDialogDataList = gameMiddle1List;
        }
        else
        {
            curShowDialogDataList = gameMiddle2List;
        }

        middleDialogIndex++;

        StartCoroutine("CountAllShowTimeIE");
        ShowCurDialog();
    }

    public void ShowEndDialog(DialogEndEventHandler e)
    {
        if (e != null)
            DialogEndEvent = e;
        this.allShowTime = 0;

        dialogShowIndex = 0;

        curShowDialogDataList = gameEndList;
        StartCoroutine("CountAllShowTimeIE");
        ShowCurDialog();
    }



    /// <summary>
    /// Both coroutines are stopped before the callback so that allShowTime stops growing before it
    /// is reported.
    /// </summary>
    private void StopCurDialog()
    {
        StopCoroutine("CountAllShowTimeIE");
        StopCoroutine("AutoSkipDialogIE");

        Hide();
        if (DialogEndEvent != null)
        {
            DialogEndEvent(this.allShowTime);
            DialogEndEvent = null;
        }
    }

    private void ShowCurDialog()
    {
        // An empty or finished list ends the dialogue at once, so a state with no rows still fires
        // the callback, with an elapsed time close to zero.
        if (curShowDialogDataList == null || curShowDialogDataList.Count == 0 || dialogShowIndex >= curShowDialogDataList.Count)
        {
            StopCurDialog();
            return;
        }

        // Ends true only when every pair of neighbouring entries has the same modelImage. For
        // images A, A, B the first pair sets it true and the second sets it false and breaks. A
        // single entry never enters the loop, so that case is tested on its own below.
        bool isSameImage = false;

        for (int i = 1; i < curShowDialogDataList.Count; i++)
        {
            if (curShowDialogDataList[i - 1].modelImage == curShowDialogDataList[i].modelImage)
            {
                isSameImage = true;
            }
            else
            {
                isSameImage = false;
                break;
            }
        }

        // The layout is set up only for the first entry. A lone speaker gets only their own side's
        // box. Two speakers get both boxes, with the first speaker bright and the second entry's
        // portrait greyed to half and left at 0.8 scale.
        if (dialogShowIndex == 0)
        {
            if (curShowDialogDataList.Count == 1 || isSameImage)
            {
                if (curShowDialogDataList[0].isLeft)
                {
                    LeftDialog.SetActive(true);
                    RightDialog.SetActive(false);
                    // Shrinks the portrait on the hidden side so that it starts small if that side
                    // is shown later.
                    RightCharacterImage.transform.localScale = Vector3.one * 0.8f;
                }
                else
                {
                    LeftDialog.SetActive(false);
                    RightDialog.SetActive(true);
                    LeftCharacterImage.transform.localScale = Vector3.one * 0.8f;
                    
                }
            }
            else
            {
                LeftDialog.SetActive(true);
                RightDialog.SetActive(true);
                if (curShowDialogDataList[0].isLeft)
                {
                    LeftCharacterImage.SetSprite(curShowDialogDataList[0].modelImage);
                    RightCharacterImage.SetSprite(curShowDialogDataList[1].modelImage);
                    RightCharacterImage.color = new Color(0.5f, 0.5f, 0.5f,1f);
                    LeftCharacterImage.color = new Color(1f, 1f, 1f, 1f);



                    LeftCharacterImage.transform.DOScale(Vector3.one,0.3f);
                    RightCharacterImage.transform.localScale = Vector3.one * 0.8f;
                }
                else
                {
                    RightCharacterImage.SetSprite(curShowDialogDataList[0].modelImage);
                    LeftCharacterImage.SetSprite(curShowDialogDataList[1].modelImage);
                    LeftCharacterImage.color = new Color(0.5f, 0.5f, 0.5f, 1f);
                    RightCharacterImage.color = new Color(1f, 1f, 1f, 1f);
                    
                    RightCharacterImage.transform.DOScale(Vector3.one, 0.3f);
                    LeftCharacterImage.transform.localScale = Vector3.one * 0.8f;
                    
                }
            }
        }

        // Every entry, the first included, then brings its own side forward.
        if (curShowDialogDataList[dialogShowIndex].isLeft)
        {
            ShowLeftDialog(curShowDialogDataList[dialogShowIndex]);
        }
        else
        {
            ShowRigthDialog(curShowDialogDataList[dialogShowIndex]);
        }

        this.countSkipEachDialogTime = curShowDialogDataList[dialogShowIndex].delayTime;
        // Each entry starts a new countdown. Apart from the first entry, this call comes from the
        // end of the previous AutoSkipDialogIE, which then finishes.
        StartCoroutine("AutoSkipDialogIE");
    }

       

    private IEnumerator AutoSkipDialogIE()
    {
        while (this.countSkipEachDialogTime > 0)
        {
            // Counts down by frame time, so a delayTime of 0 or less moves on without waiting a
            // frame.
            this.countSkipEachDialogTime -= Time.deltaTime;
            yield return null;
        }

        // Stops this entry's sound before moving on, so a long clip does not run under the next
        // line.
        if (!string.IsNullOrEmpty(curShowDialogDataList[dialogShowIndex].soundName))
        {
            AudioManger.Instance.StopSoundByName(curShowDialogDataList[dialogShowIndex].soundName);
        }

        dialogShowIndex++;
        ShowCurDialog();
    }

    /// <summary>
    /// Runs until StopCurDialog stops it. For delays of 2, 2 and 1.5 seconds it ends near 5.5 plus
    /// a few frames.
    /// </summary>
    private IEnumerator CountAllShowTimeIE()
    {
         while (true)
         {
             allShowTime += Time.deltaTime;
             yield return null;
         }
    }

    /// <summary>
    /// Makes the left portrait the speaker. Its colour goes to white and the right one fades to
    /// half grey over 0.3 s. The left portrait scales to imageScale and the right one to 0.8 times
    /// that same entry's imageScale.
    /// </summary>
    private void ShowLeftDialog(DialogStru data)
    {
        LeftDialogText.gameObject.SetActive(true);
        RightDialogText.gameObject.SetActive(false);
        LeftDialogText.text = data.dialogText;
        LeftCharacterImage.SetSprite(data.modelImage);

        LeftCharacterImage.transform.localPosition = data.imagePosition;
        LeftCharacterImage.transform.localScale = Vector3.one * data.imageScale;
        DOTween.To(() => RightCharacterImage.color, x => RightCharacterImage.color = x, new Color(0.5f, 0.5f, 0.5f, 1f), 0.3f);
        DOTween.To(() => LeftCharacterImage.color, x => LeftCharacterImage.color = x, new Color(1f, 1f, 1f, 1f), 0.3f);

        // Stops any scale tween still running, such as the one from the first-entry layout, so it
        // cannot pull against the new targets.
        LeftCharacterImage.transform.DOKill();
        RightCharacterImage.transform.DOKill();
        LeftCharacterImage.transform.DOScale(Vector3.one * data.imageScale, 0.3f);
        RightCharacterImage.transform.DOScale(Vector3.one * data.imageScale * 0.8f,0.3f);

        if (!string.IsNullOrEmpty(data.soundName))
        {
            AudioManger.Instance.PlaySoundByName(data.soundName);
        }
    }

    /// <summary>
    /// Mirror of ShowLeftDialog: the right portrait is the speaker and the left one is dimmed and
    /// shrunk.
    /// </summary>
    private void ShowRigthDialog(DialogStru data)
    {
        RightDialogText.gameObject.SetActive(true);
        LeftDialogText.gameObject.SetActive(false);

        RightDialogText.text = data.dialogText;
        RightCharacterImage.SetSprite( data.modelImage);

        RightCharacterImage.transform.localPosition = data.imagePosition;
        RightCharacterImage.transform.localScale = Vector3.one * data.imageScale;

        DOTween.To(() => RightCharacterImage.color, x => RightCharacterImage.color = x, new Color(1f, 1f, 1f, 1f), 0.3f);
        DOTween.To(() => LeftCharacterImage.color, x => LeftCharacterImage.color = x, new Color(0.5f, 0.5f, 0.5f, 1f), 0.3f);

        LeftCharacterImage.transform.DOKill();
        RightCharacterImage.transform.DOKill();
        LeftCharacterImage.transform.DOScale(Vector3.one * data.imageScale * 0.8f, 0.3f);
        RightCharacterImage.transform.DOScale(Vector3.one * data.imageScale, 0.3f);

        if (!string.IsNullOrEmpty(data.soundName))
        {
            AudioManger.Instance.PlaySoundByName(data.soundName);
        }
    }

    /// <summary>
    /// Setting the countdown to zero lets AutoSkipDialogIE leave its loop on its next frame. It
    /// then stops the sound and moves on as if the delay had run out.
    /// </summary>
    private void ContinueGameOnClick()
    {
        countSkipEachDialogTime = 0;
    }

}

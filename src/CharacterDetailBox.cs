/*
 * Drives the character detail screen, where the player browses characters, summons or upgrades
 * them and spends coin or jewels to do it. InitData spawns one pooled model per character and
 * caches its animator and particle controller in arrays that share one index, modelIndex. SetInfo
 * rebuilds every label and button from the id held in allModelState for that index and saves it as
 * the selected model. Paging and swipes run the ChangeModelAnim coroutine to walk one model out
 * and the next in, then start a timed show-animation loop. Upgrades write the new id back into
 * allModelState and PlayerData, and UpgradeEvent applies changes pushed from PlayerData.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class CharacterDetailBox : UIBoxBase
{
    public static CharacterDetailBox Instance;
    /// <summary>
    /// 模型的容器
    /// </summary>
    public Transform modelListContainer;
    /// <summary>
    /// 翻页小点
    /// </summary>
    public PagePoint pagePoint;
    /// <summary>
    /// 标题
    /// </summary>
    public EasyFontTextMesh titleText;
    /// <summary>
    /// Q特能名称
    /// </summary>
    public EasyFontTextMesh skillName;
    /// <summary>
    /// Q特能 描述
    /// </summary>
    public EasyFontTextMesh skillText;
    /// <summary>
    /// 升级按钮文字
    /// </summary>
    public EasyFontTextMesh upgradeBtnText;
    /// <summary>
    /// 分数增加
    /// </summary>
    public EasyFontTextMesh ScoreAddText;
    /// <summary>
    /// 金币增加
    /// </summary>
    public EasyFontTextMesh CoinAddText;
    /// <summary>
    /// 升级花费
    /// </summary>
    public EasyFontTextMesh UpgradeCost;
    /// <summary>
    /// 升级的角标
    /// </summary>
    public EasyFontTextMesh upgradeTips;

    public tk2dSprite costTypeSprite;

    public tk2dSprite skillIconSprite;

    public GameObject upgradeBtnGO;

    public GameObject OnekeyFullLevelBtnGO;

    public GameObject maxLevelBtnGO;
    /// <summary>
    /// 点换人特效
    /// </summary>
    public ParticleSystem ChangeModelPS;
    /// <summary>
    /// 升级特效
    /// </summary>
    public ParticleSystem LevelupPS;


    /// <summary>
    /// Index into allModelState and the three parallel model arrays; elsewhere it is set to the
    /// model type minus one, so that lookup relies on allModelState being ordered by type starting
    /// at 1.
    /// </summary>
    public int modelIndex;

    private int modelLevel;
    private int modelType;
    private int modelId;

    private int showModelId;

    /// <summary>
    /// 角色最大Id
    /// </summary>
    private int maxModelId;

    /// <summary>
    /// One id per character, encoding its type and current level; a level of 0 means the character
    /// has not been summoned yet.
    /// </summary>
    private int[] allModelState;
    /// <summary>
    /// 模型数量
    /// </summary>
    private int modelCount;
    /// <summary>
    /// These arrays and modelTranArr are filled together in InitData and share indices with
    /// allModelState.
    /// </summary>
    private AnimatorManager[] modelAnims;
    /// <summary>
    /// 时装特效控制器
    /// </summary>
    private PlayerShowParticleController[] playerShowPS;

    private Transform[] modelTranArr;

    public Transform hpFront;
    /// <summary>
    /// 是否可操作召唤角色的左右按钮
    /// </summary>
    private bool IsCanSelect = true;

    /// <summary>
    /// 随机时间长度
    /// </summary>
    private float randomDeltaTime = 10;
    /// <summary>
    /// 当前角色的等级上限
    /// </summary>
    private int maxLevel;

    /// <summary>
    /// Cost and currency of the next level, read from the id one above the current one in SetInfo.
    /// </summary>
    private int upgradeCount;

    private string upgradeType;

    /// <summary>
    /// Pointer positions captured by SlideOnDown and SlideOnUp to detect a horizontal swipe.
    /// </summary>
    private Vector3 downPos;
    private Vector3 upPos;
    // Use this for initialization
    public override void Init()
    {
        base.Init();
        Instance = this;

        // Subscribes before InitData so model changes from PlayerData reach UpgradeEvent and
        // refresh this box.
        SingletonBase<PlayerData>.Instance.UpdateModelChangeEvent += UpgradeEvent;
        InitData();
    }

    private void InitData()
    {
        // The selected id's type picks the starting page, for example type 3 gives modelIndex 2.
        modelId = SingletonBase<PlayerData>.Instance.GetSelectedModel();
        modelIndex = IDTool.GetModelType(modelId) - 1;

        allModelState = ModelData.Instance.GetAllModelIds();
        modelCount = allModelState.Length;
        modelTranArr = new Transform[modelCount];
        modelAnims = new AnimatorManager[modelCount];
        playerShowPS = new PlayerShowParticleController[modelCount];
        PathologicalGames.SpawnPool pool = PathologicalGames.PoolManager.Pools["ModelPool"];
        for (int i = 0; i < modelCount; i++)
        {
            // An unsummoned character (level 0) is shown with the id one above its own, so the
            // model and stats displayed are those of level 1.
            modelLevel = IDTool.GetModelLevel(allModelState[i]);

            if (modelLevel == 0)
            {
                showModelId = allModelState[i] + 1;
            }
            else
            {
                showModelId = allModelState[i];
            }

            // Each character gets one spawned instance from the "ModelPool" pool, reparented under
            // the container with its local transform reset, left idle and hidden until shown.
            Transform temp = pool.Spawn(ModelData.Instance.GetPrefabName(showModelId));
            temp.name = ModelData.Instance.GetPrefabName(showModelId);
            temp.parent = modelListContainer;
            temp.localScale = Vector3.one;
            temp.localPosition = Vector3.zero;
            temp.localEulerAngles = new Vector3(0, 0, 0);
            modelAnims[i] = temp.GetComponent<AnimatorManager>();
            modelAnims[i].Init(true, true);
            modelAnims[i].Idle();
            temp.gameObject.SetActive(false);
            modelTranArr[i] = temp;
            playerShowPS[i] = temp.GetComponent<PlayerShowParticleController>();
            playerShowPS[i].Init(showModelId, modelTranArr[i]);
        }

        SetInfo();
        // The page dots are set up after SetInfo with the full character count and the current
        // index.
        pagePoint.Init(modelCount, modelIndex, true);
    }

    public int GetCurModelId()
    {
        // Returns the full id (type and level) of the character currently on screen.
        return allModelState[modelIndex];
    }

    /// <summary>
    /// Recursively assigns the layer to the transform and every descendant.
    /// </summary>
    private void SetGameObjecLayer(Transform trans, int layer)
    {
        trans.gameObject.layer = layer;
        foreach (Transform t in trans)
        {
            t.gameObject.layer = layer;
            SetGameObjecLayer(t, layer);
        }
    }

    /// <summary>
    /// 设置角色信息
    /// </summary>
    public void SetInfo()
    {
        // Same display-id rule as InitData: level 0 shows the level-1 entry's name, HP, skill and
        // bonuses.
        if (IDTool.GetModelLevel(allModelState[modelIndex]) == 0)
        {
            showModelId = allModelState[modelIndex] + 1;
        }
        else
        {
            showModelId = allModelState[modelIndex];
        }
        modelLevel = IDTool.GetModelLevel(allModelState[modelIndex]);

        if (modelLevel == 0)
        {
            titleText.text = ModelData.Instance.GetName(showModelId);
        }
        else
        {
            titleText.text = ModelData.Instance.GetName(showModelId) + "  等级" + modelLevel;
        }
        // HP is drawn as a row of pips under hpFront; SetStep shows as many children as the HP
        // value.
        SetStep(hpFront, ModelData.Instance.GetHP(showModelId));

        skillName.text = ModelData.Instance.GetSkillName(showModelId);
        skillText.text = ModelData.Instance.GetSkillDesc(showModelId);

        // Bonus fractions are shown as percentages, for example 0.15 becomes "+15%".
        CoinAddText.text = "+" + ModelData.Instance.GetCoinAddPercent(showModelId) * 100 + "%";
        ScoreAddText.text = "+" + ModelData.Instance.GetScoreAddPercent(showModelId) * 100 + "%";

        skillIconSprite.SetSprite(ModelData.Instance.GetSkillIcon(showModelId));

        maxLevel = ModelData.Instance.GetMaxLevel(showModelId);

        // Upgrade cost is looked up only when a next level exists; the next level's id is the
        // current id plus one.
        if (IDTool.GetModelLevel(allModelState[modelIndex]) != maxLevel)
        {
            int id = allModelState[modelIndex] + 1;
            upgradeType = ModelData.Instance.GetUpgradeType(id);
            upgradeCount = ModelData.Instance.GetUpgradeCount(id);
        }

        // Button layout: level 0 shows a single centred summon button; at max level only the
        // max-level marker is shown; otherwise upgrade sits at x -115 beside the one-key
        // full-level button, or centred alone when the pay type is GuangDian.
        if (modelLevel == 0)
        {
            upgradeBtnGO.SetActive(true);
            upgradeBtnGO.transform.localPosition = new Vector3(0, -345, 0);
            OnekeyFullLevelBtnGO.SetActive(false);
            maxLevelBtnGO.SetActive(false);
            upgradeBtnText.text = "召 唤";

            costTypeSprite.SetSprite(upgradeType.ToLower() + "_icon");
            UpgradeCost.text = upgradeCount.ToString();

            upgradeTips.gameObject.SetActive(false);
        }
        else
        {
            if (modelLevel == maxLevel)
            {
                upgradeBtnGO.SetActive(false);
                OnekeyFullLevelBtnGO.SetActive(false);
                maxLevelBtnGO.SetActive(true);
            }
            else
            {
                if (PlatformSetting.Instance.PayVersionType != PayVersionItemType.GuangDian)
                {
                    upgradeBtnGO.SetActive(true);
                    upgradeBtnGO.transform.localPosition = new Vector3(-115, -345, 0);
                    OnekeyFullLevelBtnGO.SetActive(true);
                    maxLevelBtnGO.SetActive(false);
                }
                else
                {
                    upgradeBtnGO.SetActive(true);
                    upgradeBtnGO.transform.localPosition = new Vector3(0, -345, 0);
                    OnekeyFullLevelBtnGO.SetActive(false);
                    maxLevelBtnGO.SetActive(false);
                }
                upgradeBtnText.text = "升 级";
                costTypeSprite.SetSprite(upgradeType.ToLower() + "_icon");
                UpgradeCost.text = upgradeCount.ToString();
            }
        }

        SetUpgradeCount();
        // Every refresh also saves the displayed character as the selected model, so paging
        // changes the player's selection.
        SingletonBase<PlayerData>.Instance.SetSelectedModel(allModelState[modelIndex]);
    }

    /// <summary>
    /// 角色升级
    /// </summary>
    /// <param name="id"></param>
    private void UpgradeEvent(int id)
    {
        // Replaces the entry whose type matches the incoming id, keeping one id per type, then
        // redraws.
        for (int i = 0; i < allModelState.Length; i++)
        {
            if (IDTool.GetModelType(allModelState[i]) ==
                IDTool.GetModelType(id))
            {
                allModelState[i] = id;
            }
        }

        SetInfo();
    }

    public void SetUpgradeCount()
    {
        // Shows the corner badge with the count from ToolController for the current id, or hides
        // it when the count is zero or less.
        int count = ToolController.GetTipCounnt(allModelState[modelIndex]);
        if (count > 0)
        {
            upgradeTips.gameObject.SetActive(true);
            upgradeTips.text = count.ToString();
        }
        else
        {
            upgradeTips.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 复位所有角色的动画（怀疑会吃内存）
    /// </summary>
    private void ResetAllPlayerAnim()
    {
        // Reinitialises only the current model's animator, idles every model and clears all their
        // particles, then turns the always-on effect back on for the current model alone.
        modelAnims[modelIndex].Init(true, true);
        for (int i = 0; i < modelCount; i++)
        {
            modelAnims[i].Idle();
            playerShowPS[i].HideAllParticle();
        }
        playerShowPS[modelIndex].ShowAlwaysPS();
    }

    #region 入场动画

    /// <summary>
    /// 开始播放展示动画
    /// </summary>
    private void PlayModelAnim()
    {
        // Plays show animation 2 with a callback that fires the matching particles, then PlayAnim
        // idles the model and schedules the next run.
        modelAnims[modelIndex].Show(2, EnterShowAnimationCallBack);
        // Both named invokes are cancelled before rescheduling so paging repeatedly never stacks
        // several timers.
        CancelInvoke("PlayModelAnim");
        CancelInvoke("PlayAnim");
        PlayAnim();
    }

    /// <summary>
    /// 中间节点回调
    /// </summary>
    /// <param name="showIndex">入场动画Index</param>
    private void EnterShowAnimationCallBack(int showIndex)
    {
        // Starts the show particles that match the show index passed back by the animator.
        playerShowPS[modelIndex].ShowZhanShiPS(showIndex);
    }

    /// <summary>
    /// 进入CD
    /// </summary>
    private void PlayAnim()
    {
        modelAnims[modelIndex].Idle();
        CancelInvoke("PlayAnim");
        CancelInvoke("PlayModelAnim");
        // Loops back into PlayModelAnim after randomDeltaTime seconds, 10 by default, until the
        // next cancel.
        Invoke("PlayModelAnim", randomDeltaTime);
    }

    #endregion

    /// <summary>
    /// 在列表里循环显示动画不把动画显示出来
    /// </summary>
    /// <param name="curIndex"></param>
    /// <param name="nextIndex"></param>
    private IEnumerator ChangeModelAnim(int curIndex, int nextIndex)
    {
        // curIndex of -1, used by Show, skips the exit step and only brings the next model in.
        IsCanSelect = false;
        SetInfo();
        if (curIndex >= 0)
        {
            // The outgoing model turns to 270 degrees and runs to x -3 over 0.8 s; the incoming
            // one starts after 0.5 s.
            modelTranArr[curIndex].transform.DOLocalRotate(new Vector3(0, 270, 0), 0.1f, RotateMode.Fast); ;
            modelAnims[curIndex].Run();
            modelTranArr[curIndex].transform.DOLocalMoveX(-3, 0.8f);
            yield return new WaitForSeconds(0.5f);
        }
        modelTranArr[nextIndex].gameObject.SetActive(true);
        modelTranArr[nextIndex].transform.localRotation = Quaternion.Euler(0, 90, 0);
        modelAnims[nextIndex].Run();
        // The incoming model starts at x -3 facing 90 degrees and runs to the centre in 0.5 s,
        // then faces front and idles.
        modelTranArr[nextIndex].transform.localPosition = new Vector3(-3, 0);
        modelTranArr[nextIndex].transform.DOLocalMoveX(0, 0.5f);
        yield return new WaitForSeconds(0.5f);
        modelTranArr[nextIndex].transform.localRotation = Quaternion.Euler(Vector3.zero);
        modelAnims[nextIndex].Idle();
        ResetAllPlayerAnim();
        PlayModelAnim(); ;
        IsCanSelect = true;
        // The previous model is deactivated only after the new one has arrived, so both are
        // visible during the swap.
        if (curIndex >= 0)
        {
            modelTranArr[curIndex].gameObject.SetActive(false);
        }
    }

    private void ShowChangeModelPS()
    {
        // On low quality the effect object is just disabled, so the particles never play.
        if (!QualitySetting.IsHighQuality)
        {
            ChangeModelPS.gameObject.SetActive(false);
            return;
        }

        ChangeModelPS.gameObject.SetActive(true);
        ChangeModelPS.Play();
    }

    private void HideChangeModelPS()
    {
        ChangeModelPS.Stop();
        ChangeModelPS.gameObject.SetActive(false);
    }

    /// <summary>
    /// Same quality gate as ShowChangeModelPS, applied to the level-up effect.
    /// </summary>
    private void ShowLevelupPS()
    {
        if (!QualitySetting.IsHighQuality)
        {
            LevelupPS.gameObject.SetActive(false);
            return;
        }
        LevelupPS.gameObject.SetActive(true);
        LevelupPS.Play();
    }

    private void HideLevelupPS()
    {
        LevelupPS.Stop();
        LevelupPS.gameObject.SetActive(false);
    }

    /// <summary>
    /// 设置状态 比如角色的血量，角色的攻击力
    /// </summary>
    /// <param name="frontParent"></param>
    /// <param name="num"></param>
    private void SetStep(Transform frontParent, int num)
    {
        // Child i is active only when i is less than num; for example num 3 with five children
        // shows the first three.
        for (int i = 0; i < frontParent.childCount; i++)
        {
            frontParent.GetChild(i).gameObject.SetActive(i < num);
        }
    }

    public override void Show()
    {
        base.Show();
        // Reopening always starts from the saved selection, not from the last page viewed.
        modelIndex = IDTool.GetModelType(SingletonBase<PlayerData>.Instance.GetSelectedModel()) - 1;
        pagePoint.Init(modelCount, modelIndex, false);
        // All models are hidden first so only the current one is active before the entry coroutine
        // runs.
        for (int i = 0; i < modelTranArr.Length; i++)
        {
            modelTranArr[i].gameObject.SetActive(false);
        }
        modelTranArr[modelIndex].gameObject.SetActive(true);
        StartCoroutine(ChangeModelAnim(-1, modelIndex));
        SetInfo();
        showModelId = IDTool.GetShowModelId(allModelState[modelIndex]);
        AudioManger.Instance.PlaySoundByName(ModelData.Instance.GetAudioName(showModelId) + "Show");

        // Counts entries into this screen for AutoGiftChecker.
        AutoGiftChecker.iEnterModelUpgradeTimes++;
    }

    public override void Hide()
    {
        base.Hide();
        UIManager.Instance.Hide(UIBoxType.CharacterDetailBox);
        // Persists the selection and stops the current character's show sound on close.
        SingletonBase<PlayerData>.Instance.SetSelectedModel(allModelState[modelIndex]);
        showModelId = IDTool.GetShowModelId(allModelState[modelIndex]);
        AudioManger.Instance.StopSoundByName(ModelData.Instance.GetAudioName(showModelId) + "Show");
    }

    public override void Back()
    {
        // Back closes this box and returns to the character select box.
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
        UIManager.Instance.Show(UIBoxType.CharacterSelectBox);
    }

    public void UpgradeToFullLevel()
    {
        // In GameScene the index is first synced to the saved selection. The labels are refreshed
        // only in UIScene.
        if (GlobalConst.SceneName == SceneStyle.GameScene)
        {
            SetModelIndexBySelected();
        }
        // Jumps straight to max level; checkCount is the number of levels skipped, for example
        // level 2 of max 5 reports 3 upgrades to the daily mission check.
        int maxLevel = ModelData.Instance.GetMaxLevel(allModelState[modelIndex]);
        int checkCount = maxLevel - IDTool.GetModelLevel(allModelState[modelIndex]);
        MonoSingletonBase<DailyMissionCheckManager>.Instance.Check(DailyMissionType.UpgradeCharacter, checkCount);
        modelType = IDTool.GetModelType(allModelState[modelIndex]);
        // The new id is built from the type and max level, then saved to PlayerData.
        allModelState[modelIndex] = IDTool.GetMaxModelId(modelType, maxLevel);
        SingletonBase<PlayerData>.Instance.UpdateModelState(allModelState[modelIndex]);

        if (GlobalConst.SceneName == SceneStyle.UIScene)
            SetInfo();
    }


    /// <summary>
    /// 根据当前选择的模型
    /// </summary>
    private void SetModelIndexBySelected()
    {
        // Finds the entry with the same type as the saved selection; if none matches, modelIndex
        // is left unchanged.
        int selectModelId = SingletonBase<PlayerData>.Instance.GetSelectedModel();
        for (int i = 0; i < allModelState.Length; i++)
        {
            if (IDTool.GetModelType(selectModelId) == IDTool.GetModelType(allModelState[i]))
            {
                modelIndex = i;
            }
        }
    }

    /// <summary>
    /// 升级
    /// </summary>
    public void UpgradeOnClick()
    {
        if (IsCanSelect == false)
        {
            return;
        }
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        // Only "Coin" and "Jewel" costs are checked and deducted here. When the balance is short,
        // the gift box opens with this method as its callback and the upgrade stops.
        if (upgradeType.CompareTo("Coin") == 0)
        {
            if (upgradeCount > SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Coin))
            {
                //金币不足
                GiftBox.Instance.Show(PayType.CoinGift, UpgradeOnClick);
                return;
            }
            SingletonBase<PlayerData>.Instance.ReduceItemNum(PlayerData.ItemType.Coin, upgradeCount);
        }
        else if (upgradeType.CompareTo("Jewel") == 0)
        {
            if (upgradeCount > SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Jewel))
            {
                //珠宝不足
                GiftBox.Instance.Show(PayType.JewelGift, UpgradeOnClick);
                return;
            }
            SingletonBase<PlayerData>.Instance.ReduceItemNum(PlayerData.ItemType.Jewel, upgradeCount);
        }

        ShowLevelupPS();

        // The next level is the current id plus one, so ids of one type are consecutive by level;
        // the state is saved before SetInfo redraws.
        modelId = allModelState[modelIndex] + 1;
        modelLevel = IDTool.GetModelLevel(modelId);
        allModelState[modelIndex] = modelId;
        SingletonBase<PlayerData>.Instance.UpdateModelState(modelId);
        MonoSingletonBase<DailyMissionCheckManager>.Instance.Check(DailyMissionType.UpgradeCharacter, 1);//每日任务计数
        SetInfo();

        // Levels 3 and 5 both play the LevelUp5 sound; any other level plays LevelUp.
        if (modelLevel == 3)
        {
            AudioManger.Instance.PlaySound(AudioManger.SoundName.LevelUp5);
        }
        else if (modelLevel == 5)
        {
            AudioManger.Instance.PlaySound(AudioManger.SoundName.LevelUp5);
        }
        else
        {
            AudioManger.Instance.PlaySound(AudioManger.SoundName.LevelUp);
        }

        //统计打点
        if (modelLevel == 1)//召唤
        {
            CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Player_WakeUp, new string[] { "角色召唤", ModelData.Instance.GetName(modelId) });
        }
        else//升级
        {
            CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Player_Upgrade, new string[] { ModelData.Instance.GetName(modelId), modelId.ToString() });
        }
    }

    /// <summary>
    /// 一键升级界面
    /// </summary>
    public void OneKeyFullLevelOnclick()
    {
        if (IsCanSelect == false)
        {
            return;
        }
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        // Hands the current id to the one-key box before showing it.
        OneKeyFullLevelBox.Instance.InitData(allModelState[modelIndex]);
        UIManager.Instance.Show(UIBoxType.OneKeyFullLevelBox);
    }

    private void CloseBtOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
        Hide();
    }

    public void LeftOnClick()
    {
        if (IsCanSelect == false)
        {
            return;
        }
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);

        // Stops the leaving character's show sound and starts the incoming one before the swap
        // animation begins.
        showModelId = IDTool.GetShowModelId(allModelState[modelIndex]);
        AudioManger.Instance.StopSoundByName(ModelData.Instance.GetAudioName(showModelId) + "Show");

        int last = modelIndex;
        // Wraps to the last entry, for example index 0 with four characters goes to 3.
        modelIndex--;
        if (modelIndex < 0)
            modelIndex = allModelState.Length - 1;

        showModelId = IDTool.GetShowModelId(allModelState[modelIndex]);
        AudioManger.Instance.PlaySoundByName(ModelData.Instance.GetAudioName(showModelId) + "Show");

        StartCoroutine(ChangeModelAnim(last, modelIndex));
        pagePoint.PrePage();
    }

    public void RightOnClick()
    {
        if (IsCanSelect == false)
        {
            return;
        }

        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);

        showModelId = IDTool.GetShowModelId(allModelState[modelIndex]);
        AudioManger.Instance.StopSoundByName(ModelData.Instance.GetAudioName(showModelId) + "Show");

        int last = modelIndex;
        // Wraps to the first entry after the last, the mirror of LeftOnClick.
        modelIndex++;
        if (modelIndex >= allModelState.Length)
            modelIndex = 0;

        showModelId = IDTool.GetShowModelId(allModelState[modelIndex]);
        AudioManger.Instance.PlaySoundByName(ModelData.Instance.GetAudioName(showModelId) + "Show");
        StartCoroutine(ChangeModelAnim(last, modelIndex));
        pagePoint.NextPage();
    }

    private void SlideOnDown()
    {
        downPos = Input.mousePosition;
    }

    private void SlideOnUp()
    {
        upPos = Input.mousePosition;

        // A drag more than 30 pixels to the right pages left, and more than 30 pixels to the left
        // pages right; smaller moves do nothing.
        if (upPos.x - downPos.x > 30)
        {
            LeftOnClick();
        }

        if (upPos.x - downPos.x < -30)
        {
            RightOnClick();
        }
    }
}

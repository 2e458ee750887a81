/*
 * Drives the player HUD: health pips, per-fruit counters and the energy bar that unlocks the
 * special attack (the "must kill" skill). OnEnable resets the state and subscribes to GameData's
 * HP and energy events, and OnDisable unsubscribes. When energy reaches full the attack becomes
 * usable, and a click asks PlayerController to start it. CountDown then drains the bar over
 * superPowerTime, ignoring paused frames, and clears energy and the flags at the end. In XunBao
 * mode at challenge level 4 or below, a guide coroutine waits, then pauses the game and shows an
 * animated hand at the attack icon.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class PlayerInfo : MonoBehaviour
{
    /// <summary>
    /// Reassigned on every OnEnable, so the most recently enabled component is the one reached
    /// through it.
    /// </summary>
    public static PlayerInfo Instance;

    public Transform hpFront;
    public tk2dSprite playerIcon;
    public tk2dSprite mustKillIcon;
    public ProgressBarNoMask energyProgress;

    public ParticleSystem EnergyProgressPS;
    public ParticleSystem GetEnergyPS;
    public ParticleSystem mustKillPS;
    public Transform mustKillHandGuide;

    public FruitCount[] FruitCountArr;

    private int modelId;
    private float useTime;
    private float skillTime;
    private bool isShowingSkill;
    private bool isCanMustKill;
    private int fruitIndex;

    /// <summary>
    /// Maps each fruit ItemType to its slot in FruitCountArr. Slots are handed out in the order
    /// fruit types are first shown.
    /// </summary>
    private Hashtable fruitTable = new Hashtable();

    private void OnEnable()
    {
        Instance = this;
        MonoSingletonBase<GameData>.Instance.PlayerHPEvent += PlayerHPCountChange;
        MonoSingletonBase<GameData>.Instance.PlayerEnergyEvent += PlayerEnergyChange;
        modelId = SingletonBase<PlayerData>.Instance.GetSelectedModel();
        playerIcon.SetSprite(ModelData.Instance.GetPlayerIcon(modelId));
        mustKillIcon.SetSprite(ModelData.Instance.GetSkillIcon(modelId));
        mustKillIcon.color = new Color(1f, 1f, 1f, 0.5f);
        mustKillPS.gameObject.SetActive(false);
        isCanMustKill = false;
        fruitIndex = 0;
        fruitTable.Clear();
    }

    private void OnDisable()
    {
        MonoSingletonBase<GameData>.Instance.PlayerHPEvent -= PlayerHPCountChange;
        MonoSingletonBase<GameData>.Instance.PlayerEnergyEvent -= PlayerEnergyChange;
    }

    /// <summary>
    /// hpNum is compared as a float, so a fractional value shows one extra pip. For example, 2.5
    /// turns on children 0, 1 and 2, because 2 &lt; 2.5.
    /// </summary>
    private void PlayerHPCountChange(float hpNum)
    {
        for (int i = 0; i < hpFront.childCount; i++)
        {
            if (i < hpNum)
            {
                hpFront.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                hpFront.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// A fruit type seen before keeps its slot. A new type takes slot fruitIndex, and the counter
    /// then advances.
    /// </summary>
    public void ShowFruitCount(PlayerData.ItemType itemType)
    { 
        if (fruitTable.ContainsKey(itemType))
        {
            FruitCountArr[(int)fruitTable[itemType]].SetFruitCount(itemType);
        }
        else
        {
            FruitCountArr[fruitIndex].SetFruitCount(itemType);
            fruitTable.Add(itemType, fruitIndex);
            fruitIndex++;
        }
    }
    /// <summary>
    /// Reverse lookup from slot to fruit type, scanning the enum values Apple through Radish and
    /// stopping at the type whose slot equals fIndex. An unused slot yields Coin with count 0.
    /// </summary>
    public FruitStruct GetFruitStruct(int fIndex)
    {
        FruitStruct theFruitStruct = new FruitStruct();
        theFruitStruct.itemType = PlayerData.ItemType.Coin;
        theFruitStruct.itemCount = 0;

        if(fruitTable.ContainsValue(fIndex))
        {
            for (int i = (int)PlayerData.ItemType.Apple; i <= (int)PlayerData.ItemType.Radish; i++)
            {
                theFruitStruct.itemType = (PlayerData.ItemType)i;
                if (!fruitTable.ContainsKey(theFruitStruct.itemType))
                    continue;

                if ((int)fruitTable[theFruitStruct.itemType] == fIndex)
                    break;
            }
            // The count is read from GameData's per-fruit fields, so the result reflects the
            // totals at call time.
            switch (theFruitStruct.itemType)
            {
                case PlayerData.ItemType.Apple:
                    theFruitStruct.itemCount = MonoSingletonBase<GameData>.Instance.appleConut;
                    break;
                case PlayerData.ItemType.Pear:
                    theFruitStruct.itemCount = MonoSingletonBase<GameData>.Instance.pearConut;
                    break;
                case PlayerData.ItemType.Banana:
                    theFruitStruct.itemCount = MonoSingletonBase<GameData>.Instance.bananaConut;
                    break;
                case PlayerData.ItemType.Grape:
                    theFruitStruct.itemCount = MonoSingletonBase<GameData>.Instance.grapeConut;
                    break;
                case PlayerData.ItemType.Radish:
                    theFruitStruct.itemCount = MonoSingletonBase<GameData>.Instance.radishConut;
                    break;
            }
        }
        return theFruitStruct;
    }
    public int GetFruitCount()
    {
        return fruitTable.Count;
    }

    /// <summary>
    /// Energy updates are ignored while the skill runs, so CountDown alone drives the bar during
    /// that time.
    /// </summary>
    private void PlayerEnergyChange(float energyPercent)
    {
        if(isShowingSkill)
        {
            return;
        }

        energyProgress.SetProgress(energyPercent);

        if (energyPercent >= 1f)
        {
            isCanMustKill = true;
            mustKillIcon.color = new Color(1f, 1f, 1f, 1f);
            mustKillPS.gameObject.SetActive(true);
            EnergyProgressPS.gameObject.SetActive(true);
            EnergyProgressPS.Play();

            // The current mode is stored as a string, so it is compared against the enum name.
            if (SingletonBase<PlayerData>.Instance.GetGameMode() == PlayerData.GameMode.XunBao.ToString() && SingletonBase<PlayerData>.Instance.GetCurrentChallengeLevel() <= 4)
            {
                // The guide only starts if the icon and its parent are currently shown.
                if (mustKillIcon.transform.gameObject.activeInHierarchy && mustKillIcon.transform.parent.gameObject.activeSelf)
                {
                    StartCoroutine("MustKillShowGuideIE");
                }
            }
        }
    }

    /// <summary>
    /// useTime runs down from skillTime, and their ratio moves the bar from 1 to 0. For example,
    /// with superPowerTime 5, the bar reads 0.5 after 2.5 unpaused seconds.
    /// </summary>
    public void StartCountDown()
    {
        isShowingSkill = true;
        skillTime = MonoSingletonBase<GameData>.Instance.superPowerTime;
        useTime = skillTime;

        StartCoroutine("CountDown");
    }

    IEnumerator CountDown()
    {
        mustKillIcon.color = new Color(1f, 1f, 1f, 0.5f);
        mustKillPS.gameObject.SetActive(false);

        // The inner wait skips paused frames, so paused time does not shorten the skill.
        while (useTime > 0)
        {
            while (MonoSingletonBase<GameData>.Instance.IsPause)
                yield return null;

            useTime -= Time.deltaTime;
            energyProgress.SetProgress(useTime / skillTime);

            yield return null;
        }

        // Clearing isShowingSkill here lets PlayerEnergyChange update the bar again as energy
        // refills from zero.
        MonoSingletonBase<GameData>.Instance.CurEnergyNum = 0;
        isShowingSkill = false;
        EnergyProgressPS.Stop();
        EnergyProgressPS.gameObject.SetActive(false);
        isCanMustKill = false;
    }

    /// <summary>
    /// The particle object is activated first, because Play has no visible effect on an inactive
    /// object.
    /// </summary>
    public void ShowEnergyParticle()
    {
        if (!GetEnergyPS.gameObject.activeSelf)
        {
            GetEnergyPS.gameObject.SetActive(true);
        }
        GetEnergyPS.Play();
    }

    IEnumerator MustKillShowGuideIE()
    {
        float time = 10;

        // The loop continues while either time remains or the player is not ready. It exits only
        // after 10 unpaused seconds and once the player is running and able to start the attack.
        while (time > 0 || !(PlayerController.Instance.IsCanStartMustKill() && MonoSingletonBase<GameData>.Instance.CurPlayerState == PlayerStates.Run))
        {
            while (MonoSingletonBase<GameData>.Instance.IsPause)
                yield return null;

            time -= Time.deltaTime;
            yield return null;
        }
        if (mustKillIcon.transform.gameObject.activeInHierarchy && mustKillIcon.transform.parent.gameObject.activeSelf)
        {
            // Pauses the game and switches input to the Guide event layer. The hand then bounces
            // between the two positions indefinitely, until DOKill in MustKillGuideOnClick.
            MonoSingletonBase<GameData>.Instance.IsPause = true;
            EventLayerController.Instance.SetEventLayer(EventLayer.Guide);
            mustKillHandGuide.gameObject.SetActive(true);
            mustKillHandGuide.GetChild(0).localPosition = new Vector3(102f, -542f, 0);
            mustKillHandGuide.GetChild(0).DOLocalMove(new Vector3(120f, -566f), 0.4f).SetLoops(-1, LoopType.Yoyo);


        }
    }

    public void UseMustKillOnClick()
    {
        // Stops any pending guide so it does not appear after the player has already tried the
        // attack.
        StopCoroutine("MustKillShowGuideIE");
        if (!isCanMustKill)
            return;

        if (!PlayerController.Instance.IsCanStartMustKill())
            return;

        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        // Energy is zeroed before the skill starts, and the bar is then driven by StartCountDown.
        MonoSingletonBase<GameData>.Instance.CurEnergyNum = 0;
        PlayerController.Instance.StartMustKill();
        Instance.StartCountDown();

    }

    /// <summary>
    /// Undoes the guide's effects: it kills the tween, hides the hand, unpauses the game and
    /// restores the UI layer. It then attempts the attack, which still checks isCanMustKill and the
    /// player's readiness.
    /// </summary>
    void MustKillGuideOnClick()
    {
        StopCoroutine("MustKillShowGuideIE");
        mustKillHandGuide.GetChild(0).DOKill();
        mustKillHandGuide.gameObject.SetActive(false);
        MonoSingletonBase<GameData>.Instance.IsPause = false;
        EventLayerController.Instance.SetEventLayer(EventLayer.UI);
        UseMustKillOnClick();
    }
}

/*
 * Drives the in-run player HUD: item buttons, skill and fruit panels, timed-effect bars and the
 * boss intro hints. Init must run first, because it sets the static Instance, binds each item
 * button to its item type and subscribes to PlayerData's stock events, which update the button
 * counts. Each item click either spends one from stock or buys a use with coins or jewels; when
 * the balance is short, it pauses the game and opens a gift box that calls the same handler again.
 * Effect bars are handed out through progressTable, and the boss hints are coroutines started by
 * name.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using PayBuild;

public class PlayerUI : UIBoxBase
{
	/// <summary>
	/// Set in Init and read by the stock-change handlers, so only the most recently initialised HUD
	/// receives count updates.
	/// </summary>
	public static PlayerUI Instance;

	public GameObject SkillPanel;
	public GameObject GiftBtn;
	public GameObject MustKillBtn;
	public GameObject OpenSkill;
	public GameObject FruitPanel;
	public UIProgress[] TimeProgressArr;
	public UIItemData MagnetItemData;
	public UIItemData ShieldItemData;
	public UIItemData SuperPowerItemData;
	public UIItemData AircraftItemData;
	public UIItemData DoubleCoinItemData;
	public UIItemData DoubleScoreItemData;
	public tk2dSprite AircraftSprite;
	public tk2dSprite DoubleCoinSprite;
	public tk2dSprite DoubleScoreSprite;

	public ShowMission showMission;
	public MissionState missionState;

	/// <summary>
	/// Filled in the Inspector; HideBossModelButton deactivates each entry and nothing here turns
	/// them back on.
	/// </summary>
	public List<GameObject> hideButtonInBossModel; 	//BOSS模式需要隐藏的按钮

	private int magnetNum;
	private int doubleCoinNum;
	private int doubleScoreNum;
	private int shieldNum;
	private int superPowerNum;
	private int aircraftNum;
	/// <summary>
	/// Number of effect bars in use, checked against TimeProgressArr.Length before a new bar is
	/// handed out.
	/// </summary>
	private int progressIndex;

	//用于表示当前进度条的HASH表
	private Hashtable progressTable = new Hashtable();

	public Transform bossUpBarTran;
	public Transform bossDownBarTran;

	//BOSS提示信息Transform
	public Transform tranQiandianlongHint;
	public Transform tranHuigulongHint;
	public Transform tranSenlingulongHint;

	//BOSS提示图片Transform
	public Transform tranQiandianlongHintImage;
	public Transform tranHuigulongHintImage;
	public Transform tranSenlingulongHintImage;

	//当前BOSS类型
	private BossBase.BossType currentlyBossType;

	/// <summary>
	/// Time left on the boss bar animation; ShowBossHint sets it to 3 before each run, so the
	/// starting 4 is never the one counted down.
	/// </summary>
	private float bossHintTime = 4f;
	/// <summary>
	/// Speed of the boss bars in units per second; over a 3 second hint each bar moves about 300
	/// units.
	/// </summary>
	private float moveSpeed = 100f;

	#region UI界面通用方法重载
	/// <summary>
	/// Instance is assigned before anything else because the event handlers subscribed below reach
	/// the item buttons through it. The bar table and counter are cleared so a new run starts with
	/// every bar free.
	/// </summary>
	public override void Init()
	{
		Instance = this;
		MagnetItemData.Init(PlayerData.ItemType.Magnet);
		ShieldItemData.Init(PlayerData.ItemType.ProtectShield);
		SuperPowerItemData.Init(PlayerData.ItemType.SuperPower);
		AircraftItemData.Init(PlayerData.ItemType.Aircraft);
		DoubleCoinItemData.Init(PlayerData.ItemType.DoubleCoin);
		DoubleScoreItemData.Init(PlayerData.ItemType.DoubleScore);

		// Mission widgets are set up only in XunBao mode; in every other mode the mission state
		// object is hidden and its Init is never called.
		if (SingletonBase<PlayerData>.Instance.GetGameMode() == PlayerData.GameMode.XunBao.ToString())
		{
			showMission.Init();
			missionState.Init();
		}
		else
		{
			missionState.gameObject.SetActive(false);
		}

		// The subscriptions are added here and never removed in this class, so each call to Init
		// adds another handler to PlayerData's events.
		SingletonBase<PlayerData>.Instance.MagnetChangeEvent += MagnetChange;
		SingletonBase<PlayerData>.Instance.SheildChangeEvent += SheildChange;
		SingletonBase<PlayerData>.Instance.SuperPowerChangeEvent += SuperPowerChange;
		SingletonBase<PlayerData>.Instance.AircraftChangeEvent += AircraftChange;
		SingletonBase<PlayerData>.Instance.DoubleCoinChangeEvent += DoubleCoinChange;
		SingletonBase<PlayerData>.Instance.DoubleScoreChangeEvent += DoubleScoreChange;

		progressIndex = 0;
		progressTable.Clear();
	}

	public override void Show()
	{
		base.Show();
	}

	public override void Hide()
	{
		base.Hide();
		// Also tells GameUIManager to hide this box type, so its bookkeeping matches what is shown
		// on screen.
		GameUIManager.Instance.Hide(UIBoxType.GamePlayerUI);
	}

	/// <summary>
	/// The back key does the same as the pause button and opens the pause box.
	/// </summary>
	public override void Back()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
		GameUIManager.Instance.Show(UIBoxType.GamePauseBox);
	}

	public void ShowPanel()
	{
		SkillPanel.SetActive(true);
		GiftBtn.SetActive(true);
		MustKillBtn.SetActive(true);

		// As in Init, the mission state only reappears in XunBao mode, while HidePanel hides it in
		// every mode.
		if (SingletonBase<PlayerData>.Instance.GetGameMode() == PlayerData.GameMode.XunBao.ToString())
		{
			missionState.gameObject.SetActive(true);
		}
		
		FruitPanel.SetActive(true);
	}

	public void HidePanel()
	{
		SkillPanel.SetActive(false);
		GiftBtn.SetActive(false);
		MustKillBtn.SetActive(false);
		missionState.gameObject.SetActive(false);
		FruitPanel.SetActive(false);
	}

	/// <summary>
	/// Shows the double coin and double score buttons, and each one blinks until the run covers 180
	/// distance.
	/// </summary>
	public void ShowBottomSkill()
	{
		OpenSkill.SetActive(true);
		DoubleCoinItemData.gameObject.SetActive(true);
		DoubleScoreItemData.gameObject.SetActive(true);
		StartCoroutine(FlashingEffect(DoubleCoinSprite, DoubleCoinItemData.gameObject));
		StartCoroutine(FlashingEffect(DoubleScoreSprite, DoubleScoreItemData.gameObject));
	}

	/// <summary>
	/// Blinks sprite by changing its alpha every frame. Once alpha reaches 1 it drops at 3 per
	/// second, taking about 0.33 s to go below 0; then it climbs at 1 per second, taking about 1 s
	/// to reach 1 again. When RunDistance reaches 180 the button object is hidden. If the sprite is
	/// already inactive, for example after the item was used, the coroutine stops without touching
	/// the button.
	/// </summary>
	private IEnumerator FlashingEffect(tk2dSprite sprite, GameObject spriteGO)
	{
		Color color = sprite.color;
		float alphaSpeed = 1f;
		while (MonoSingletonBase<GameData>.Instance.RunDistance < 180f)
		{
			if (!sprite.gameObject.activeSelf)
				yield break;

			if (color.a < 0)
			{
				alphaSpeed = -1f;
			}
			else if (color.a >= 1)
			{
				alphaSpeed = 3;
			}

			color.a -= Time.deltaTime * alphaSpeed;
			sprite.color = color;
			yield return 0;
		}

		spriteGO.SetActive(false);
	}

	#endregion

	#region Button回调方法
	private void PauseOnClick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
		GameUIManager.Instance.Show(UIBoxType.GamePauseBox);
	}

	private void GiftBtnOnClick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
		LevelGiftBox.Instance.Show(PayType.LevelGift, LevelGiftBuySuccessCallBack, false);
	}

	/// <summary>
	/// Runs after the level gift purchase succeeds: energy is filled to its maximum before the
	/// must-kill is used, so the must-kill has the full amount to draw on.
	/// </summary>
	private void LevelGiftBuySuccessCallBack()
	{   //话费礼包购买成功回调
		MonoSingletonBase<GameData>.Instance.CurEnergyNum = MonoSingletonBase<GameData>.Instance.maxEnergyNum;
		PlayerInfo.Instance.UseMustKillOnClick();
	}

	//道具回调
	private void UseMagnetOnClick()
	{
		//如果处于膨大状态，直接返回
		if (MonoSingletonBase<GameData>.Instance.CurPlayerState == PlayerState.Enlarge)
			return;

		// The click sound plays before the death check, so a click after death is still heard but
		// changes nothing.
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
		if (MonoSingletonBase<GameData>.Instance.IsDead) return;
		//磁铁效果已开启
		if (MonoSingletonBase<GameData>.Instance.isMagnet) return;
		// The stock is read again on every click, so magnetNum only holds the value for this call.
		magnetNum = SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Magnet);
		if (magnetNum <= 0)
		{
			// GetCost returns text that is parsed here, and int.Parse throws if that text is not a
			// whole number. Example: stock 0, cost 5, coin balance 12, so 5 coins are taken,
			// leaving 7, the magnet starts, and the stock stays 0.
			int cost = int.Parse(BuySkillData.Instance.GetCost(8));
			PlayerData.ItemType buyItemType = BuySkillData.Instance.GetBuyType(8);

			if (SingletonBase<PlayerData>.Instance.GetItemNum(buyItemType) >= cost)
			{
				SingletonBase<PlayerData>.Instance.ReduceItemNum(buyItemType, cost);

				//数据收集
				CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Magnet_Buy, "关卡模式", SingletonBase<PlayerData>.Instance.GetGameMode(), "选择关卡", "Level_" + SingletonBase<PlayerData>.Instance.GetSelectedLevel());
			}
			else
			{
				// The game is paused before the gift box opens. The box gets this same handler as
				// its callback, so the click is tried again after a purchase.
				MonoSingletonBase<GameData>.Instance.IsPause = true;
				if (buyItemType == PlayerData.ItemType.Coin)
				{
					GiftBox.Instance.Show(PayType.CoinGift, UseMagnetOnClick);
				}
				else
				{
					GiftBox.Instance.Show(PayType.JewelGift, UseMagnetOnClick);
				}
				return;
			}
		}
		else
		{
			// Stock is written back through SetItemNum, which raises MagnetChangeEvent
			// and refreshes the button count.
			magnetNum -= 1;
			SingletonBase<PlayerData>.Instance.SetItemNum(PlayerData.ItemType.Magnet, magnetNum);
		}
		// Only reached when a use was taken from stock or paid for; the early returns above don't
		// count toward UsePropsCounts.
		MonoSingletonBase<GameData>.Instance.UsePropsCounts++;

		PlayerController.Instance.StartMagnet(MonoSingletonBase<GameData>.Instance.magnetTime);
	}

	/// <summary>
	/// Same flow as the magnet handler, but with cost index 3, and there is no check that a shield
	/// is already running.
	/// </summary>
	private void UseShieldOnClick()
	{
		//如果处于膨大状态，直接返回
		if (MonoSingletonBase<GameData>.Instance.CurPlayerState == PlayerState.Enlarge)
			return;

		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
		if (MonoSingletonBase<GameData>.Instance.IsDead) return;
		shieldNum = SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.ProtectShield);
		if (shieldNum <= 0)
		{
			//购买套路
			int cost = int.Parse(BuySkillData.Instance.GetCost(3));
			PlayerData.ItemType buyItemType = BuySkillData.Instance.GetBuyType(3);

			if (SingletonBase<PlayerData>.Instance.GetItemNum(buyItemType) >= cost)
			{
				SingletonBase<PlayerData>.Instance.ReduceItemNum(buyItemType, cost);

				//数据收集
				CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.ProtectShield_Buy, "关卡模式", SingletonBase<PlayerData>.Instance.GetGameMode(), "选择关卡", "Level_" + SingletonBase<PlayerData>.Instance.GetSelectedLevel());
			}
			else
			{
				MonoSingletonBase<GameData>.Instance.IsPause = true;
				if (buyItemType == PlayerData.ItemType.Coin)
				{
					GiftBox.Instance.Show(PayType.CoinGift, UseShieldOnClick);
				}
				else
				{
					GiftBox.Instance.Show(PayType.JewelGift, UseShieldOnClick);
				}
				return;
			}
		}
		else
		{
			shieldNum -= 1;
			SingletonBase<PlayerData>.Instance.SetItemNum(PlayerData.ItemType.ProtectShield, shieldNum);
		}
		// Writes shieldNum back to the stock after either branch. In the purchase branch,
		// shieldNum still holds the value read above, which is zero or less.
		SingletonBase<PlayerData>.Instance.SetItemNum(PlayerData.ItemType.ProtectShield, shieldNum);
		MonoSingletonBase<GameData>.Instance.UsePropsCounts++;

		PlayerController.Instance.ShowProtectShield(MonoSingletonBase<GameData>.Instance.protectShieldTime);
	}

	private void UseSuperPowerOnClick()
	{
		// Enlarge is refused whenever PlayerController says it can't start, and this check comes
		// before the click sound, so a refused click is silent.
		if (!PlayerController.Instance.IsCanEnlarge())
			return;
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
		if (MonoSingletonBase<GameData>.Instance.IsDead) return;
		superPowerNum = SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.SuperPower);
		if (superPowerNum <= 0)
		{
			//购买套路
			int cost = int.Parse(BuySkillData.Instance.GetCost(7));
			PlayerData.ItemType buyItemType = BuySkillData.Instance.GetBuyType(7);

			if (SingletonBase<PlayerData>.Instance.GetItemNum(buyItemType) >= cost)
			{
				SingletonBase<PlayerData>.Instance.ReduceItemNum(buyItemType, cost);

				//数据收集
				CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.SuperPower_Buy, "关卡模式", SingletonBase<PlayerData>.Instance.GetGameMode(), "选择关卡", "Level_" + SingletonBase<PlayerData>.Instance.GetSelectedLevel());
			}
			else
			{
				MonoSingletonBase<GameData>.Instance.IsPause = true;
				if (buyItemType == PlayerData.ItemType.Coin)
				{
					GiftBox.Instance.Show(PayType.CoinGift, UseSuperPowerOnClick);
				}
				else
				{
					GiftBox.Instance.Show(PayType.JewelGift, UseSuperPowerOnClick);
				}
				return;
			}
		}
		else
		{
			superPowerNum -= 1;
			SingletonBase<PlayerData>.Instance.SetItemNum(PlayerData.ItemType.SuperPower, superPowerNum);
		}
		MonoSingletonBase<GameData>.Instance.UsePropsCounts++;

		PlayerController.Instance.StartEnlarge(MonoSingletonBase<GameData>.Instance.superPowerTime);
	}

	/// <summary>
	/// Same flow as the handlers above, with cost index 5. On success it sets the double coin flag
	/// in GameData and hides the button, so it can't be clicked again in this run unless
	/// ShowBottomSkill shows it again.
	/// </summary>
	private void UseDoubleCoinOnClick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.OpenSkill);
		if (MonoSingletonBase<GameData>.Instance.IsDead) return;
		doubleCoinNum = SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.DoubleCoin);
		if (doubleCoinNum <= 0)
		{
			//购买套路
			int cost = int.Parse(BuySkillData.Instance.GetCost(5));
			PlayerData.ItemType buyItemType = BuySkillData.Instance.GetBuyType(5);

			if (SingletonBase<PlayerData>.Instance.GetItemNum(buyItemType) >= cost)
			{
				SingletonBase<PlayerData>.Instance.ReduceItemNum(buyItemType, cost);

				//数据收集
				CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.DoubleCoin_Buy, "关卡模式", SingletonBase<PlayerData>.Instance.GetGameMode(), "选择关卡", "Level_" + SingletonBase<PlayerData>.Instance.GetSelectedLevel());
			}
			else
			{
				MonoSingletonBase<GameData>.Instance.IsPause = true;
				if (buyItemType == PlayerData.ItemType.Coin)
				{
					GiftBox.Instance.Show(PayType.CoinGift, UseDoubleCoinOnClick);
				}
				else
				{
					GiftBox.Instance.Show(PayType.JewelGift, UseDoubleCoinOnClick);
				}
				return;
			}
		}
		else
		{
			doubleCoinNum -= 1;
			SingletonBase<PlayerData>.Instance.SetItemNum(PlayerData.ItemType.DoubleCoin, doubleCoinNum);
		}
		MonoSingletonBase<GameData>.Instance.UsePropsCounts++;

		MonoSingletonBase<GameData>.Instance.IsItemDoubleCoinState = true;
		DoubleCoinItemData.gameObject.SetActive(false);
	}

	/// <summary>
	/// Same as the double coin handler, with cost index 6, and it sets the double score flag.
	/// </summary>
	private void UseDoubleScoreOnClick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.OpenSkill);
		if (MonoSingletonBase<GameData>.Instance.IsDead) return;
		doubleScoreNum = SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.DoubleScore);
		if (doubleScoreNum <= 0)
		{
			//购买套路
			int cost = int.Parse(BuySkillData.Instance.GetCost(6));
			PlayerData.ItemType buyItemType = BuySkillData.Instance.GetBuyType(6);

			if (SingletonBase<PlayerData>.Instance.GetItemNum(buyItemType) >= cost)
			{
				SingletonBase<PlayerData>.Instance.ReduceItemNum(buyItemType, cost);

				//数据收集
				CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.DoubleScore_Buy, "关卡模式", SingletonBase<PlayerData>.Instance.GetGameMode(), "选择关卡", "Level_" + SingletonBase<PlayerData>.Instance.GetSelectedLevel());
			}
			else
			{
				MonoSingletonBase<GameData>.Instance.IsPause = true;
				if (buyItemType == PlayerData.ItemType.Coin)
				{
					GiftBox.Instance.Show(PayType.CoinGift, UseDoubleScoreOnClick);
				}
				else
				{
					GiftBox.Instance.Show(PayType.JewelGift, UseDoubleScoreOnClick);
				}
				return;
			}
		}
		else
		{
			doubleScoreNum -= 1;
			SingletonBase<PlayerData>.Instance.SetItemNum(PlayerData.ItemType.DoubleScore, doubleScoreNum);
		}
		MonoSingletonBase<GameData>.Instance.UsePropsCounts++;

		MonoSingletonBase<GameData>.Instance.IsItemDoubleScoreState = true;
		DoubleScoreItemData.gameObject.SetActive(false);
	}

	/// <summary>
	/// Same flow with cost index 4. Flight lasts aircraftTime, and the button is hidden once flight
	/// has started.
	/// </summary>
	private void UseAircraftOnClick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.OpenSkill);
		if (MonoSingletonBase<GameData>.Instance.IsDead) return;
		aircraftNum = SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Aircraft);
		if (aircraftNum <= 0)
		{
			//购买套路
			int cost = int.Parse(BuySkillData.Instance.GetCost(4));
			PlayerData.ItemType buyItemType = BuySkillData.Instance.GetBuyType(4);

			if (SingletonBase<PlayerData>.Instance.GetItemNum(buyItemType) >= cost)
			{
				SingletonBase<PlayerData>.Instance.ReduceItemNum(buyItemType, cost);

				//数据收集
				CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Aircraft_Buy, "关卡模式", SingletonBase<PlayerData>.Instance.GetGameMode(), "选择关卡", "Level_" + SingletonBase<PlayerData>.Instance.GetSelectedLevel());
			}
			else
			{
				MonoSingletonBase<GameData>.Instance.IsPause = true;
				if (buyItemType == PlayerData.ItemType.Coin)
				{
					GiftBox.Instance.Show(PayType.CoinGift, UseAircraftOnClick);
				}
				else
				{
					GiftBox.Instance.Show(PayType.JewelGift, UseAircraftOnClick);
				}
				return;
			}
		}
		else
		{
			aircraftNum -= 1;
			SingletonBase<PlayerData>.Instance.SetItemNum(PlayerData.ItemType.Aircraft, aircraftNum);
		}
		MonoSingletonBase<GameData>.Instance.UsePropsCounts++;

		PlayerController.Instance.StartFly(MonoSingletonBase<GameData>.Instance.aircraftTime);
		AircraftItemData.gameObject.SetActive(false);
	}

	#endregion

	#region 界面事件

	/// <summary>
	/// Fired by PlayerData when the magnet stock changes; it writes the new count on the button
	/// through the static Instance.
	/// </summary>
	private void MagnetChange(int magnet)
	{
		Instance.MagnetItemData.SetNumberText(magnet);
	}

	private void SheildChange(int sheild)
	{
		Instance.ShieldItemData.SetNumberText(sheild);
	}

	private void SuperPowerChange(int superPower)
	{
		Instance.SuperPowerItemData.SetNumberText(superPower);
	}

	private void AircraftChange(int aircraft)
	{
		Instance.AircraftItemData.SetNumberText(aircraft);
	}

	private void DoubleCoinChange(int doubleCoin)
	{
		Instance.DoubleCoinItemData.SetNumberText(doubleCoin);
	}

	private void DoubleScoreChange(int doubleScore)
	{
		Instance.DoubleScoreItemData.SetNumberText(doubleScore);
	}

	#endregion

	#region 道具时间条
	/// <summary>
	/// If an icon already has a bar, that bar's countdown is restarted and no new bar is taken, so
	/// using an item again while it is active extends the same bar. When every bar is busy, the
	/// request is dropped.
	/// </summary>
	public void ShowTimeProgress(float progressTime, string iconName)
	{
		//该时间条已存在
		if (progressTable.ContainsKey(iconName))
		{
			TimeProgressArr[(int)progressTable[iconName]].StartCountDown(progressTime, iconName);
			return;
		}

		if (progressIndex >= TimeProgressArr.Length)
			return;

		// progressIndex counts the busy bars; a new icon takes the first bar no icon holds.
		// Example: with 3 bars, magnet takes 0 and shield takes 1; once magnet ends, the next takes 0.
		int slot = 0;
		while (progressTable.ContainsValue(slot))
			slot++;
		TimeProgressArr[slot].StartCountDown(progressTime, iconName);
		progressTable.Add(iconName, slot);
		progressIndex++;
	}

	/// <summary>
	/// Only ends the countdown on the bar. The table entry stays in place until HideTimeProgress
	/// frees it.
	/// </summary>
	public void EndTimeProgress(string iconName)
	{
		if (progressTable.ContainsKey(iconName))
		{
			TimeProgressArr[(int)progressTable[iconName]].CountDownEnd();
		}
	}

	/// <summary>
	/// Frees the icon's bar and decrements the counter; the other bars don't move.
	/// </summary>
	public void HideTimeProgress(string iconName)
	{
		// The counter goes down even when iconName is not in the table.
		progressTable.Remove(iconName);
		progressIndex--;
	}
	#endregion

	#region BOSS界面相关
	/// <summary>
	/// 隐藏BOSS模式下需要隐藏的按钮
	/// </summary>
	public void HideBossModelButton()
	{
		for (int i = 0; i < hideButtonInBossModel.Count; i++)
		{
			hideButtonInBossModel[i].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// BOSS界面提示开始
	/// </summary>
	public void ShowBossHint()
	{
		// The bars' shared parent is shown here and hidden again by IEBossHint when its time runs
		// out.
		bossUpBarTran.parent.gameObject.SetActive(true);
		bossHintTime = 3f;
		// Started by name, so it can also be stopped by name through StopCoroutine.
		StartCoroutine("IEBossHint");
	}

	/// <summary>
	/// BOSS界面提示协程
	/// </summary>
	/// <returns>返回协程</returns>
	IEnumerator IEBossHint()
	{
		while (bossHintTime > 0)
		{
			while (MonoSingletonBase<GameData>.Instance.IsPause
				&& SingletonBase<BossManager>.Instance.currentBoss.bossType != BossBase.BossType.Qiandianlong)
			{
				yield return null;
			}

			float dt = Time.deltaTime;
			bossHintTime = bossHintTime - dt;
			bossUpBarTran.Translate((Vector3.right) * moveSpeed * dt);
			bossDownBarTran.Translate((Vector3.left) * moveSpeed * dt);
			yield return null;
		}
		bossUpBarTran.parent.gameObject.SetActive(false);
	}

	/// <summary>
	/// 显示BOSS名字提示
	/// </summary>
	public void ShowBossNameHint()
	{
		// Only the three boss types listed below get a name hint; any other type shows nothing.
		currentlyBossType = SingletonBase<BossManager>.Instance.GetCurrentlyBossType();

		switch (currentlyBossType)
		{
			case BossBase.BossType.Senlingulong:
				StartCoroutine("IESenlingulongHint");
				break;
			case BossBase.BossType.Huigulong:
				StartCoroutine("IEHuigulongHint");
				break;
			case BossBase.BossType.Qiandianlong:
				StartCoroutine("IEQiandianlongHint");
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// 闪电龙BOSS界面提示协程
	/// </summary>
	IEnumerator IEQiandianlongHint()
	{
		// Both objects are switched off first so a replay starts from hidden, and the hint gets back
		// the full scale that the closing tween to zero took.
		tranQiandianlongHint.gameObject.SetActive(false);
		tranQiandianlongHint.localScale = Vector3.one;
		tranQiandianlongHintImage.gameObject.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		tranQiandianlongHint.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.05f);
		tranQiandianlongHintImage.gameObject.SetActive(true);
		yield return new WaitForSeconds(2f);
		tranQiandianlongHint.DOScale(Vector3.zero, 0.4f).SetEase(Ease.InBack);
		yield return new WaitForSeconds(0.4f);
		tranQiandianlongHint.gameObject.SetActive(false);
	}
	/// <summary>
	/// 灰谷龙BOSS界面提示协程
	/// </summary>
	IEnumerator IEHuigulongHint()
	{
		tranHuigulongHint.gameObject.SetActive(false);
		tranHuigulongHint.localScale = Vector3.one;
		tranHuigulongHintImage.gameObject.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		tranHuigulongHint.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.05f);
		tranHuigulongHintImage.gameObject.SetActive(true);
		yield return new WaitForSeconds(2f);
		tranHuigulongHint.DOScale(Vector3.zero, 0.4f).SetEase(Ease.InBack);
		yield return new WaitForSeconds(0.4f);
		tranHuigulongHint.gameObject.SetActive(false);
	}
	/// <summary>
	/// 森岭龙BOSS界面提示协程
	/// </summary>
	IEnumerator IESenlingulongHint()
	{
		tranSenlingulongHint.gameObject.SetActive(false);
		tranSenlingulongHint.localScale = Vector3.one;
		tranSenlingulongHintImage.gameObject.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		tranSenlingulongHint.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.05f);
		tranSenlingulongHintImage.gameObject.SetActive(true);
		yield return new WaitForSeconds(2f);
		tranSenlingulongHint.DOScale(Vector3.zero, 0.4f).SetEase(Ease.InBack);
		yield return new WaitForSeconds(0.4f);
		tranSenlingulongHint.gameObject.SetActive(false);
	}

	#endregion
}

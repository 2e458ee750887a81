/*
 * Shows the revive offer after the player dies: the coins collected, the fruit gathered, and a
 * choice to revive or give up. Show picks the pay type, a free revive the first time the guide is
 * shown and a paid revive after that, and it lets PayUIConfigurator lay out the text and buttons,
 * which calls SetCancelBtn back. A revive is paid from coin or jewel stock when PayJsonData says
 * props can be used, and through PayBuildPayManage otherwise. Every accepted path ends in Reborn,
 * and closing or cancelling ends the run with Loss.
 */
using UnityEngine;
using PayBuild;

public class RebornBox : UIBoxBase
{
	public static RebornBox Instance;

	public GameObject goCancelBtn;
	public GameObject goCloseBtn;
	public GameObject goGetBtn;
	public GameObject LevelContent;
	public GameObject WuJinContent;
	public tk2dTextMesh loseCoinCountText;
	public EasyFontTextMesh HintText1;
	public EasyFontTextMesh HintText2;
	public EasyFontTextMesh TitleText;
	public EasyFontTextMesh PayBtText;
	public tk2dSprite CloseBtSprite;
	public BoxCollider BtnBoxCollider;
	public GameObject RebornCostContent;
	public tk2dSprite RebornCostType;
	public tk2dTextMesh RebornCostCount;
	public Transform LevelGetObjectContain;    //本关卡获取的物品值
	public ParticleSystem GetBtnParticle;
	PayType payType;

	#region 普遍方法重写
	/// <summary>
	/// Shows the endless-mode content or the level content, depending on IsWuJingMode.
	/// </summary>
	public override void Init()
	{
		Instance = this;
		if (MonoSingletonBase<GameData>.Instance.IsWuJingMode)
		{
			LevelContent.SetActive(false);
			WuJinContent.SetActive(true);
		}
		else
		{
			LevelContent.SetActive(true);
			WuJinContent.SetActive(false);
		}
	}
	public override void Show()
	{
		base.Show();
		// CollectCoin is cut to an int before it is shown.
		loseCoinCountText.text = ((int)MonoSingletonBase<GameData>.Instance.CollectCoin).ToString();
		SetLevelGet();

		// The guide flag is cleared right away, so the free revive is offered only once. The
		// finger and breathing effects are turned off while the guide is showing.
		if (SingletonBase<PlayerData>.Instance.GetShowRebornGuide())
		{
			GameGuideBox.Instance.Show(UIGuideType.GameRebornGuide, GameGuideType.Null);
			SingletonBase<PlayerData>.Instance.SetShowRebornGuide(false);
			payType = PayType.FreeReborn;
			goGetBtn.GetComponent<FingerGuideEffect>().Hide();
			goGetBtn.GetComponent<BreathingEffect>().Stop();
		}
		else
		{
			payType = PayType.Reborn;
			if (SingletonBase<PayJsonData>.Instance.GetUsePropsState(PayType.Reborn))
			{
				RebornCostContent.SetActive(true);
				RebornCostType.SetSprite(SingletonBase<PayJsonData>.Instance.GetPropsCostIcon(PayType.Reborn));
				RebornCostCount.text = SingletonBase<PayJsonData>.Instance.GetPropsCostCount(PayType.Reborn).ToString();
			}
			else
			{
				RebornCostContent.SetActive(false);
				CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_Reborn, GiftEventType.Show);

			}
		}

		// SetCancelBtn is passed in as the callback that decides between the two-button and the
		// single-button layout.
		PayUIConfigurator.PayUIConfig(payType, TitleText, HintText1, HintText2, null, null, goGetBtn, goCancelBtn, CloseBtSprite, SetCancelBtn);
	}

	/// <summary>
	/// Left empty, so the back key does nothing while this box is open.
	/// </summary>
	public override void Back()
	{

	}
	public override void Hide()
	{
		base.Hide();
		GameUIManager.Instance.Hide(UIBoxType.GameRebornBox);
	}

	#endregion
	/// <summary>
	/// 策划需求：关闭和确认按钮落点
	/// </summary>
	/// <param name="state"></param>
	private void SetCancelBtn(bool state)
	{
		// With true, Get and Cancel sit side by side at x = 95 and x = -95. With false, only Get
		// is shown, centred, and the close button takes Cancel's place. The Get particle is shown
		// only in this layout and only for a paid revive.
		if (state)
		{
			goCancelBtn.SetActive(true);
			goCloseBtn.SetActive(false);
			goGetBtn.transform.localPosition = new Vector3(95f, -120.5f, 0);
			goCancelBtn.transform.localPosition = new Vector3(-95f, -120.5f, 0);
			GetBtnParticle.gameObject.SetActive(false);
		}
		else
		{
			goCancelBtn.SetActive(false);
			goCloseBtn.SetActive(true);
			goGetBtn.transform.localPosition = new Vector3(0, -130.5f, 0);
			if (payType != PayType.FreeReborn)
			{
				GetBtnParticle.gameObject.SetActive(true);
			}
		}
	}
	/// <summary>
	/// 设置本关卡共获得的物品
	/// </summary>
	private void SetLevelGet()
	{

		// LevelGetObjectContain needs at least five children, one for each fruit slot. A slot with
		// a zero count is hidden, and each shown slot is placed by GetFruitPosX using the total
		// fruit count, so the shown icons sit together. The sprite name is the item type in lower
		// case.
		for (int i = 0; i < 5; i++)
		{
			FruitStruct f = PlayerInfo.Instance.GetFruitStruct(i);
			int count = PlayerInfo.Instance.GetFruitCount();
			Transform trans = LevelGetObjectContain.GetChild(i);
			if (f.itemCount > 0)
			{
				trans.localPosition = new Vector3(GlobalConst.GetFruitPosX(count, i), 0, 0);
				trans.gameObject.SetActive(true);
				tk2dSprite sp = trans.GetComponent<tk2dSprite>();
				tk2dTextMesh countText = trans.Find("CountText").GetComponent<tk2dTextMesh>();
				countText.text = "X" + f.itemCount.ToString();
				sp.SetSprite(f.itemType.ToString().ToLower());
			}
			else
			{
				trans.gameObject.SetActive(false);
			}
		}
	}
	/// <summary>
	/// 支付回调
	/// </summary>
	/// <param name="result"></param>
	private void PayCallBack(string result)
	{
		// Any result other than exactly "Success" is ignored and the box stays open.
		if (result.CompareTo("Success") != 0)
		{ return; }
		Reborn();
		if (!SingletonBase<PayJsonData>.Instance.GetUsePropsState(PayType.Reborn))
		{
			CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_Reborn, GiftEventType.Pay);
		}
	}

	public void RebornOnClick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
		// Props path: if the balance covers the cost, it is taken and the success path runs. If
		// not, a gift box opens with Reborn itself as its callback, so the cost is not checked
		// again after that purchase.
		if (SingletonBase<PayJsonData>.Instance.GetUsePropsState(PayType.Reborn))
		{
			int cost = SingletonBase<PayJsonData>.Instance.GetPropsCostCount(PayType.Reborn);
			PlayerData.ItemType buyType = SingletonBase<PayJsonData>.Instance.GetPropsCostType(PayType.Reborn);
			if (SingletonBase<PlayerData>.Instance.GetItemNum(buyType) >= cost)
			{
				SingletonBase<PlayerData>.Instance.ReduceItemNum(buyType, cost);
				PayCallBack("Success");
			}
			else
			{
				PayType p = (buyType == PlayerData.ItemType.Coin ? PayType.CoinGift : PayType.JewelGift);
				GiftBox.Instance.Show(p, Reborn);
			}
		}
		else
		{
			// Without props, payment goes through PayBuildPayManage and PayCallBack handles the
			// result.
			PayBuildPayManage.Instance.Pay(14, PayCallBack);
			CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_Reborn, GiftEventType.Click);
		}
	}

	public void Reborn()
	{
		// The box is hidden before GameData.Reborn runs.
		Hide();
		MonoSingletonBase<GameData>.Instance.Reborn();
	}

	/// <summary>
	/// Does the same as CancelOnClick apart from the sound: the box is hidden and the run ends with
	/// Loss.
	/// </summary>
	private void CloseOnClick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
		Hide();
		MonoSingletonBase<GameData>.Instance.Loss();
	}

	private void CancelOnClick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
		Hide();
		MonoSingletonBase<GameData>.Instance.Loss();
	}

}

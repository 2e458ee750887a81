/*
 * Fills one character slot from a model id: name and level, score bonus, description, HP pips and
 * an action button whose state follows the level. Level 0 shows a summon button with its cost, a
 * level below the max shows the next level's cost, and the max level shows ManjiObj with the
 * full-level text and the button collider disabled. UpgradeOnClick relies on the level, cost type
 * and cost that Init stores, so Init must run first, and each Init also points the static Instance
 * at this slot. SetUpgradeCount, which Init also calls at its end, and SetPetCount refresh the tip
 * counters.
 */
using UnityEngine;

public class ModelInfo : MonoBehaviour {
	/// <summary>
	/// Overwritten by every Init, so with several slots it refers to the last one initialised.
	/// </summary>
	public static ModelInfo Instance=null;
	public EasyFontTextMesh LVText;
	public EasyFontTextMesh descText;
	public EasyFontTextMesh upgradeTipText;
	public EasyFontTextMesh petTipText;
	public EasyFontTextMesh upgradeText;
	public BoxCollider upgradeBtn;
	public tk2dSprite upgradeTypeSprite;
	public tk2dTextMesh upgradeCountText;
	public GameObject UpgradeBtObj;
	public GameObject UpgradeBtSlot;
	public GameObject ManjiObj;
	public GameObject UpgradeCost;
	public EasyFontTextMesh ScoreAddText;
	public Transform tranInfoBg;
	public Transform tranLevelBg;
	public Transform tranScoreAddBg;
	public Transform tranDescBg;
	public Transform tranAttributeBg;
	public Transform tranBtnContainer;
	public Transform tranPetBtnContainer;
	public Transform hpFront;
	public int modelId;
	private int showModelId;
	private int modelLevel;
	private int maxLevel;
	/// <summary>
	/// Cost and currency of the next step, read from the row at modelId + 1 and left unchanged when
	/// the model is already at max level.
	/// </summary>
	private int upgradeCount;
	private string upgradeType;
	private string nameText;
	public void Init(int modelId)
	{
		Instance=this;
		this.modelId=modelId;
		modelLevel=IDTool.GetModelLevel (modelId);
		showModelId = IDTool.GetShowModelId (modelId);
		nameText=ModelData.Instance.GetName(showModelId);
		if(modelLevel==0)
		{
			LVText.text=nameText;
		}
		else
		{
			LVText.text=nameText+" 等级"+modelLevel;
		}
		// The bonus fraction is scaled to a percentage, e.g. 0.5 is shown as +50%.
		ScoreAddText.text="+"+ModelData.Instance.GetCoinAddPercent(showModelId)*100+"%";
		descText.text=ModelData.Instance.GetDesc(showModelId);
		maxLevel = ModelData.Instance.GetMaxLevel (showModelId);
		if (IDTool.GetModelLevel (modelId) == maxLevel) {
		} else {
			// The next level's cost is read from modelId + 1, the same id UpgradeOnClick moves to
			// when summoning.
			int nextModelId = modelId + 1;
			upgradeType = ModelData.Instance.GetUpgradeType (nextModelId);
			upgradeCount = ModelData.Instance.GetUpgradeCount (nextModelId);
		}
		SetStep(hpFront,ModelData.Instance.GetHP(showModelId));
		if(modelLevel==0)
		{
			UpgradeBtObj.SetActive(true);
			UpgradeBtSlot.SetActive(true);
			ManjiObj.SetActive(false);
			upgradeText.text="召 唤";
			upgradeTipText.gameObject.SetActive(false);
			upgradeBtn.enabled=true;
			UpgradeCost.gameObject.SetActive(true);
			upgradeTypeSprite.gameObject.SetActive(true);
			upgradeCountText.text=upgradeCount.ToString();
			// Coin and Jewel pick the currency icon, while Money hides the icon so only the count
			// is shown.
			if(upgradeType.CompareTo("Coin")==0)
			{
				upgradeTypeSprite.SetSprite("coin_icon");
			}
			else if(upgradeType.CompareTo("Jewel")==0)
			{
				upgradeTypeSprite.SetSprite("jewel_icon");
			}
			else if(upgradeType.CompareTo("Money")==0)
			{
				upgradeTypeSprite.gameObject.SetActive(false);
			}
		}
		else
		{
			UpgradeCost.gameObject.SetActive(false);
			if(modelLevel!=maxLevel)
			{
				upgradeTypeSprite.gameObject.SetActive(true);
				if(upgradeType.CompareTo("Coin")==0)
				{
					upgradeTypeSprite.SetSprite("coin_icon");
				}
				else if(upgradeType.CompareTo("Jewel")==0)
				{
					upgradeTypeSprite.SetSprite("jewel_icon");
				}
				upgradeCountText.text=upgradeCount.ToString();
				UpgradeBtObj.SetActive(true);
				UpgradeBtSlot.SetActive(true);
				ManjiObj.SetActive(false);
				upgradeText.text="升 级";
				upgradeBtn.enabled=true;
			}
			else
			{
				UpgradeBtObj.SetActive(false);
				UpgradeBtSlot.SetActive(false);
				ManjiObj.SetActive(true);
				upgradeText.text="满 级";
				upgradeTipText.gameObject.SetActive(false);
				upgradeBtn.enabled = false;
			}
		}
		SetUpgradeCount ();
	}
	/// <summary>
	/// Shows the first num children and hides the rest, e.g. num 3 with 5 children turns on
	/// children 0 to 2. Zero or less hides all of them, and more than childCount shows all of them.
	/// </summary>
	void SetStep(Transform frontParent,int num)
	{
		for (int i = 0; i<frontParent.childCount; i++) 
		{
			frontParent.GetChild(i).gameObject.SetActive(i<num);		
		}
	}
	public void SetUpgradeCount()
	{
		int tipCount = ToolController.GetTipCounnt (modelId);
		if (tipCount > 0)
		{
			upgradeTipText.gameObject.SetActive(true);
			upgradeTipText.text=tipCount.ToString();
		} 
		else
		{
			upgradeTipText.gameObject.SetActive(false);		
		}
	}
   public void SetPetCount(int petId)
	{
		int tipCount = ToolController.GetPetTipCounnt (petId);
		if (tipCount > 0)
		{
			petTipText.gameObject.SetActive(true);
			petTipText.text=tipCount.ToString();
		} 
		else
		{
			petTipText.gameObject.SetActive(false);		
		}
   }
	
	public void UpgradeOnClick()
	{
		if(modelLevel==0)
		{
			AudioManger.Instance.PlaySound(AudioManger.SoundName.CallRole);
			if(upgradeType.CompareTo("Coin")==0)
			{
				// When the player cannot pay, the gift box is given this same method as its
				// callback and nothing is charged.
				if(upgradeCount > PlayerData.Instance.GetItemNum(PlayerData.ItemType.Coin))
				{
					GiftBox.Instance.Show(PayType.CoinGift,UpgradeOnClick);
					return;
				}
				else
				{
					AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine);
					PlayerData.Instance.ReduceItemNum(PlayerData.ItemType.Coin,upgradeCount);
				}
			}
			else if(upgradeType.CompareTo("Jewel")==0)
			{
				if(upgradeCount > PlayerData.Instance.GetItemNum(PlayerData.ItemType.Jewel))
				{
					GiftBox.Instance.Show(PayType.JewelGift,UpgradeOnClick);
					return;
				}
				else
				{
					AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine);
					PlayerData.Instance.ReduceItemNum(PlayerData.ItemType.Jewel,upgradeCount);
				}
			}
			// Only Coin and Jewel costs are checked and deducted above, so any other type reaches
			// this step without a charge. The summon moves this slot to the next id, which is then
			// saved as owned.
			modelId++;
			PlayerData.Instance.UpdateModelState(modelId);
			// Integer division: e.g. 20 data rows give 4, so the extra button is shown only while
			// the player holds fewer than 4 model states and the characters gift is active, and
			// never on the GuangDian pay version.
			if(ModelData.Instance.GetDataRow()/5>PlayerData.Instance.GetModelState().Length&&PayJsonData.Instance.GetIsActivedState (PayType.CharactersGift))
			{
				if(PlatformSetting.Instance.PayVersionType != PayVersionItemType.GuangDian)
				{
				   CharacterSelectBox.Instance.aoteJiazhuBtn.gameObject.SetActive(true);
				}
			}
			else
			{
				CharacterSelectBox.Instance.aoteJiazhuBtn.gameObject.SetActive(false);
			}
			CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Player_WakeUp,new string[]{"角色召唤",ModelData.Instance.GetName(modelId)});
		}
		else
		{
			AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
			CharacterSelectBox.Instance.HideNow ();
			PlayerData.Instance.SetSelectedModel (modelId);
			UIManager.Instance.Show(UIBoxType.CharacterDetailBox);
		}
	}

	public void PetBoxOnClick()
	{
	  AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
	  CharacterSelectBox.Instance.HideNow ();
	  UIManager.Instance.Show(UIBoxType.PetBox);
	} 
}

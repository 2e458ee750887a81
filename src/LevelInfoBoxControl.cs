/*
 * Fills a level info popup and handles its start button. InitData clamps the level, then builds
 * the target, drop and reward sections by splitting strings from LevelData. The start button
 * spends strength and loads the game scene, or opens a purchase box when there isn't enough
 * strength. Show may also open one gift box or the level guide.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class LevelInfoBoxControl : UIBoxBase
{
	/// <summary>
	/// Set only in Init, so it stays null until Init has run.
	/// </summary>
	public static LevelInfoBoxControl Instance;

	public tk2dSprite TargetIcon;
	public Transform Target;

	public EasyFontTextMesh DescText;

	public EasyFontTextMesh TitleText;

	public List<Transform> DiaoluoGOList;

	public List<Transform> AwardGOList;

	/// <summary>
	/// All three Set methods and StartGameBtOnClick read this value, so before InitData runs they
	/// use level 0.
	/// </summary>
	private int CurLevel = 0;

	public override void Init ()
	{
		Instance = this;
	}

	public override void Show ()
	{
		// At most one gift box opens, in this priority order. The level guide shows only when none
		// opens, the challenge level is 4 or below and the guide step isn't done. The box itself always opens.
		if (AutoGiftChecker.IsCTypeNewPlayerBagEnabled) {
			CollectInfoEvent.SendGiftEvent (CollectInfoEvent.EventType.Gift_NewPlayerGift, GiftEventType.Auto);
			UIManager.Instance.Show (UIBoxType.NewPlayerGiftBox);
		} else if (AutoGiftChecker.IsCTypeBagEnabled) {
			CollectInfoEvent.SendGiftEvent (CollectInfoEvent.EventType.Gift_Discount, GiftEventType.Auto);
			UIManager.Instance.Show (UIBoxType.DiscountGiftBox);
		} else if (PlatformSetting.Instance.IsOpenCommonGiftType && !SingletonBase<PlayerData>.Instance.GetCommonGiftIsBuy ()) {
			UIManager.Instance.Show (UIBoxType.CommonGift);
		} else if (SingletonBase<PlayerData>.Instance.GetCurrentChallengeLevel () <= 4 && SingletonBase<PlayerData>.Instance.GetUIGuideState (UIGuideType.LevelInfoGuide)) {
			GameGuideBox.Instance.Show (UIGuideType.LevelInfoGuide, GameGuideType.Null);
		}

		base.Show ();
	}

	public override void Hide ()
	{
		base.Hide ();
		UIManager.Instance.Hide (UIBoxType.LevelInfoBox);
	}

	public override void Back ()
	{
		AudioManger.Instance.PlaySound (AudioManger.SoundName.ButtonClick);
		Hide ();
	}
		
	public void InitData (int curLevel)
	{
		CurLevel = curLevel;
		// The clamp is only an upper bound: with a maximum of 100, 120 becomes 100, while zero or
		// negative values pass through unchanged.
		if (CurLevel > GlobalConst.MaxLevelCount) {
			CurLevel = GlobalConst.MaxLevelCount;
		}

		SetLevelTarget ();
		SetLevelDiaoluo ();
		SetLevelAward ();
	}

	private void SetLevelTarget ()
	{
		string str = LevelData.Instance.GetLevelTargetStr (CurLevel);
		// The string is read as a sprite name, then ':', then a description; without a ':' the
		// lookup strs[1] throws.
		string[] strs = str.Split (new char[]{ ':' });
		string[] temp = strs [1].Split (new char[]{ '|' });
		int[] countArr = LevelData.Instance.GetLevelTargetCountArr (CurLevel);

		TargetIcon.SetSprite (strs [0]);

		if (strs [1].Contains ("|")) {
			// Each '|' is replaced with the third count, so countArr needs at least three entries
			// here. With counts {5,10,15}, "Get | gems" becomes "Get 15 gems".
			DescText.text = strs [1].Replace ("|", countArr [2].ToString ());
		} else {
			DescText.text = strs [1];	
		}
		TitleText.text = "第" + CurLevel + "关";
		for (int i = 0; i < countArr.Length; i++) {
			// Writes to children Star1 to StarN of Target; if a child is missing, Find returns
			// null and the chain throws.
			Target.Find ("Star" + (i + 1)).Find ("Count").GetComponent<tk2dTextMesh> ().text = "X" + countArr [i]; 
		}
	}

	private void SetLevelDiaoluo ()
	{
		string str = LevelData.Instance.GetLevelDropFruitStr (CurLevel);
		// Entries are separated by '|'. Only the first three fill slots, and any slot without an
		// entry is hidden. Each entry's sprite name is the third '='-separated field.
		string[] strs = str.Split (new char[]{ '|' });
		for (int i = 0; i < 3; i++) {
			if (i >= strs.Length) {
				DiaoluoGOList [i].gameObject.SetActive (false);
			} else {
				DiaoluoGOList [i].gameObject.SetActive (true);
				string[] temp = strs [i].Split (new char[]{'='});
				string icon = temp [2];
				tk2dSprite sprite = DiaoluoGOList [i].GetComponent<tk2dSprite> ();
				sprite.SetSprite (icon);
			}
		}
	}

	private void SetLevelAward ()
	{
		// Star numbers start at 1, so star i fills AwardGOList[i - 1].
		for (int i = 1; i <= AwardGOList.Count; i++) {
			SetLevelAward (i);
		}
	}

	private void SetLevelAward (int star)
	{
		string str = LevelData.Instance.GetLevelAwardStarStr (star, CurLevel);
		string[] strs = str.Split (new char[]{'|'});
		int awardStarNumber = SingletonBase<PlayerData>.Instance.GetLevelStarState (CurLevel);
		GameObject getBt = AwardGOList [star - 1].Find ("GetButton").gameObject;
		// The button shows on every row up to the stored star state; with a state of 2, rows 1 and
		// 2 show GetButton.
		if (star <= awardStarNumber) {
			getBt.SetActive (true);
		} else {
			getBt.SetActive (false);
		}
		for (int i = 0; i < strs.Length; i++) {
			// In each entry the icon is at index 2 and the count at index 3, and int.Parse throws
			// on a count that isn't a number. Entry i goes to child "Award" + i, starting at
			// Award0.
			string[] temp = strs [i].Split (new char[]{'='});
			string icon = temp [2];
			int count = int.Parse (temp [3]);
			string text;
			tk2dSprite sprite = AwardGOList [star - 1].Find ("Award" + i).Find ("Icon").GetComponent<tk2dSprite> ();
			sprite.SetSprite (icon);
			// The five listed icons show "X" and the count at scale 0.35. Golden and jewel icons
			// show only the number at 0.7, and any other icon shows "X" and the count at 0.7.
			if (icon.CompareTo ("jin_qi_xi") == 0 || icon.CompareTo ("huo_qi_xi") == 0 || icon.CompareTo ("di_qi_xi") == 0 || icon.CompareTo ("feng_qi_xi") == 0 || icon.CompareTo ("guang_qi_xi") == 0) {
				text = "X" + count;
				sprite.scale = new Vector3 (0.35f, 0.35f, 0.35f);
			} else if (icon.CompareTo ("golden") == 0) {
				text = count.ToString ();
				sprite.scale = new Vector3 (0.7f, 0.7f, 0.7f);
			} else if (icon.CompareTo ("jewel_1") == 0 || icon.CompareTo ("jewel_2") == 0 || icon.CompareTo ("jewel_3") == 0) {
				text = count.ToString ();
				sprite.scale = new Vector3 (0.7f, 0.7f, 0.7f);
			} else {
				text = "X" + count;
				sprite.scale = new Vector3 (0.7f, 0.7f, 0.7f);
			}
			AwardGOList [star - 1].Find ("Award" + i).Find ("Count").GetComponent<tk2dTextMesh> ().text = text;
		}
	}

	public void StartGameBtOnClick ()
	{
		AudioManger.Instance.PlaySound (AudioManger.SoundName.ButtonClick);

		int expendPower = LevelData.Instance.GetExpendPower (CurLevel);
		// Strength is taken only when there is enough; otherwise nothing is spent and a purchase
		// box opens.
		if (SingletonBase<PlayerData>.Instance.GetItemNum (PlayerData.ItemType.Strength) >= expendPower) {
			SingletonBase<PlayerData>.Instance.ReduceItemNum (PlayerData.ItemType.Strength, expendPower);
			SingletonBase<PlayerData>.Instance.SetSelectedLevel (CurLevel);
			SingletonBase<PlayerData>.Instance.SetGameMode (PlayerData.GameMode.XunBao);
			GlobalConst.SceneName = SceneStyle.GameScene;
			LoadingPage.Instance.LoadScene ();
		} else {
			if (PlatformSetting.Instance.PayVersionType == PayVersionItemType.Normal || PlatformSetting.Instance.PayVersionType == PayVersionItemType.LiBaoHei) {
				// Passes this method to GiftBox.Show as its callback.
				GiftBox.Instance.Show (PayType.PowerGift, StartGameBtOnClick);
			} else {
				UIManager.Instance.Show (UIBoxType.StrengthBox);
			}
		}
	}

	private void CloseBtOnClick ()
	{
		AudioManger.Instance.PlaySound (AudioManger.SoundName.ButtonClick);
		Hide ();
	}



}

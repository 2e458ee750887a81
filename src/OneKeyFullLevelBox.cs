/*
 * Runs the pay dialog that raises a character straight to full level. Init sets the singleton and
 * the title, InitData fills the name and icon for one model, and Show lays out the pay UI through
 * PayUIConfigurator, logs a show event and starts a staggered reveal coroutine. The buy button
 * starts payment 12, and only a Success result closes the box, calls CharacterDetailBox to do the
 * upgrade and records the purchase. Every close path goes through Hide, which first stops the
 * reveal and turns its elements back on, then hides through the UI manager that matches the
 * current scene.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class OneKeyFullLevelBox : UIBoxBase {
	public static OneKeyFullLevelBox Instance;
	public GameObject goCancelBtn;
	public GameObject goCloseBtn;
	public GameObject goGetBtn;
	public EasyFontTextMesh HintText1;
	public EasyFontTextMesh HintText2;
	public EasyFontTextMesh DescText1;
	public EasyFontTextMesh DescText2;
	public BoxCollider BtnBoxCollider;
	public EasyFontTextMesh TitleText;
	public ParticleSystem GetBtnParticle;
	public tk2dSprite IconSprite;
	public EasyFontTextMesh NameText;
	public EasyFontTextMesh HintText;
	public EasyFontTextMesh PayBtText;
	public tk2dSprite CloseBtSprite;
	public Transform[] tranGiftItemArr;
	public Transform tranBtnContainer;
	int modelId;
	Coroutine showCoroutine;
	public override void Init ()
	{
		Instance = this;
		TitleText.text=SingletonBase<PayJsonData>.Instance.GetGiftTitle(PayType.OneKey2FullLV);
	}
	public void InitData(int modelId)
	{
		this.modelId = modelId;
		NameText.text = ModelData.Instance.GetName (modelId);
		IconSprite.SetSprite (ModelData.Instance.GetPlayerIcon (modelId));
	}
	public override void Show ()
	{
		base.Show ();
        // SetCancelBtn is passed as the callback that picks between the two-button layout and the
        // close-button layout.
        PayUIConfigurator.PayUIConfig(PayType.OneKey2FullLV, this.TitleText, this.HintText1, HintText2, DescText1, DescText2, goGetBtn, goCancelBtn, CloseBtSprite,SetCancelBtn);
		CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_OneKeyFullLevel, GiftEventType.Show);

		showCoroutine = StartCoroutine (ShowIE ());
	}
    void SetCancelBtn(bool state)
    {
        // true places Get and Cancel side by side at x ±80 with the particle off, and false
        // centres Get, shows Close and turns the particle on.
        if (state)
        {
            goCancelBtn.SetActive(true);
            goCloseBtn.SetActive(false);
            goGetBtn.transform.localPosition = new Vector3(80, 0, 0);
            goCancelBtn.transform.localPosition = new Vector3(-80, 0, 0);
            GetBtnParticle.gameObject.SetActive(false);
        }
        else
        {
            goCancelBtn.SetActive(false);
            goCloseBtn.SetActive(true);
            goGetBtn.transform.localPosition = new Vector3(0, 0, 0);
            GetBtnParticle.gameObject.SetActive(true);
        }
        
    }
	public override void Hide ()
	{
		// Stops any running reveal and turns the title, items and buttons back on, so no later
		// reveal step runs after the box is hidden.
		RevertShowIE ();
		base.Hide ();
		if (GlobalConst.SceneName == SceneStyle.UIScene)
		{
			UIManager.Instance.Hide(UIBoxType.OneKeyFullLevelBox);
		}
		else
		{
			GameUIManager.Instance.Hide(UIBoxType.OneKeyFullLevelBox);
		}
	}
	public override void Back ()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
		Hide ();
	}
	void BuyBtnOnClick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
		PayBuild.PayBuildPayManage.Instance.Pay (12, UpgradeToFullLevelCallBack);
		CollectInfoEvent.SendGiftEvent (CollectInfoEvent.EventType.Gift_OneKeyFullLevel, GiftEventType.Click);
	} 
	void CloseBtnOnClick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
		Hide ();
	}
	void CancelBtnOnClick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
		Hide ();
	}
	void UpgradeToFullLevelCallBack(string result)
	{
		// Any result other than Success leaves the box open and changes nothing.
		if(result.CompareTo("Success")!=0)
		{
			return;
		}
		Hide ();
		CharacterDetailBox.Instance.UpgradeToFullLevel ();
		PlayerData.Instance.SetOneKeyToFullLevelGetedState (true);
		CollectInfoEvent.SendGiftEvent (CollectInfoEvent.EventType.Gift_OneKeyFullLevel, GiftEventType.Pay);
	}
	/// <summary>
	/// Timeline from the start: title at 0.1 s, hint and first description at 0.15 s, then each
	/// gift item appears 0.05 s after the previous step, starts its bounce 0.05 s later and enables
	/// the buttons after another 0.05 s. With three items the first appears at 0.25 s and the last
	/// tween starts at 0.6 s, and with no items the buttons stay hidden until RevertShowIE.
	/// </summary>
	IEnumerator ShowIE()
	{
		TitleText.gameObject.SetActive (false);
		DescText1.gameObject.SetActive (false);
		DescText2.gameObject.SetActive (false);
		HintText1.gameObject.SetActive (false); 
		for (int i = 0; i < tranGiftItemArr.Length; i++) 
		{
			tranGiftItemArr [i].gameObject.SetActive (false);
			// Items start at a fifth of their size, so the later DOScale to one bounces them up.
			tranGiftItemArr [i].localScale = Vector3.one * 0.2f;
		} 
		tranBtnContainer.gameObject.SetActive (false);
		yield return new WaitForSeconds (0.1f);
		TitleText.gameObject.SetActive (true);
		yield return new WaitForSeconds (0.05f);
		HintText1.gameObject.SetActive(SingletonBase<PayJsonData>.Instance.GetHintText1ActiveState(PayType.OneKey2FullLV));
		DescText1.gameObject.SetActive(SingletonBase<PayJsonData>.Instance.GetDescText1ActiveState(PayType.OneKey2FullLV));
		yield return new WaitForSeconds (0.05f);
		for (int i = 0; i < tranGiftItemArr.Length; i++)
		{
			yield return new WaitForSeconds (0.05f);
			tranGiftItemArr [i].gameObject.SetActive (true);
			yield  return new WaitForSeconds(0.05f); 
			tranGiftItemArr [i].DOScale(Vector3.one, 0.8f).SetEase(Ease.OutBounce);
			DescText2.gameObject.SetActive(SingletonBase<PayJsonData>.Instance.GetDescText2ActiveState(PayType.OneKey2FullLV));
			yield return new WaitForSeconds(0.05f); 
			tranBtnContainer.gameObject.SetActive (true);
		}
	}
	void RevertShowIE()
	{
		if (showCoroutine != null)
		{
			StopCoroutine (showCoroutine);
			showCoroutine = null;
		}
		for(int i=0;i<tranGiftItemArr.Length;i++)
		{
			tranGiftItemArr[i].gameObject.SetActive(true);
		} 
		tranBtnContainer.gameObject.SetActive (true);
		TitleText.gameObject.SetActive (true);
	}
}

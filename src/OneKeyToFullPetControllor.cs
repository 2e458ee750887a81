/*
 * Runs the pay dialog that raises a pet straight to its max level. InitData stores the pet id, its
 * type and its max level, and must come before Show, which fills the name and icon, configures the
 * pay UI, logs a show event and starts the staggered reveal. The get button starts payment 7, and
 * on Success the box hides, the daily pet-upgrade mission is credited with the skipped levels, the
 * purchase is recorded and the pet state is set to the max-level id. Close, cancel, back and a
 * successful payment all go through Hide, which hides through UIManager and then stops the reveal.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class OneKeyToFullPetControllor : UIBoxBase {
    public static OneKeyToFullPetControllor Instance;
    int modelId;
    /// <summary>
    /// Type part of the pet id, combined with maxLevel to build the max-level id after payment.
    /// </summary>
    int modelType;
    int maxLevel;
    Coroutine showCoroutine;
    public GameObject goCloseButton;
    public GameObject goBuyButton;
    public GameObject goCancelBtn;
	public tk2dSprite IconImage;
	public EasyFontTextMesh NameText;
    public EasyFontTextMesh textHint1;
    public EasyFontTextMesh textHint2;
    public EasyFontTextMesh textDesc1;
    public EasyFontTextMesh textDesc2;
    public EasyFontTextMesh textTitle;
    public EasyFontTextMesh textPayBt;
    public tk2dSprite imageCloseBt;
    public Transform[] tranGiftItemArr;
	public Transform tranBtnContainer;
    public ParticleSystem GetBtnParticle;
    public override void Init()
    {
        Instance = this;
    }
    public void InitData(int modelId)
    {
        this.modelId = modelId;
        modelType = IDTool.GetModelType(modelId);
        maxLevel = PetData.Instance.GetMaxLevel (modelId);
    }
    public override void Show()
    {
        base.Show();
        NameText.text = PetData.Instance.GetName(modelId);
        IconImage.SetSprite(PetData.Instance.GetIconName(modelId));
        PayUIConfigurator.PayUIConfig(PayType.OneKey2FullPet, this.textTitle, this.textHint1, textHint2, textDesc1, textDesc2, goBuyButton, goCancelBtn, imageCloseBt, SetCancelBtn);
		CollectInfoEvent.SendGiftEvent (CollectInfoEvent.EventType.Gift_OneKeyFullPet, GiftEventType.Show);
	 	showCoroutine = StartCoroutine (ShowIE ());
    }
    /// <summary>
    /// Same layout switch as the character box: true shows Get and Cancel at x ±80 without the
    /// particle, and false centres Get, shows Close and turns the particle on.
    /// </summary>
    void SetCancelBtn(bool state)
    {
        if (state)
        {
            goCancelBtn.SetActive(true);
            goCloseButton.SetActive(false);
            goBuyButton.transform.localPosition = new Vector3(80, 0, 0);
            goCancelBtn.transform.localPosition = new Vector3(-80, 0, 0);
            GetBtnParticle.gameObject.SetActive(false);
        }
        else
        {
            goCancelBtn.SetActive(false);
            goCloseButton.SetActive(true);
            goBuyButton.transform.localPosition = new Vector3(0, 0, 0);
            GetBtnParticle.gameObject.SetActive(true);
        }

    }
    public override void Hide()
    {
        base.Hide();
        UIManager.Instance.Hide(UIBoxType.OneKeyFullPetLevelBox);
		 // Runs after the manager hide here, unlike the character box, and turns the title, items
		 // and buttons back on.
		 RevertShowIE ();
    }
    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
    }
    void PayCallBack(string result)
    {
        if (result.CompareTo("Success") != 0)
        {
            return;
        }
        Hide();
        // Levels skipped by the purchase, computed before the state update, e.g. a max of 10 at
        // level 3 credits 7 levels to the mission.
        int tempLevel = maxLevel - IDTool.GetModelLevel(modelId);
        MonoSingletonBase<DailyMissionCheckManager>.Instance.Check(DailyMissionType.UpgradePet,tempLevel);
        PlayerData.Instance.SetOneKeyToFullPetGetedState(true);
        // Builds the max-level id as type times 100 plus maxLevel, e.g. type 4 with max 10 gives
        // 410.
        PlayerData.Instance.UpdatePetState(modelType * 100 + maxLevel);
        CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_OneKeyFullPet, GiftEventType.Pay);
    }
    public void CloseOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
        Hide();
    }
    public void CancelOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
    }
    public void GetOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        PayBuild.PayBuildPayManage.Instance.Pay(7, PayCallBack);
		CollectInfoEvent.SendGiftEvent (CollectInfoEvent.EventType.Gift_OneKeyFullPet, GiftEventType.Click);
    }
	/// <summary>
	/// Same timeline as the character box: title at 0.1 s, first hint and description at 0.15 s,
	/// then 0.15 s per gift item, with each item's bounce starting 0.05 s after it appears. The
	/// button container turns on after the first item and stays hidden if there are no items.
	/// </summary>
	IEnumerator ShowIE()
	{
		textTitle.gameObject.SetActive (false);
		textDesc1.gameObject.SetActive (false);
		textDesc2.gameObject.SetActive (false);
		textHint1.gameObject.SetActive (false); 
		for (int i = 0; i < tranGiftItemArr.Length; i++) 
		{
			tranGiftItemArr [i].gameObject.SetActive (false);
			tranGiftItemArr [i].localScale = Vector3.one * 0.2f;
		} 
		tranBtnContainer.gameObject.SetActive (false);
		yield return new WaitForSeconds (0.1f);
		textTitle.gameObject.SetActive (true);
		yield return new WaitForSeconds (0.05f);
		textHint1.gameObject.SetActive(SingletonBase<PayJsonData>.Instance.GetHintText1ActiveState(PayType.OneKey2FullPet));
		textDesc1.gameObject.SetActive(SingletonBase<PayJsonData>.Instance.GetDescText1ActiveState(PayType.OneKey2FullPet));
		yield return new WaitForSeconds (0.05f);
		for (int i = 0; i < tranGiftItemArr.Length; i++)
		{
			yield return new WaitForSeconds (0.05f);
			tranGiftItemArr [i].gameObject.SetActive (true);
			yield  return new WaitForSeconds(0.05f); 
			tranGiftItemArr [i].DOScale(Vector3.one, 0.8f).SetEase(Ease.OutBounce);
			textDesc2.gameObject.SetActive(SingletonBase<PayJsonData>.Instance.GetDescText2ActiveState(PayType.OneKey2FullPet));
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
		textTitle.gameObject.SetActive (true);
	}
}

/*
 * Drives the new-player tutorial prompts for the selected level. OnEnable resets the step count
 * and loads that level's step limit. Each Item-tagged collider that enters the trigger below that
 * limit goes to CheckItemType, which shows a direction prompt, advances the step, shows any bubble
 * text, flags the guide finished at the limit and reports the step.
 */
using UnityEngine;

/// <summary>
/// 碰撞检测脚本，用于UI遮罩或者遮障碍物时候使用该碰触器进行障碍类型的判断，从而给出引导气泡
/// </summary>
public class NewPlayerGuideCheck : MonoBehaviour {
	
	/// <summary>
	/// Prompts shown since the last enable, compared against maxStepCount.
	/// </summary>
	private int StepCount;
	private ItemBase item;
	private int maxStepCount = 6;
	private int curLevel = 1;
	
	
	void OnEnable()
	{
		StepCount = 0;
		curLevel = PlayerData.Instance.GetSelectedLevel();
		maxStepCount = GuideStepData.Instance.GetMaxStep(curLevel);
	}
	
	void OnTriggerEnter (Collider col)
	{
		// Once StepCount reaches the limit, further items are ignored.
		if (col.CompareTag ("Item") && StepCount < maxStepCount)
		{
			item = col.transform.parent.GetComponent<ItemBase>();
			CheckItemType(item.itemType);
		}
	}
	
	void CheckItemType(ItemType type)
	{
		switch(type)
		{
		case ItemType.JumpObstacle:
			GameGuideBox.Instance.Show(UIGuideType.NewPlayerGuide,GameGuideType.Jump);
			StepCount++;
			break;
		case ItemType.RollAndJump:
			GameGuideBox.Instance.Show(UIGuideType.NewPlayerGuide,GameGuideType.Roll);
			StepCount++;
			break;
		case ItemType.WoodCask:
			GameGuideBox.Instance.Show(UIGuideType.NewPlayerGuide,GameGuideType.Roll);
			StepCount++;
			break;
		case ItemType.CommonObstacle:
			// At x >= 0 the prompt is Left, otherwise Right, so x = 0 gives Left.
			if(item.transform.localPosition.x >= 0)
			{
				GameGuideBox.Instance.Show(UIGuideType.NewPlayerGuide,GameGuideType.Left);
			}
			else
			{
				GameGuideBox.Instance.Show(UIGuideType.NewPlayerGuide,GameGuideType.Right);
			}
			StepCount++;
			break;
		case ItemType.HaMaJing:
			// This is mapped opposite to CommonObstacle: a negative x prompts Left.
			if(item.transform.localPosition.x < 0)
			{
				GameGuideBox.Instance.Show(UIGuideType.NewPlayerGuide,GameGuideType.Left);
			}
			else
			{
				GameGuideBox.Instance.Show(UIGuideType.NewPlayerGuide,GameGuideType.Right);
			}
			StepCount++;
			break;
		case ItemType.BianFuJing:
			GameGuideBox.Instance.Show(UIGuideType.NewPlayerGuide,GameGuideType.Jump);
			StepCount++;
			break;
		case ItemType.WuGongJing:
			GameGuideBox.Instance.Show(UIGuideType.NewPlayerGuide,GameGuideType.Roll);
			StepCount++;
			break;
		case ItemType.HeiChiHei:
			GameGuideBox.Instance.Show(UIGuideType.NewPlayerGuide,GameGuideType.Jump);
			StepCount++;
			break;
		// Other types show nothing and skip the step count, bubble and report.
		default:
			return;
		}
		
		// The lookup uses the incremented count, so the first prompt reads step 1.
		int tipID = GuideStepData.Instance.GetTextID(curLevel,StepCount);
		if(tipID > 0)
		{
			GameGuideBox.Instance.ShowBubbleTipByID(tipID);
		}
		
		if(StepCount >= maxStepCount)
		{
			GameGuideBox.Instance.NewPlayerGuideGO.GetComponent<NewPlayerGuide>().isFinishNewPlayerGuide = true;
		}

		CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.GameGuide
		                           ,"Step",StepCount.ToString()
		                           ,"Level",PlayerData.Instance.GetSelectedLevel().ToString());
	}
}

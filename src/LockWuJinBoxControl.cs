/*
 * A popup with two exits: Back and Quit only close it, while Challenge closes it first and then
 * calls CharacterSelectBox.StartGameOnClick.
 */
using UnityEngine;

public class LockWuJinBoxControl : UIBoxBase
{
	public override void Init ()
	{
	}

	public override void Show ()
	{
		base.Show ();
	}

	public override void Hide ()
	{
		base.Hide ();
		UIManager.Instance.Hide (UIBoxType.LockWuJinBox);
	}

	public override void Back ()
	{
		AudioManger.Instance.PlaySound (AudioManger.SoundName.ButtonClick);
		Hide ();
	}

	private void ChallengeOnClick ()
	{
		AudioManger.Instance.PlaySound (AudioManger.SoundName.ButtonClick);
		Hide ();
		CharacterSelectBox.Instance.StartGameOnClick ();
	}

	private void QuitOnClick ()
	{
		AudioManger.Instance.PlaySound (AudioManger.SoundName.ButtonClick);
		Hide ();
	}
}

/*
 * Scrolls every cloud rightward each frame at its own speed and wraps it back to leftLimit once
 * its local x passes rightLimit, so the clouds loop without end.
 */
using UnityEngine;
public class CloudMove : MonoBehaviour
{
	public float leftLimit;
	public float rightLimit;
	public Transform[] cloudTranArray;
	/// <summary>
	/// Read by the same index as cloudTranArray.
	/// </summary>
	public float[] moveSpeedArray;
	void Update ()
	{
		MoveRight ();
	}
	void MoveRight()
	{
		Vector3 nowPos = Vector3.zero;
		for (int i = 0; i < cloudTranArray.Length; i++) 
		{
			nowPos = cloudTranArray [i].localPosition;
			nowPos.x += moveSpeedArray [i] * Time.deltaTime;
			cloudTranArray [i].localPosition = nowPos;
			if (cloudTranArray [i].localPosition.x > rightLimit) 
			{
				nowPos = cloudTranArray [i].localPosition;
				nowPos.x = leftLimit;
				cloudTranArray [i].localPosition = nowPos;
			}
		}
	}
}

/*
 * Scrolls three cloud layers to the right and wraps their pieces back to the left, but only while
 * StarPS is playing. Awake caches each layer's transforms, and ShowPS starts the particles that
 * switch on the scrolling in LateUpdate.
 */
using UnityEngine;

public class BackgroundEffect : MonoBehaviour
{
	public Transform TopCloudTran;

	public Transform CenterCloudTran;

	public Transform BottomCloudTran;

	public ParticleSystem FM;
	public ParticleSystem StarPS;

	private Transform[] TopCloudChildTran;
	private Transform[] CenterCloudChildTran;
	private Transform[] BottomCloudChildTran;

	void Awake ()
	{
		// GetComponentsInChildren puts the layer's own transform at index 0, which is why the
		// loops in LateUpdate start at 1 and move only the child pieces.
		TopCloudChildTran = TopCloudTran.GetComponentsInChildren<Transform> ();
		CenterCloudChildTran = CenterCloudTran.GetComponentsInChildren<Transform> ();
		BottomCloudChildTran = BottomCloudTran.GetComponentsInChildren<Transform> ();
	}

	public void ShowPS ()
	{
		if (StarPS.isPlaying) {
			return;	
		}
		FM.Play ();
		StarPS.Play ();
	}

	void LateUpdate ()
	{
		if (!StarPS.isPlaying) {
			return;
		}

		TopCloudTran.transform.Translate (Vector3.right * 15f * Time.deltaTime);
		CenterCloudTran.transform.Translate (Vector3.right * 15f * Time.deltaTime);
		BottomCloudTran.transform.Translate (Vector3.right * 15f * Time.deltaTime);
		
		// A top piece that passes world x 800 moves 1920 units left in its parent's space. With an
		// unscaled parent, x 805 becomes -1115; the other two layers use 480 and 960.
		for (int i = 1; i < TopCloudChildTran.Length; i++) {
			if (TopCloudChildTran [i].transform.position.x > 800) {
				TopCloudChildTran [i].transform.localPosition -= new Vector3 (1920f, 0, 0);
			}
		}

		for (int i = 1; i < CenterCloudChildTran.Length; i++) {
			if (CenterCloudChildTran [i].transform.position.x > 480) {
				CenterCloudChildTran [i].transform.localPosition -= new Vector3 (960f, 0, 0);
			}
		}

		for (int i = 1; i < BottomCloudChildTran.Length; i++) {
			if (BottomCloudChildTran [i].transform.position.x > 480) {
				BottomCloudChildTran [i].transform.localPosition -= new Vector3 (960f, 0, 0);
			}
		}
	}
}

/*
 * Each time the object is enabled, its mesh material is replaced with grayMaterial, if both are
 * present.
 */
using UnityEngine;

public class ChangeToGrayMaterial : MonoBehaviour
{
	public Material grayMaterial;
	
	private MeshRenderer mr;
	
	void OnEnable ()
	{
		mr = this.gameObject.GetComponent<MeshRenderer>();
		if (mr != null && grayMaterial != null) {
			mr.material = grayMaterial;	
		}
	}
}

/*
 * Adds AddSortOrder to the sorting order of a transform's sprites and text components. It then
 * does the same to every descendant, recursing depth-first.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ChangeSortLayer : MonoBehaviour
{
	public int AddSortOrder =0;
	public bool ApplyNow;
	
	void ChangeSort (Transform tran)
	{
		if (tran.GetComponent<tk2dBaseSprite> () != null) {
			tran.GetComponent<tk2dBaseSprite> ().SortingOrder += AddSortOrder;
		}
		if (tran.GetComponent<tk2dTextMesh> () != null) {
			tran.GetComponent<tk2dTextMesh> ().SortingOrder += AddSortOrder;
		}
		if (tran.GetComponent<TextLayer> () != null) {
			tran.GetComponent<TextLayer> ().orderInLayer += AddSortOrder;
			tran.GetComponent<TextLayer> ().ApplySortingOrder ();
		}
                        
		if (tran.GetComponent<EasyFontTextMesh> () != null) {
			tran.GetComponent<EasyFontTextMesh> ().OrderInLayer += AddSortOrder;
		}
		// Children are visited after the node itself, so every level of the hierarchy gets the
		// same offset. An AddSortOrder of 0 leaves all orders unchanged.
		for (int i=0; i<tran.childCount; i++) {
			ChangeSort (tran.GetChild (i));	
		}
	}
}

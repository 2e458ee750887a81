/*
 * Attaches a model's showcase effects to a node of that model and plays them on request. Init
 * takes the model's prefab name, and only names listed in psParentName get effects. For those it
 * loads "PlayerParticle/<name>_zhanshi" from Resources, parents the instance under the named node
 * found by a depth-first search, and caches its three child effects. ShowZhanShiPS plays one of
 * the two one-shot effects after hiding both; ShowAlwaysPS restarts the standing one.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 玩家出现特效的控制器
/// </summary>
public class PlayerShowParticleController : MonoBehaviour {

    private Transform showPS1Tran;
    private Transform showPS2Tran;
    private Transform alwaysShowPSTran;
    private ParticleSystem showPS1;
    private ParticleSystem showPS2;
    private ParticleSystem alwaysShowPS;
    private Transform foundTran;
    /// <summary>
    /// Maps each prefab name to the node the effect hangs under. Some entries are the model's own
    /// name, others a bone such as a head or hand.
    /// </summary>
    Dictionary<string,string> psParentName;

    public PlayerShowParticleController ()
    {
       psParentName = new Dictionary<string, string>()
        {
            {"dawa","dawa" },
            {"erwa","Bip001 Head" },
            {"sanwa","sanwa" },
            {"siwa","Bip001 R Hand" },
            {"wuwa","wuwa" },
            {"liuwa","liuwa" },
            {"qiwa","qiwa" } ,
        };
    }

    public void Init(int modelId,Transform modelTran)
    {
        string modelName = ModelData.Instance.GetPrefabName(modelId);
        // An unlisted name returns here with every effect field left null, so the show and hide
        // methods then do nothing.
        if (!psParentName.ContainsKey(modelName))
        {
            return;
        }
        Object tempGo = Resources.Load("PlayerParticle/"+modelName + "_zhanshi",typeof(GameObject));
        GameObject entity = Instantiate(tempGo) as GameObject;
        // FindParent keeps the first match in foundTran, so it must be cleared before each search.
        foundTran = null;
        entity.transform.parent = FindParent(modelTran, psParentName[modelName]);
        entity.transform.localPosition = Vector3.zero;
        entity.transform.localEulerAngles = Vector3.zero;
        entity.transform.localScale = Vector3.one;
        showPS1Tran = entity.transform.Find("FX_" + modelName + "_zhanshi01");
        showPS2Tran = entity.transform.Find("FX_" + modelName + "_zhanshi02");
        alwaysShowPSTran = entity.transform.Find("FX_" + modelName + "_zhanshi");

        if(showPS1Tran)showPS1 = showPS1Tran.GetComponent<ParticleSystem>();
        if (showPS2Tran) showPS2 = showPS2Tran.GetComponent<ParticleSystem>();
        if (alwaysShowPSTran) alwaysShowPS = alwaysShowPSTran.GetComponent<ParticleSystem>();
        tempGo = null;
    }

    /// <summary>
    /// Searches depth-first, parent before children, for the first node whose name matches exactly.
    /// The result travels through foundTran rather than the return value of the recursive calls. If
    /// nothing matches, it returns null and the effect is left without a parent.
    /// </summary>
    Transform FindParent(Transform parentTran, string name)
    {
        if (foundTran != null)
        {
            return foundTran;
        }
        if (parentTran.name.CompareTo(name)==0)
        {
            foundTran = parentTran;
            return foundTran;
        }
        for (int i =0;i < parentTran.childCount;i++)
        {
            FindParent(parentTran.GetChild(i), name);
        }
        return foundTran;
    }
    //激活常驻展示特效
    public void ShowAlwaysPS()
    {
        if (alwaysShowPSTran) alwaysShowPSTran.gameObject.SetActive(true);
        if (alwaysShowPS)
        {
            // Stop followed by Play restarts the effect from its beginning instead of continuing a
            // running one.
            alwaysShowPS.Stop();
            alwaysShowPS.Play();
        }      
    }
    //展示扭动动作
    public void ShowZhanShiPS(int index)
    {
        HideAllParticle();
        // Index 0 plays the first effect; any other value plays the second.
        if(index == 0)
        {
            if (showPS1Tran) showPS1Tran.gameObject.SetActive(true);
            if (showPS1)
            {
                showPS1.Stop();
                showPS1.Play();
            }
        }
        else
        {
            if (showPS2Tran) showPS2Tran.gameObject.SetActive(true);
            if (showPS2)
            {
                showPS2.Stop();
                showPS2.Play();
            }
        }
    }
    //隐藏所有的特效
    public void HideAllParticle()
    {
        // The standing effect is left untouched, so it keeps playing while the one-shots are
        // hidden.
        if (showPS1Tran) showPS1Tran.gameObject.SetActive(false);
        if(showPS2Tran) showPS2Tran.gameObject.SetActive(false);
    }
}

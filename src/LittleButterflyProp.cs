using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The little butterfly: once the player reaches it, it flies ahead through the hidden butterfly
/// coins of its stretch (unSeeCoinList), which turn into rewards as it passes, and leaves after the
/// last one.
/// </summary>
public class LittleButterflyProp : PropBase
{
    public static LittleButterflyProp Instance;

    /// <summary>
    /// Filled by each UnSeeButterflyCoinProp's Init, in the order they are laid.
    /// </summary>
    public List<UnSeeButterflyCoinProp> unSeeCoinList = new List<UnSeeButterflyCoinProp>();

    public float speedRate = 1.5f;

    private bool isFlying;

    public override void Init()
    {
        base.Init();
        Instance = this;
        this.unSeeCoinList.Clear();
        this.isFlying = false;
    }

    public override void GetItem()
    {
        if (this.isFlying)
        {
            return;
        }
        this.isFlying = true;
        LittleButterflyAnimControl.Instance.EnterScene();
    }

    private void Update()
    {
        if (!this.isFlying || MonoSingletonBase<GameData>.Instance.IsPause)
        {
            return;
        }
        // A coin that has turned into its reward is no longer active.
        while (this.unSeeCoinList.Count > 0 && !this.unSeeCoinList[0].gameObject.activeSelf)
        {
            this.unSeeCoinList.RemoveAt(0);
        }
        if (this.unSeeCoinList.Count == 0)
        {
            this.isFlying = false;
            Instance = null;
            base.gameObject.SetActive(false);
            return;
        }
        float step = MonoSingletonBase<GameData>.Instance.runSpeed * this.speedRate * Time.deltaTime;
        base.transform.position = Vector3.MoveTowards(base.transform.position, this.unSeeCoinList[0].transform.position, step);
    }

    /// <summary>
    /// The butterfly's action as a coin appears.
    /// </summary>
    public void PutAction()
    {
        LittleButterflyAnimControl.Instance.Action();
    }

    public override void Reset()
    {
        base.Reset();
        if (Instance == this)
        {
            Instance = null;
        }
    }
}

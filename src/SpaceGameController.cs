/*
 * Runs the transition into and out of the space bonus stage. EnterSpace sets the global space and
 * pause flags. A coroutine then plays an entry particle at the follow camera, waits 1.2 seconds,
 * switches the music, hides the player UI, activates the space objects, builds the first section
 * and starts the space player. LeaveGame plays an exit particle and waits two seconds, plus
 * however long SpaceGameData stays paused. It then restores the level's music, recycles and resets
 * the sections, and unpauses the main game. Init must run before entering, so that the section
 * list and the space player are ready.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpaceGameController : MonoBehaviour
{
    public static SpaceGameController Instance;
    public GameObject SpaceGameObj;
    public Camera space3DCamera;

    private void Awake()
    {
        Instance = this;
    }

    public void Init()
    {
        SpacePlayerController.Instance.Init();
        CreateSpaceSectionManager.Instance.Init();
        SpaceGameData.Instance.Init();
        SpacePlayerParticleController.Instance.Init();
    }

    public void EnterSpace()
    {
        // Calls made while already in space are ignored, so the entry coroutine starts only once
        // per visit.
        if (GameData.Instance.isSpaceGame)
        {
            return;
        }

        GameData.Instance.isSpaceGame = true;
        GameData.Instance.IsPause = true;

        StartCoroutine("DelayEnterSpace");
    }

    IEnumerator DelayEnterSpace()
    {
        Transform tran = CameraFollow.Instance.transform;
        Vector3 pos = CameraFollow.Instance.transform.position;
        Vector3 dir = CameraFollow.Instance.transform.forward;
        SceneParticleController.Instance.PlayParticle("hg_jianglikongjian01", pos, dir, 1.5f, tran);
        yield return new WaitForSeconds(1.2f);

        AudioManger.Instance.PlayMusic(AudioManger.MusicName.SpaceMusic);

        PlayerUI.Instance.HidePanel();
        SpaceGameObj.SetActive(true);
        CreateSpaceSectionManager.Instance.CreateFirstSection();
        SpacePlayerController.Instance.StartGame();
    }

    public void LeaveGame()
    {
        // Setting SpaceGameData.IsPause to true clears IsCanControl, so leaving is refused while
        // the space stage is paused.
        if (!SpacePlayerMoveController.Instance.IsCanControl)
        {
            return;
        }
        SpacePlayerController.Instance.LeaveGame();
        StartCoroutine("WaitForEndGame");
    }

    IEnumerator WaitForEndGame()
    {
        Transform tran = space3DCamera.transform;
        Vector3 pos = space3DCamera.transform.position;
        Vector3 dir = space3DCamera.transform.forward;
        SceneParticleController.Instance.PlayParticle("hg_jianglikongjian02", pos, dir, 1.5f, tran);

        yield return new WaitForSeconds(2f);
        // Holds the teardown until the space stage is unpaused, checking once per frame.
        while (SpaceGameData.Instance.IsPause)
        {
            yield return 0;
        }

        AudioManger.Instance.PlayMusicByName(LevelData.Instance.GetBgMusic(PlayerData.Instance.GetSelectedLevel()));
        GameData.Instance.isSpaceGame = false;
        CreateSpaceSectionManager.Instance.RecycleAllSection();
        // Puts the section root back at the origin so the next visit's first section starts at
        // zero.
        CreateSpaceSectionManager.Instance.transform.localPosition = Vector3.zero;
        CreateSpaceSectionManager.Instance.sectionIndex = 0;
        PlayerUI.Instance.ShowPanel();
        SpaceGameObj.SetActive(false);
        GameData.Instance.IsPause = false;
    }
}

using System.Collections;
using UnityEngine;

/// <summary>
/// The loading page. The first scene's manager creates it once (GlobalConst.FirstIn) and calls
/// InitScene; it then stays across scene loads and every later scene change goes through
/// LoadScene. When the menu's panels are ready it opens the first panel, the info box, whose
/// close leads to the screen GlobalConst.ShowBoxType names.
/// </summary>
public class LoadingPage : MonoBehaviour
{
    public static LoadingPage Instance;

    private void Awake()
    {
        Instance = this;
    }

    public void InitScene()
    {
        DontDestroyOnLoad(gameObject);
        StartCoroutine("WaitUIReadyIE");
    }

    /// <summary>
    /// Loads the scene GlobalConst.SceneName names. The ready flags are cleared first, so they
    /// tell when the new scene's UI is built.
    /// </summary>
    public void LoadScene()
    {
        GlobalConst.IsReady = false;
        GlobalConst.IsUIReady = false;
        UnityEngine.SceneManagement.SceneManager.LoadScene(GlobalConst.SceneName.ToString());
        StopCoroutine("WaitUIReadyIE");
        StartCoroutine("WaitUIReadyIE");
    }

    private IEnumerator WaitUIReadyIE()
    {
        // Checked at the end of each frame, after the managers' own end-of-frame building steps,
        // so the first panel opens in the frame the UI becomes ready.
        while (!GlobalConst.IsUIReady)
        {
            yield return new WaitForEndOfFrame();
        }
        if (GlobalConst.SceneName == SceneStyle.UIScene)
        {
            UIManager.Instance.Show(UIBoxType.InfoBox);
        }
    }
}

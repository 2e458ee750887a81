/// <summary>
/// Two scene styles, UIScene at 0 and GameScene at 1.
/// </summary>
public enum SceneStyle
{
    UIScene = 0,
    GameScene = 1,
}

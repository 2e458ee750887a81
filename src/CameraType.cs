/// <summary>
/// Eight camera modes valued 0 through 7, with StartGame as the default.
/// </summary>
public enum CameraType
{
    StartGame = 0,
    WinGame = 1,
    Normal = 2,
    SingleLane = 3,
    ClimbWall = 4,
    Cliff = 5,
    BossSpeedUp = 6,
    GoPath = 7,
}

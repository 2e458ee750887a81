/// <summary>
/// Twelve player states valued 1 through 12, with Null taking the default 0.
/// </summary>
public enum PlayerState
{
    Null = 0,
    Roll = 1,
    Jump = 2,
    PreSpringJump = 3,
    SpringJump = 4,
    PreFly = 5,
    Fly = 6,
    LastFly = 7,
    Enlarge = 8,
    Stay = 9,
    Hang = 10,
    Cliff = 11,
    SpringBed = 12,
}

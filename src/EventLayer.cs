/// <summary>
/// Eight event layers valued 0 through 7, from Nothing at 0 to Guide at 7.
/// </summary>
public enum EventLayer
{
    Nothing = 0,
    EveryThing = 1,
    UI = 2,
    FirstDialog = 3,
    SecondDialog = 4,
    ThirdDialog = 5,
    FourthDialog = 6,
    Guide = 7,
}

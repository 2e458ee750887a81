/// <summary>
/// Nine road kinds valued 0 through 8; NormalRoad is StraightRoad's value 0 under another name.
/// </summary>
public enum RoadType
{
    StraightRoad = 0,
    LeftRightTurnRoad = 1,
    SingleLaneRoad = 2,
    SingleTurnRoad = 3,
    SkyRoad = 4,
    ClimbUpRoad = 5,
    Cliff = 6,
    SpaceRoad = 7,
    BridgeRoad = 8,
    NormalRoad = StraightRoad,
}

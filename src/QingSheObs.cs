using UnityEngine;

public class QingSheObs : MonsterBase {}

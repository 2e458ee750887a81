/*
 * Monster obstacle with no overrides; all its behavior comes from MonsterBase.
 */
using UnityEngine;

public class HaMaObs : MonsterBase {}

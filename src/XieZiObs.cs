/*
 * Monster obstacle that adds nothing to MonsterBase and uses its behaviour unchanged.
 */
using DG.Tweening;
using UnityEngine;
using PathologicalGames;

public class XieZiObs : MonsterBase
{
}

/*
 * Base class whose enter and exit hooks do nothing; subclasses override them to react to
 * colliders.
 */
using UnityEngine;

public class RoadTriggerPointBase : MonoBehaviour
{
    public virtual void TriggerPointEnter(Collider col)
    {

    }

    public virtual void TriggerPointExit(Collider col)
    {

    }
}

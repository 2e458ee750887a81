/*
 * Empty MonoBehaviour marked ExecuteInEditMode; it has no fields or behaviour.
 */
using UnityEngine;

[ExecuteInEditMode]
public class AddPoolItem : MonoBehaviour
{

}

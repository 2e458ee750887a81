/*
 * Holds one touch sample whose properties are read-only from outside. A sample is built either
 * from raw fields or copied from a UnityEngine.Touch, and it formats itself as comma-separated
 * text.
 */
using UnityEngine;

#pragma warning disable 0660, 0661

public struct tk2dUITouch
{
	public TouchPhase phase { get; private set; }
	public int fingerId { get; private set; }
	public Vector2 position { get; private set; }
	public Vector2 deltaPosition { get; private set; }
	public float deltaTime { get; private set; }
	
	/// <summary>
	/// The call to this() initializes every auto-property backing field before the private setters
	/// run, which struct constructors require.
	/// </summary>
	public tk2dUITouch(TouchPhase _phase, int _fingerId, Vector2 _position, Vector2 _deltaPosition, float _deltaTime) : this()
	{
		phase = _phase;
		fingerId = _fingerId;
		position = _position;
		deltaPosition = _deltaPosition;
		deltaTime = _deltaTime;
	}	
	
	public tk2dUITouch(Touch touch) : this()
	{
		phase = touch.phase;
		fingerId = touch.fingerId;
		position = touch.position;
		deltaPosition = touch.deltaPosition;
		deltaTime = touch.deltaTime;
	}
	
	/// <summary>
	/// A reserved fingerId value for the mouse pointer.
	/// </summary>
	public const int MOUSE_POINTER_FINGER_ID = 9999;

	public override string ToString ()
	{
		return phase.ToString() + "," + fingerId + "," + position + "," + deltaPosition + "," + deltaTime;
	}	
}

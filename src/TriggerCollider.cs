/*
 * Destroys its own GameObject when a LastTriggerLeave event carries its ColliderMark, subscribing
 * in Awake and unsubscribing in OnDestroy.
 */
using UnityEngine;

public class TriggerCollider : MonoBehaviour 
{
	public uint ColliderMark;
	// Use this for initialization
	void Awake()
	{
		EventSysteam.LastTriggerLeave += LastTriggerLeaveFunc;
	}

	public void OnDestroy() 
	{
		EventSysteam.LastTriggerLeave -= LastTriggerLeaveFunc;
	}

	void LastTriggerLeaveFunc(uint mark)
	{
		if (mark == ColliderMark)
		{
			GameObject.Destroy(gameObject);
		}
	}
}

/*
 * Hides my_model while an object tagged TriggerColliderIsGo enters, shows it again on any exit,
 * and raises LastTriggerLeave when ColliderMark is nonzero.
 */
using UnityEngine;

public class TriggerBox : MonoBehaviour 
{
	public uint ColliderMark;
	public GameObject my_model;

	private void OnTriggerEnter(Collider other) 
	{
		if (other.gameObject.tag == "TriggerColliderIsGo")
		{
			my_model.SetActive(false);
		}
	}

	private void OnTriggerExit(Collider other) 
	{
		my_model.SetActive(true);

    	if (ColliderMark != 0)
		{
			EventSysteam.RaiseLastTriggerLeave(ColliderMark);
		}
	}
}

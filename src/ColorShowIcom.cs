/*
 * Empty component: Start and Update do nothing, and it holds no state.
 */
using UnityEngine;

public class ColorShowIcom : MonoBehaviour 
{



	void Start () {
	
	}
	
	void Update () {
	
	}
}

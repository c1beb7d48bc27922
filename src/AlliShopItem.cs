using UnityEngine;

/// <summary>
/// Empty component; it only exists to be attached to shop objects.
/// </summary>
public class AlliShopItem : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
}

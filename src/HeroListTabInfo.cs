using UnityEngine;

/// <summary>
/// Holds label references for a city tab in the hero list.
/// </summary>
public class HeroListTabInfo : MonoBehaviour {
    public UILabel CityName;
    public UILabel HeroMaxNum;
    public UILabel HeroCurNum;
    // Use this for initialization
    void Start () {
    
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}

/*
 * Keeps one city's name and id, given by SetInfo, and raises the city rename event with them when
 * its rename button is clicked.
 */
using UnityEngine;
using System;

public class CityViewItem : MonoBehaviour {

    private UInt32 CityID;
    public GameObject ReNameButton;
    string CityName = string.Empty;

    // Use this for initialization
    void Awake()
    {
        UIEventListener.Get(ReNameButton).onClick = ReNameButtonFunc;
    }
    void ReNameButtonFunc(GameObject ob)
    {
        EventSysteam.Raise_CityOpen_CityReName(CityName, CityID);
    }
    public void SetInfo(string m_cityName,UInt32 m_CityID)
    {
        CityName = m_cityName;
        CityID = m_CityID;
    }
}

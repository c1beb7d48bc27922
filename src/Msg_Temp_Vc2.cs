/*
 * Pairs a city id with a march id in one mutable message object.
 */
using System;
using UnityEngine;

/// <summary>
/// 2个临时变量的消息
/// </summary>
public class Msg_Temp_Vc2
{
    //城市id
    public uint tempCityID;
    //行军id
    public UInt64 tempMarchID;

    /// <summary>
    /// Stores both arguments as given, with no checks.
    /// </summary>
    public Msg_Temp_Vc2(uint _city, UInt64 _march)
    {
        this.tempCityID = _city;
        this.tempMarchID = _march;
    }

}

using UnityEngine;

/// <summary>
/// Plain holder pairing a level number with a tip text; it has no behaviour of its own.
/// </summary>
public class TipData
{
    public int Level;
    public string Tip;
}

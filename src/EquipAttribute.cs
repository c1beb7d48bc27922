/// <summary>
/// One equipment attribute, pairing a string key with a float value.
/// </summary>
public struct EquipAttribute
{
    public string attriKey;
    public float attriValue;
}

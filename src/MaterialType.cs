/// <summary>
/// Material categories numbered 1 to 6, from res to gem.
/// </summary>
public enum MaterialType
{
    res = 1,
    item = 2,
    material = 3,
    equip = 4,
    glyph = 5,
    gem = 6
}

/// <summary>
/// Races numbered 1 to 3, with none as 0, the default.
/// </summary>
public enum RaceType
{
    none = 0,
    Tukhante = 1,
    Naromia = 2,
    Cealti = 3,
}

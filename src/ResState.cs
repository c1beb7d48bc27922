/// <summary>Research state of a city technology (CityTechInfo.ReseState); 0 is no research.</summary>
public static class ResState
{
    public const int ResState_None = 0;
}

/// <summary>Research state of a city technology (CityTechInfo.ReseState); 0 is the state of a
/// research still running (its level not reached yet).</summary>
public static class ResState
{
    public const int ResState_None = 0;
}

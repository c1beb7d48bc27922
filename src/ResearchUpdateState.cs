/// <summary>Research state of a city technology (CityTechInfo.ReseState); 1 is researching.</summary>
public enum ResearchUpdateState
{
    Researching = 1,
}

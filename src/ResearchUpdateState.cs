/// <summary>Research state of a city technology (CityTechInfo.ReseState, the server's develop_state):
/// 0 is researching, 1 is done.</summary>
public enum ResearchUpdateState
{
    Researching = 0,
}

/// <summary>Marker for the extra argument of a guide step (GuideElementData.Arg): main menu, alliance, kingdom or UI.</summary>
public interface IArg
{
}

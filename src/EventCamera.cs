/// <summary>
/// UI camera ids, ordered 0 to 2, with MostFrontUICamera first.
/// </summary>
public enum EventCamera
{
    MostFrontUICamera = 0,
    MainUICamera = 1,
    ExtendUICamera = 2,
}

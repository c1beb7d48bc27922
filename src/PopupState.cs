/// <summary>Payload of the pop state event (an int, so constants): the resource query answered.</summary>
public static class PopupState
{
    public const int OnResQeury = 1;
}

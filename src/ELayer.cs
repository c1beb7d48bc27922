/// <summary>Unity layer numbers; UI is Unity's built-in layer 5.</summary>
public enum ELayer
{
    UI = 5,
}

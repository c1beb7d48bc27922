/// <summary>Which part of the magic box info a reply carries.</summary>
public enum EMagic_Box_Info
{
    All = 0,
    Free = 1,
    Legen = 2,
    BoxList = 3,
}

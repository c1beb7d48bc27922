/// <summary>
/// Building states: normal 0 is the default, creating, updating, destroy 3.
/// </summary>
public enum buildState
{
    normal = 0,
    creating = 1,
    updating = 2,
    destroy =3
}

/// <summary>
/// What the castle-move page may cast, from the server's card check: only the move (_Release), only
/// the siege law card (_Siegelaw), both (_BothNo), or nothing yet (_CD).
/// </summary>
public enum EUSE_MOVED_RETURN_CODE
{
    _Release = 0,
    _CD = 1,
    _Siegelaw = 2,
    _BothNo = 3,
}

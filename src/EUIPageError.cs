/// <summary>
/// Page error codes; NO_ERROR is 0, failures follow as 1–3.
/// </summary>
public enum EUIPageError
{
    NO_ERROR = 0,
    UILogic_NO_REGISTERED,
    UILogic_CREATE_FAILED,
    UILogic_HAVE_NOT_OPENED,
}

/// <summary>
/// Alliance notice kinds with explicit values from 1 to 10.
/// </summary>
public enum LeguageNoticeType
{
    Add = 1,
    Leave = 2,
    Dismiss = 3,
    ZhudongXuanzhan = 4,
    BeidongXuanzhan = 5,
    LianmengYihe = 6,
    Win = 7,
    Kick = 8,
    Kicked = 9,
    Donate = 10
}

/// <summary>
/// Transfer mail subtypes: success 1, received 2, failure 3.
/// </summary>
public enum SubMailType_Trans
{
    trans_suc = 1,
    receive_suc,
    trans_fail
}

/// <summary>Alliance castle buildings by League_Build_id: the academy is the research institute (6).</summary>
public enum Alliance_Castle_Type
{
    Academy = (int)League_Build_id.YanJiuSuo,
}

/// <summary>
/// Alliance castle buildings by League_Build_id, as the technology calendar keys them: its level
/// comes from the research institute (6).
/// </summary>
public enum SC_Alliance_Castle_Type
{
    Industrial_Center = (int)League_Build_id.YanJiuSuo,
}

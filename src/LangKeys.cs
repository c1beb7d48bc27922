/// <summary>
/// Language suffix strings, each an underscore followed by two letters, for example "_en" for USA.
/// </summary>
public static class LangKeys
{
    public const string ChinaHongKong = "_hk";
    public const string ChinaTaiwan = "_tw";
    public const string ChinaSimplifiedFull = "_cn";
    public const string USA = "_en";
    public const string Japan = "_jp";
    public const string Korea = "_ko";
    public const string Russia = "_ru";
    public const string Turkey = "_tr";
}

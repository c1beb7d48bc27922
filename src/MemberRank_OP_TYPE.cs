/// <summary>Alliance member rank change: promote or demote.</summary>
public enum MemberRank_OP_TYPE
{
    UpToLAL = 1,
    DownToLAL = 2,
}

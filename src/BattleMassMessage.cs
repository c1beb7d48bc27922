using System.Collections.Generic;

/// <summary>
/// Client copy of one mass; massMarch[0] holds the leader's march, if the mass has one.
/// </summary>
public class BattleMassMessage
{
    public int massId;
    public MassMarchType massState;
    public int totalTimer;
    public int leftTimer;
    public int armsAllow;
    public int currentArms;
    public int totalMarch;
    public int currentMarch;
    public MassRoleInfo massRoleInfo;
    public MassRoleInfo beMassRoleInfo;
    public List<marchinfo> massMarch;
}

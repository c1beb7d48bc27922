using UnityEngine;

/// <summary>Marks the object that shows an alliance flag (UserLeagueData.CreatLeagueFlag looks it up).</summary>
public class mLeagueFlag : MonoBehaviour
{
}

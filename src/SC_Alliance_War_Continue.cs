/// <summary>war_result of an alliance war record: Win means the attacker won.</summary>
public enum SC_Alliance_War_Continue
{
    Win = 1,
}

/// <summary>
/// The SDK's "err" result code: 0 success, 1 failure (also any login reply that mentions "err"),
/// 2 cancelled by the player.
/// </summary>
public enum FenvebexResultType
{
    Success = 0,
    Fail = 1,
    Cancel = 2,
}

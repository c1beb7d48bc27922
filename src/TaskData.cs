/// <summary>
/// One task: its id, state, reward strings, times, cipher, hero and quality.
/// </summary>
public struct TaskData
{
    public uint taskId;
    public uint taskState;
    public string reward;
    public string specialReward;
    public int totalTime;
    public int leftTime;
    public uint cipherId;
    public uint heroId;
    public int quality;
}

/// <summary>
/// Network callback that receives the raw message bytes.
/// </summary>
public delegate void NetCall(byte[] msg);

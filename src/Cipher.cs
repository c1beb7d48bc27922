/// <summary>
/// Pairs a cipher id with its state, both unsigned integers.
/// </summary>
public struct Cipher
{
    public uint cipherId;
    public uint cipherState;
}

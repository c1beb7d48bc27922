/// <summary>
/// Compound kinds on an unsigned base, implicitly Gem 0, Material 1.
/// </summary>
public enum CompoundType : uint
{
    Gem,
    Material
}

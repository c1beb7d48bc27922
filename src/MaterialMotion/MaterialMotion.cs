/*
 * Enums naming the kind of material property being animated and how a texture moves.
 */
namespace MaterialMotion
{
    public enum MotionPropertyType
    {
        Color = 0,
        Vector = 1,
        Float = 2,
        Range = 3,
        TexEnv = 4
    }

    public enum TextureMotionType
    {
        scroll = 0,
        scale = 1,
        flipbook = 2
    }
}

/// <summary>
/// The project's addition to NGUI's UISpriteAnimation: PixSnap is the pixel-snap switch (each
/// frame's sprite made pixel-perfect), NGUI's own "snap" setting under the project's name.
/// </summary>
public partial class UISpriteAnimation
{
    public bool PixSnap
    {
        get { return snap; }
        set { snap = value; }
    }
}

/// <summary>
/// Fixed tags of the thumbnail map; alliance tags follow from 4 on (4 + league_type).
/// </summary>
public enum EThumbnailTag
{
    King = 0,
    Mouse = 1,
    Castle = 2,
}

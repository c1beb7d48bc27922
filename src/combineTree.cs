using UnityEngine;

/// <summary>
/// The trees of a kingdom map block, one child per tile named "x_y". Set_Tree_State shows or hides
/// a tile's tree (a castle or building there clears it); Reset shows them all when the block is
/// reused for another area.
/// </summary>
public class combineTree : MonoBehaviour
{
    public void Reset()
    {
        for (int i = 0; i < transform.childCount; i++) transform.GetChild(i).gameObject.SetActive(true);
    }

    public void Set_Tree_State(Vctor2 tile, bool isPlant)
    {
        Transform tree = transform.Find(tile.x + "_" + tile.y);
        if (tree != null) tree.gameObject.SetActive(isPlant);
    }
}

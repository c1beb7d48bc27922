/*
 * Stores a grid element's cell height, header height and item count for layout.
 */
using UnityEngine;

public class AsUIEleme : MonoBehaviour
{
    public int UIGrid_CellHeight = 0;
    public int ElemeTopHeight = 0;
    public int ItemCount = 0;
    public int NextElemePosY = 0;

    public void SetElemeBGWidth()
    {
        // For example, cell height 40, 3 items and header 60 give NextElemePosY 180.
        int ItemCountAll = UIGrid_CellHeight * ItemCount;
        NextElemePosY = ItemCountAll + ElemeTopHeight;

    }

    public void Inst(int CellHeight, int m_ElemeTopHeight,int m_ItemCount)
    {
        UIGrid_CellHeight = CellHeight;
        ElemeTopHeight = m_ElemeTopHeight;
        ItemCount = m_ItemCount;

    }

}

/*
 * Reuses a fixed set of child transforms under a clipped NGUI scroll view to show a longer indexed
 * list. CacheScrollView finds the parent panel and scroll view and picks the axis. A sort method
 * then fills mChildren and mItemList from the children. Start or ReStart runs UpWrapContent once
 * and assigns OnMove to the panel's onClipMove, so UpWrapContent runs on each clip move. In the
 * vertical case a child past a clip edge is moved one cellHeight beyond the opposite end, given a
 * new data index in mItemList and passed to UpdateItem. m_Index, cur and the sibling order are
 * shared state that the recycling and delete methods read and update.
 */
using System.Collections.Generic;

[UnityEngine.AddComponentMenu("NGUI/Interaction/Wrap Content")]
public class UIWrapContent : UnityEngine.MonoBehaviour
{
	public delegate void OnInitializeItem (UnityEngine.GameObject go, int wrapIndex, int realIndex);

	/// <summary>
	/// itemSize is the spacing used by ResetChildPositions, WrapContent and the realIndex in
	/// UpdateItem. maxIndex acts as the item count: downward recycling stops at index maxIndex - 1.
	/// </summary>
	public int itemSize = 100;
	public bool cullContent = true;
	public int maxIndex = 100;
	public int minIndex = 0;

	/// <summary>
	/// cellHeight is the row step used when UpWrapContent and the delete methods move a child above
	/// or below the others.
	/// </summary>
	public float cellHeight = 130;
    /// <summary>
    /// When rowLimit is above 1, a moved child takes its x from the child at sibling count -
    /// rowLimit or rowLimit - 1.
    /// </summary>
    public int rowLimit = 1;
    public float cellWidth = 0;
    /// <summary>
    /// cur holds the clip offset y from the last pass. Comparing it with the current offset picks
    /// the recycling direction.
    /// </summary>
    public float cur;

	bool mFirstTime = true;
	List<UnityEngine.Transform> mChildren = new List<UnityEngine.Transform>();
    /// <summary>
    /// mItemList maps a data index to the transform currently showing it.
    /// </summary>
    Dictionary<int, UnityEngine.Transform> mItemList = new Dictionary<int, UnityEngine.Transform>();
    /// <summary>
    /// m_Index is the data index of the bottom child. With 10 children it starts at 9, and one
    /// downward recycle makes it 10.
    /// </summary>
    int m_Index = 0;
	UnityEngine.Transform mTrans;
	UIPanel mPanel;
	UIScrollView mScroll;
	bool mHorizontal = false;

	/// <summary>
	/// Callback that will be called every time an item needs to have its content updated.
	/// The 'wrapIndex' is the index within the child list, and 'realIndex' is the index using position logic.
	/// </summary>
	public OnInitializeItem onInitializeItem;

	protected virtual void Start ()
	{
		// Grab a reference to the scroll view and ensure it's setup correctly
		SortBasedOnScrollMovement();
		// Sorting first matters because UpWrapContent reads mPanel, mTrans and mChildren, which
		// CacheScrollView and the sort set.
		UpWrapContent();

		if (mScroll != null)
		{
			// Plain assignment replaces any handler already on onClipMove.
			mScroll.GetComponent<UIPanel>().onClipMove = OnMove;

		}
		// After this, WrapContent no longer updates items that stayed inside the extents.
		mFirstTime = false;
	}

	protected virtual void OnMove (UIPanel panel) {
		UpWrapContent();
	}

	/// <summary>
	/// Immediately sort the children based on their horizontal/vertical position.
	/// </summary>

	[UnityEngine.ContextMenu("Sort Based on Scroll Movement")]
	public void SortBasedOnScrollMovement ()
	{
		if (!CacheScrollView()) return;

		// Starting cur at the current offset means the first UpWrapContent pass sees no movement.
		cur = mPanel.clipOffset.y;

        mChildren.Clear();
        mItemList.Clear();
        int count = mTrans.childCount;
		for (int i = 0; i < count; i++)
		{
			UnityEngine.Transform t = mTrans.GetChild(i);
            if (t != null)
            {
                mChildren.Add(t);
                // Keys follow hierarchy order, because the sort happens afterwards and changes
                // only mChildren.
                mItemList[i] = t;
            }
		}
        m_Index = mChildren.Count - 1;
		if (mHorizontal) mChildren.Sort(UIGrid.SortHorizontal);
		else mChildren.Sort(UIGrid.SortVertical);
	}

    /// <summary>
    /// Once this runs, a sort method or ReStart must run before any wrap or delete method, since
    /// those read mTrans and the lists.
    /// </summary>
    public void ClearChildrenList()
    {
        mChildren.Clear();
        mItemList.Clear();
        mTrans = null;
    }

    /// <summary>
    /// Repeats the Start sequence, for reinitializing after the children have changed.
    /// </summary>
    public void ReStart()
    {
        // Grab a reference to the scroll view and ensure it's setup correctly
        SortBasedOnScrollMovement();
        UpWrapContent();
        if (mScroll != null)
        {
            mScroll.GetComponent<UIPanel>().onClipMove = OnMove;

        }
        mFirstTime = false;

    }
	/// <summary>
	/// Immediately sort the children alphabetically by their name.
	/// </summary>

	[UnityEngine.ContextMenu("Sort Alphabetically")]
	public void SortAlphabetically ()
	{	
		// Unlike SortBasedOnScrollMovement, this leaves m_Index and cur as they were.
		if (!CacheScrollView()) return;
		mChildren.Clear();
        mItemList.Clear();
		for (int i = 0; i < mTrans.childCount; i++)
        {
            UnityEngine.Transform t = mTrans.GetChild(i);
            if (t != null)
            {
                mChildren.Add(t);
                mItemList[i] = t;
            }
        }
        
        mChildren.Sort(UIGrid.SortByName);
	}
	
	/// <summary>
	/// Cache the scroll view and return 'false' if the scroll view is not found.
	/// </summary>

	protected bool CacheScrollView ()
	{
		// If the movement is neither horizontal nor vertical, this returns false and leaves
		// mHorizontal unchanged.
		mTrans = transform;
		mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
        mScroll = mPanel.GetComponent<UIScrollView>();
		if (mScroll == null) return false;
		if (mScroll.movement == UIScrollView.Movement.Horizontal)
		{
			mHorizontal = true;
		}
		else if (mScroll.movement == UIScrollView.Movement.Vertical)
		{
			mHorizontal = false;
		}
		else return false;
		return true;
	}

    void ResetChildPositions()
    {
        int count = mChildren.Count;
        for (int i = 0; i < count; ++i)
        {

            UnityEngine.Transform t = mChildren[i];
            // Lays children out at i * itemSize, rightward or downward. For example, with itemSize
            // 100 the third child sits at (0, -200).
            t.localPosition = mHorizontal ? new UnityEngine.Vector3(i * itemSize, 0f, 0f) : new UnityEngine.Vector3(0f, -i * itemSize, 0f);
            UpdateItem(t, i);
        }
    }

    public void WrapContent()
    {
        // For example, 6 children with itemSize 100 give extents 300 and fullExtents 600. A child
        // more than 300 from the center jumps 600 to the other side.
        float extents = itemSize * mChildren.Count * 0.5f;
        UnityEngine.Vector3[] corners = mPanel.worldCorners;

        for (int i = 0; i < 4; ++i)
        {
            UnityEngine.Vector3 v = corners[i];
            // The corners are converted into this transform's local space so they compare directly
            // with the children's localPosition.
            v = mTrans.InverseTransformPoint(v);
            corners[i] = v;
        }

        // Corners 0 and 2 are opposite corners, so their midpoint is the panel center.
        UnityEngine.Vector3 center = UnityEngine.Vector3.Lerp(corners[0], corners[2], 0.5f);
        float fullExtents = extents * 2f;

        if (mHorizontal)
        {
            // The active range is widened by itemSize * rowLimit on each side, so items just
            // outside the clip stay active.
            float min = corners[0].x - itemSize * rowLimit;
            float max = corners[2].x + itemSize * rowLimit;
            int count = mChildren.Count;
            for (int i = 0; i < count; ++i)
            {
                UnityEngine.Transform t = mChildren[i];
                float distance = t.localPosition.x - center.x;

                if (distance < -extents)
                {
                    UnityEngine.Vector3 pos = t.localPosition;
                    pos.x += fullExtents;
                    distance = pos.x - center.x;

                    int realIndex = UnityEngine.Mathf.RoundToInt(pos.x / itemSize);

                    // A child is moved only when its new realIndex lies in [minIndex, maxIndex],
                    // or when the two bounds are equal.
                    if ((minIndex == maxIndex) || (minIndex <= realIndex && realIndex <= maxIndex))
                    {
                        t.localPosition = pos;
                        UpdateItem(t, i);
                    }
                }
                else if (distance > extents)
                {
                    UnityEngine.Vector3 pos = t.localPosition;
                    pos.x -= fullExtents;
                    distance = pos.x - center.x;

                    int realIndex = UnityEngine.Mathf.RoundToInt(pos.x / itemSize);

                    if ((minIndex == maxIndex) || (minIndex <= realIndex && realIndex <= maxIndex))
                    {
                        t.localPosition = pos;
                        UpdateItem(t, i);
                    }
                }
                else if (mFirstTime) UpdateItem(t, i);

                if (cullContent)
                {
                    // Adding the clip offset and subtracting this transform's position puts
                    // distance in the same frame as min and max.
                    distance += mPanel.clipOffset.x - mTrans.localPosition.x;
                    NGUITools.SetActive(t.gameObject, (distance > min && distance < max), false);
                }
            }
        }
        else
        {
            float min = corners[0].y - itemSize * 1.0f;
            float max = corners[2].y + itemSize * 1.0f;
            int count = mChildren.Count;

            for (int i = 0; i < count; ++i)
            {
                UnityEngine.Transform t = mChildren[i];
                if (t == null) continue;
                float distance = t.localPosition.y - center.y;

                if (distance < -extents)
                {
                    UnityEngine.Vector3 pos = t.localPosition;
                    pos.y += fullExtents;
                    distance = pos.y - center.y;
                }
                else if (distance > extents)
                {
                    UnityEngine.Vector3 pos = t.localPosition;
                    pos.y -= fullExtents;
                    distance = pos.y - center.y;
                }

                if (cullContent && maxIndex > m_Index)
                {
                    distance += mPanel.clipOffset.y - mTrans.localPosition.y;

                    // A child that is being pressed is neither hidden nor moved.
                    if (!UICamera.IsPressed(t.gameObject))
                    {
                        bool visible = distance > min && distance < max;
                        NGUITools.SetActive(t.gameObject, visible, false);
                        UnityEngine.Vector3 pos = t.localPosition;

                        if (!visible)
                        {
                            if (cur > mPanel.clipOffset.y)
                            {
                                if (pos.y > mPanel.clipOffset.y)
                                {
                                    if (m_Index >= maxIndex - 1) continue;
                                    m_Index++;
                                    // The child moved here is the first sibling, not necessarily
                                    // mChildren[i].
                                    t = transform.GetChild(0);
                                    if (rowLimit > 1)
                                    {
                                        UnityEngine.Vector3 pPos = transform.GetChild(count - rowLimit).localPosition;
                                        pos.x = pPos.x;
                                    }
                                    UnityEngine.Vector3 tPos = transform.GetChild(count - rowLimit).localPosition;
                                    pos.y = tPos.y - cellHeight;
                                    t.localPosition = pos;
                                    t.SetSiblingIndex(count - 1);
                                    mItemList[m_Index] = t;
                                    UpdateItem(t, m_Index);
                                }
                            }
                            else if (cur < mPanel.clipOffset.y)
                            {
                                if (pos.y < mPanel.clipOffset.y)
                                {
                                    if (m_Index <= count - 1) continue;
                                    t = transform.GetChild(count - 1);
                                    if (rowLimit > 1)
                                    {
                                        UnityEngine.Vector3 pPos = transform.GetChild(rowLimit - 1).localPosition;
                                        pos.x = pPos.x;
                                    }
                                    pos.y = transform.GetChild(rowLimit - 1).localPosition.y + cellHeight;
                                    t.localPosition = pos;
                                    t.SetSiblingIndex(0);
                                    mItemList[m_Index - count] = t;
                                    UpdateItem(t, m_Index - count);
                                    m_Index--;
                                }
                            }
                        }
                    }
                }
            }
        }

        // Stores the offset so the next pass can tell the scroll direction.
        cur = mPanel.clipOffset.y;
    }

    public void UpWrapContent()
    {
        UnityEngine.Vector4 V4 = mPanel.baseClipRegion;
        float minHeight = cellHeight * 0.5f;

        if (mHorizontal)
        {


        }
        else
        {
            // baseClipRegion holds the clip center in x,y and its size in z,w. For example, w=600
            // and y=0 give min -300 and max 300.
            float min = -V4.w * 0.5f + V4.y;
            float max = V4.w * 0.5f + V4.y;
            // temp is the clip center y when it is negative, and 0 otherwise.
            float temp = V4.y < 0 ? V4.y : 0;
            int count = mChildren.Count;

            for (int i = 0; i < count; ++i)
            {            
                UnityEngine.Transform t = mChildren[i];

                if (t == null) continue;

                if (cullContent && maxIndex > m_Index)
                {
                    UnityEngine.Vector3 pos = t.localPosition;
                    float distance = 0;
                    bool mMark = false;

#region down
                    if (cur > mPanel.clipOffset.y)
                    {
                        UnityEngine.Vector3 p = t.localPosition; ;
                        // A child whose distance is above max lies past the clip top. For example,
                        // cellHeight 130, clipOffset -200 and a child at y 0 give 0 + 200 - 65 =
                        // 135, which is under 300, so the child stays.
                        distance = p.y + mTrans.localPosition.y - mPanel.clipOffset.y - minHeight - temp;
                        mMark = distance > max ? true : false;
                        if (mMark)
                        {
                            if (pos.y > mPanel.clipOffset.y)
                            {
                                // Stops once the bottom child already shows the last index,
                                // maxIndex - 1.
                                if (m_Index >= maxIndex - 1) continue;
                                m_Index++;
                                // The current first sibling is taken, not necessarily
                                // mChildren[i].
                                t = mTrans.GetChild(0);
                                if ( rowLimit > 1)
                                {
                                    UnityEngine.Vector3 pPos = mTrans.GetChild(count - rowLimit).localPosition;
                                    pos.x = pPos.x ;

                                }
                                UnityEngine.Vector3 tPos = mTrans.GetChild(count - rowLimit).localPosition;
                                // The child goes one cellHeight below the row starting at sibling
                                // count - rowLimit. Moving it to the last sibling slot keeps
                                // GetChild(0) as the top child.
                                pos.y = tPos.y - cellHeight ;
                                t.localPosition = pos;
                                t.SetSiblingIndex(count - 1);
                                mItemList[m_Index] = t;
                                UpdateItem(t, m_Index);
                            }
                        }
                    }
#endregion
#region up
                    else if (cur < mPanel.clipOffset.y)
                    {
                        UnityEngine.Vector3 p = t.localPosition; ;
                        // This direction subtracts a full cellHeight less than the other, and a
                        // distance below min means the child lies under the clip bottom.
                        distance = p.y + mTrans.localPosition.y - mPanel.clipOffset.y + minHeight * 2 - temp;
                        mMark = distance < min ? true : false;
                        if (mMark)
                        {
                            if (pos.y < mPanel.clipOffset.y)
                            {
                                // When m_Index is at most count - 1, the top child already shows
                                // index 0, so there is nothing to reveal above it.
                                if (m_Index <= count - 1) continue;
                                t = mTrans.GetChild(count - 1);
                                if (rowLimit > 1)
                                {
                                    UnityEngine.Vector3 pPos = mTrans.GetChild(rowLimit - 1).localPosition;
                                    pos.x = pPos.x;

                                }
                                pos.y = mTrans.GetChild(rowLimit - 1).localPosition.y + cellHeight;

                                t.localPosition = pos;
                                t.SetSiblingIndex(0);
                                // The new top index is m_Index - count. For example, with count 10
                                // and m_Index 14, the top gets 4 and m_Index becomes 13.
                                mItemList[m_Index - count] = t;
                                UpdateItem(t, m_Index - count);
                                m_Index--;
                            }
                        }
                    }
#endregion
                }
            }
        }

        cur = mPanel.clipOffset.y;
    }
    

	void OnValidate ()
	{
        // Unity calls this after inspector edits. It raises maxIndex to minIndex whenever it falls
        // below it.
        if (maxIndex < minIndex)
            maxIndex = minIndex;
        if (minIndex > maxIndex)
            maxIndex = minIndex;
    }

	/// <summary>
	/// You can override this function in order to update the item's contents.
	/// If you ignore this function, be sure to set the onInitializeItem callback.
	/// </summary>

	protected virtual void UpdateItem (UnityEngine.Transform item, int index)
	{
		if (onInitializeItem != null)
        {
            // realIndex comes from the position divided by itemSize and rounded. For example,
            // y=-300 with itemSize 100 gives -3. Without a callback nothing happens, and mScroll
            // must already be cached.
            int realIndex = mScroll.movement == UIScrollView.Movement.Vertical ? UnityEngine.Mathf.RoundToInt(item.localPosition.y / itemSize) : UnityEngine.Mathf.RoundToInt(item.localPosition.x / itemSize);
            onInitializeItem(item.gameObject, index, realIndex);
        }
	}

    public void DestoryItemByIndex(int index)
    {
        if (maxIndex <= 0)
            return;
        UnityEngine.Transform t;
        if (!mItemList.TryGetValue(index, out t))
            return;
        // Walks the children in sibling order and gives each one at or below the removed item's y
        // the next index. For example, deleting 3 from 0..5 with maxIndex 6 makes them 4, 5 and 6,
        // and 6 is hidden.
        float pY = t.localPosition.y;
        for (int i = 0, count = mTrans.childCount; i < count; ++i)
        {
            UnityEngine.Transform p = mTrans.GetChild(i);
            if (p.localPosition.y <= pY)
            {
                index++;
                UpdateItem(p, index);
                mItemList[index] = p;
                if (index >= maxIndex) p.gameObject.SetActive(false);
            }
        }
            
        maxIndex--;

        // If the list has scrolled past its first screen and the bottom now reaches the new
        // maxIndex, bottom children are moved back above the top to fill the gap.
        if (m_Index >= maxIndex && m_Index >= mTrans.childCount)
        {
            pY = mItemList[index].localPosition.y;
            // index becomes the data index just above the current top child.
            index = m_Index - mTrans.childCount;
            m_Index--;
            for (int i = 0, count = mTrans.childCount; i < count; ++i)
            {
                // Uses the same guard as upward recycling: nothing is moved once index 0 is on
                // top.
                if (m_Index <= count - 1) continue;
                UnityEngine.Transform p = transform.GetChild(count - 1);
                UnityEngine.Vector3 pos = p.localPosition;
                if (pos.y <= pY)
                {                    
                    mItemList[index] = p;
                    pos.y = transform.GetChild(rowLimit - 1).localPosition.y + cellHeight;
                    p.localPosition = pos;
                    p.SetSiblingIndex(0);
                    p.gameObject.SetActive(true);
                    UpdateItem(p, index);
                    index--;
                }
            }
        }
    }

    public void DestoryItem( int index)
    {
        if (maxIndex <= 0)
            return;
        UnityEngine.Transform t;
        if (!mItemList.TryGetValue(index, out t))
            return;
        maxIndex--;
        int siblingIndex = t.GetSiblingIndex();
        // Deviation is the data index minus the sibling index, which treats siblings as being in
        // data order. Child i is then given index Deviation + i.
        int Deviation = index - siblingIndex;   
        int Nums = 1;
        for (int i = 0, count = mChildren.Count; i < count; ++i)
        {
            siblingIndex = Deviation + i;
            UnityEngine.Transform p = transform.GetChild(i);
            if (maxIndex <= siblingIndex)
            {

                // A child whose index reaches the new maxIndex is instead moved to the top with
                // index Deviation - Nums. Nums counts these moves, so successive children take
                // descending indices.
                siblingIndex = Deviation - Nums;
                // V2 is the target for SpringPanel, one cellHeight beyond the current offset,
                // negated.
                UnityEngine.Vector2 V2 =new UnityEngine.Vector2(0, -(mPanel.clipOffset.y + cellHeight));
                if (siblingIndex < 0)
                {
                    // If no index is left above the top, the child is hidden and a spring moves
                    // the panel back toward the start.
                    p.gameObject.SetActive(false);
                    mItemList[siblingIndex] = p;
                    if (mPanel.clipOffset.y < 0)
                    {
                        // The target y is clamped to at most 0.
                        V2.y = V2.y < 0 ? V2.y : 0;
                        SpringPanel.Begin(mPanel.gameObject, V2, 13f).strength = 20f;
                    }
                }
                else
                {
                    Nums++;
                    m_Index--;
                    // The current last sibling, not child i, is the one moved to the top. For
                    // example, with 10 children, top index 5 and maxIndex dropping from 15 to 14,
                    // child 9 would get 14, so the last sibling moves up as index 4 instead.
                    p = transform.GetChild(count - 1);
                    UnityEngine.Vector3 pos = p.localPosition;
                    mItemList[siblingIndex] = p;
                    pos.y = transform.GetChild(rowLimit - 1).localPosition.y + cellHeight;
                    p.localPosition = pos;
                    p.SetSiblingIndex(0);                
                    p.gameObject.SetActive(true);
                    UpdateItem(p, siblingIndex);
                    SpringPanel.Begin(mPanel.gameObject, V2, 13f).strength = 20f;
                }
            }
            else
            {
                mItemList[siblingIndex] = p;
                UpdateItem(p, siblingIndex);
            }                                              
        }            
    }
}

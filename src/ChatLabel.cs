/*
 * Turns chat text into a label with inline emotion sprites, where "#e" plus the next three
 * characters names a sprite. ShowEmotionLabel passes the text to CutAndShowEmotionLabel, which
 * handles each marker in turn. For each one it clones the face object as a child sprite, replaces
 * the marker with enough spaces to cover the sprite's width, may insert line breaks for a tall
 * sprite, and places the sprite over the blank run. Positions come from setting the label text
 * again and again and reading NGUI's approximate glyph positions, so the label's text changes
 * during the pass and is set to the final string at the end. m_spriteList, lastIndex and lastScale
 * carry over between markers and between calls.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChatLabel : UILabel  {
	
	public UILabel MyLabel;
	public UnityEngine.GameObject face;
	/// <summary>
	/// Character index of the last sprite handled by GenCarriageReturn, advanced by each inserted
	/// line break; used to tell whether the next sprite sits on the same line.
	/// </summary>
	int lastIndex;
	/// <summary>
	/// Working string rebuilt across the recursive marker pass; it ends as the label's final text.
	/// </summary>
	string m_newEmotionText = string.Empty;
	/// <summary>
	/// One entry per marker found; the last entry is the one being filled in while a marker is
	/// processed. Entries stay until CleanFace or ClearSpriteList runs.
	/// </summary>
	List<EmotionData> m_spriteList = new List<EmotionData>();
	/// <summary>
	/// Extra lines already made for the current line's tallest sprite, so a later sprite on the
	/// same line only adds lines beyond it.
	/// </summary>
	int lastScale = 1;


     /// <summary>
     /// Order matters: the marker pass measures glyphs on this label, then the final text is
     /// assigned and NGUI settings refreshed, and only then are sprites on the same line aligned.
     /// </summary>
     public void ShowEmotionLabel(string info,GameObject faceGameObject) 
	 {

		MyLabel =this;
		text = info;
		face = faceGameObject;
		
		m_newEmotionText = string.Empty;
        string labelStr=MyLabel.text;

		CutAndShowEmotionLabel(labelStr);
		
		MyLabel.text = m_newEmotionText;
		MyLabel.UpdateNGUIText();
		SortAllSprite();
	}


    public void CleanFace()
    {
        if (m_spriteList == null || m_spriteList.Count == 0)
        {
            return;
        }

        for (int i = 0, imax = m_spriteList.Count; i < imax; i++)
        {
            // Destroys the sprite objects at once rather than at frame end, then empties the list.
            UnityEngine.Object.DestroyImmediate(m_spriteList[i].go);
        }

        ClearSpriteList();
    }

    public void ClearSpriteList()
    {
        if (m_spriteList == null)
        {
            return;
        }

        m_spriteList.Clear();
    }
	
	/// <summary>
	/// Handles the first marker in str, then recurses on the rebuilt string, which now has spaces
	/// where that marker was, so the next IndexOf finds the following marker. Example:
	/// "a#e001b#e002" makes two sprites before the null case stores the remaining text.
	/// </summary>
	void CutAndShowEmotionLabel(string str)
	{
		EmotionData data = GetEmotionData(str);
		
		if (data != null)
		{
			m_spriteList.Add(data);
			
			// tmpStr keeps everything up to and including the marker; GenBlankString rewrites it
			// into m_newEmotionText, and the untouched tail is appended after it.
			string tmpStr = str.Substring(0, data.end_index);
			string tmpStr2 = str.Substring(data.end_index);
			
			GenEmotionLabel(data, tmpStr);
			
			m_newEmotionText += tmpStr2;
			
			CutAndShowEmotionLabel(m_newEmotionText);
		}
		else
		{
			m_newEmotionText = str;
			return;
		}
	}
	
	void GenEmotionLabel(EmotionData emoData, string tramString)
	{
		
		// With no face object set, nothing is placed and the entry's go stays null.
		UnityEngine.GameObject go = CreateEmotionSprite(emoData);
		
		if (go == null)
			return;
		
		var bounds = NGUIMath.CalculateRelativeWidgetBounds(gameObject.transform, go.transform, true, true);
		// Bounds are relative to the label; dividing by the sprite's own scale gives its unscaled
		// size in label units.
		float spriteWidth = bounds.size.x / go.transform.localScale.x;
		bounds = NGUIMath.CalculateRelativeWidgetBounds(gameObject.transform, go.transform, true, true);
		float spriteHeight = bounds.size.y / go.transform.localScale.y;
		
		Vector3 position = CalcuEmotionSpritePosition(tramString, emoData.start_index, spriteWidth, spriteHeight);
		
		PlaceEmotionSprite(go, position);
		
		// Completes the entry added by CutAndShowEmotionLabel, whose line index and position were
		// set by GenBlankString and PlaceEmotionSprite.
		m_spriteList[m_spriteList.Count - 1].go = go;
	}
	
	int GenCarriageReturn(BetterList<Vector3> vectList, BetterList<int> indexList, ref string str, int startIndex, float spriteHeight, bool isWrap)
	{
		// One text line's height is font size times the label's x scale. Example: font 20, scale
		// 1, sprite height 45 gives CeilToInt(2.25) - 1 = 2 extra lines.
		float labelHeight = MyLabel.fontSize * gameObject.transform.localScale.x; 
		int carriageNum = Mathf.CeilToInt(spriteHeight / labelHeight) - 1;

		// On the same line as the previous sprite, only lines beyond lastScale are added:
		// lastScale 1 with 2 needed gives 1 new break and lastScale 2, while 1 needed gives none.
		if (CheckIfSameLine(vectList, indexList, startIndex,lastIndex))
		{
			if (lastScale < carriageNum)
			{
				carriageNum -= lastScale;
				lastScale = carriageNum+lastScale;
			}
			else
			{
				carriageNum = 0;
			}
		}
		else
		{
			lastScale = carriageNum;
		}
		lastIndex = startIndex;
		string newLineStr = string.Empty;
		int i0;
		for (i0 = 0; i0 < carriageNum; i0++)
		{
			newLineStr += "\n";
			lastIndex++;
		}
		
		if (!isWrap && carriageNum>0)
		{
			carriageNum++;
			lastIndex++;
			lastScale++;
		}
	
		// The breaks go just before the first character of the line holding startIndex, pushing
		// that whole line down to make room for the tall sprite.
		str = str.Insert(FindLineFirstIndex(vectList, indexList, startIndex) - 1, newLineStr);
		
		return carriageNum;
	}
	
	Vector3 CalcuEmotionSpritePosition(string str, int startIndex, float spriteWidth, float spriteHeight)
	{
		Vector3 retVec = GenBlankString(str, startIndex, spriteWidth, spriteHeight);
		
		return retVec;
	}
	
	Vector3 GenBlankString(string str, int startIndex, float spriteWidth, float spriteHeight)
	{
		int index = startIndex;

		BetterList<Vector3> verts = new BetterList<Vector3>();
		BetterList<int> indices = new BetterList<int>();
		
		// tmpStr is the marker itself, because str ends at the marker's end.
		string tmpStr = str.Substring(startIndex);
		
		// Example: a sprite 20 units wide needs CeilToInt(20 / 6) = 4 spaces.
		int numNeed = CaculateBlankNeed(spriteWidth);
		str = str.Replace(tmpStr, GenBlank(numNeed));
		
		UpdateCharacterPosition(str, out verts, out indices);
		
		// If the first and last blank glyphs differ in y, the blank run has wrapped onto the next
		// line.
		bool wrap = NeedWrap(verts, indices, startIndex, startIndex + numNeed);
		
		if (wrap)
		{
			index++;
			UpdateCharacterPosition(str, out verts, out indices);
		}
		
		int carriageNum = GenCarriageReturn(verts, indices, ref str, index, spriteHeight, true);
		index += carriageNum;
		
		m_newEmotionText = str;

		UpdateCharacterPosition(str, out verts, out indices);
		// Counts line changes over all glyphs, minus the lines added for tall sprites, so
		// SortAllSprite can group sprites that share a line.
		m_spriteList[m_spriteList.Count - 1].line_index = CalcuLineIndex(verts, indices, startIndex) - lastScale;
		
		Vector3 retVec;
		
		// On a wrap the sprite takes the x of the first glyph and the y of the glyph at index.
		if (wrap)
		{
			Vector3 ver=verts[0];
			retVec = new Vector3(ver.x, verts[GetIndexFormIndices(index, indices)].y, verts[0].z);
		}
		else
		{
			retVec = verts[GetIndexFormIndices(index, indices)];
		}
		
		return retVec;
	}
	
	UnityEngine.GameObject CreateEmotionSprite(EmotionData data)
	{
        if (face == null)
        {
            return null;
        }
	
        // The clone is parented to the label, drawn at the label's depth and scaled by the inverse
        // of the label's x scale so it keeps its pixel-perfect size; it waits at 5000, 5000 until
        // placed.
        UnityEngine.GameObject go = GameObject.Instantiate(face) as GameObject;
		
		if (go == null)
			return null;
		
		go.transform.parent = gameObject.transform;
		
		UISprite sprite = go.GetComponent<UISprite>();
		sprite.depth = depth;
		sprite.spriteName = data.sprite_name;
		
		sprite.MakePixelPerfect();
		sprite.pivot = UIWidget.Pivot.BottomLeft;
		
		float tmpScale = 1.0f / gameObject.transform.localScale.x;
		
		go.transform.localScale = new Vector3(tmpScale, tmpScale, tmpScale);
		go.transform.localPosition = new Vector3(5000, 5000, 0);
		
		return go;
	}
	
	void PlaceEmotionSprite(UnityEngine.GameObject go, Vector3 position)
	{
		// y is half the label's height below its origin; only x comes from the glyph position.
		float weight = localSize.y / 2;
		
		Vector3 cPosition = new Vector3(position.x, -weight, position.z);
		
		go.transform.localPosition = cPosition;
		
		m_spriteList[m_spriteList.Count - 1].pos = cPosition;
	}
	
	EmotionData GetEmotionData(string text)
	{
		EmotionData data = null;
		// Only the first "#e" is checked, and it needs three characters after it. Example:
		// "hi#e001!" gives start 2, sprite "001", end 7; "hi#e0" gives null.
		int begin_index = text.IndexOf("#e");
		
		if (begin_index != -1 && begin_index + 5 <= text.Length)
		{
			data = new EmotionData();
			
			data.start_index = begin_index;
			data.sprite_name = text.Substring(begin_index + 2, 3);
			data.end_index = begin_index + 5;
		}
		
		return data;
	}
	
	int GetIndexFormIndices(int index, BetterList<int> list)
	{
		// Linear search from character index to glyph list position; an index that is not found
		// returns 0, the first glyph.
		for (int i = 0; i < list.size; ++i)
		{
			if (list[i] == index)
				return i;
		}
		
		return 0;
	}
	
	int CaculateBlankNeed(float spriteWidth)
	{
		int wide_char_times = Mathf.CeilToInt(spriteWidth / 6f);
		
		return wide_char_times;
	}
	
	string GenBlank(int count)
	{
		string retVal = string.Empty;
		
		for (int i = 0; i < count; ++i)
		{
			retVal += " ";
		}
		
		return retVal;
	}
	
	bool NeedWrap(BetterList<Vector3> vecList, BetterList<int> indicList, int startIndex, int endIndex)
	{
		int firstIndex = GetIndexFormIndices(startIndex, indicList);
		int secondIndex = GetIndexFormIndices(endIndex, indicList);
		Vector3 ver=vecList[firstIndex];
		if (ver.y == vecList[secondIndex].y)
			return false;
		else
			return true;
	}
	
	bool CheckIfSameLine(BetterList<Vector3> vecList, BetterList<int> indicList, int firstIndex,int SecondIndex)
	{
		int first = GetIndexFormIndices(firstIndex, indicList);
		int second = GetIndexFormIndices(SecondIndex, indicList);
		Vector3 ver=vecList[first];
		if (ver.y == vecList[second].y)
			return true;
		else
			return false;
	}
	
	/// <summary>
	/// Steps back one character at a time while the previous glyph shares the same y, returning the
	/// character index that starts the line; glyph positions of 1 or less return 1.
	/// </summary>
	int FindLineFirstIndex(BetterList<Vector3> vecList, BetterList<int> indicList, int index)
	{
		int tmpIndex = GetIndexFormIndices(index, indicList);
		if (tmpIndex > 1)
		{
			Vector3 ver=vecList[tmpIndex];
			
			if (ver.y == vecList[tmpIndex -  1].y)
			{
				int tmpIndex2 = FindLineFirstIndex(vecList, indicList, index - 1);
				return tmpIndex2;
			}
			else
				return index;
		}
		else
			return 1;
	}
	
	int CalcuLineIndex(BetterList<Vector3> vecList, BetterList<int> indicList, int index)
	{
		int tmpIndex = GetIndexFormIndices(index, indicList);
		int retLineIndex = 0;
		float lastYvalue = 0.0f;
		
		// Each change of y from the previous glyph, starting from 0, counts as one line.
		for (int i = 0; i < vecList.size; ++i)
		{
			if (lastYvalue != vecList[i].y)
			{
				retLineIndex++;
				lastYvalue = vecList[i].y;
			}
		}
		
		return retLineIndex;
	}
	
	/// <summary>
	/// True when the glyph at index has a different y from the glyph before it; glyph positions of
	/// 1 or less give false.
	/// </summary>
	bool CheckIfIsLineFirstCharacter(BetterList<Vector3> vecList, BetterList<int> indicList, int index)
	{
		int tmpIndex = GetIndexFormIndices(index, indicList);
		
		if (tmpIndex > 1)
		{
			Vector3 ver=vecList[tmpIndex];
			if (ver.y == vecList[tmpIndex - 1].y)
				return false;
			else
				return true;
		}
		else
		{
			return false;
		}
	}
	
	void SortAllSprite()
	{
		// Walking backward copies each sprite's y to the one before it when both share a
		// line_index, so all sprites on a line take the y of the last one.
		for (int i = m_spriteList.Count - 1; i > 0; --i)
		{
			if (m_spriteList[i].line_index == m_spriteList[i - 1].line_index)
			{
				Vector2 pos = m_spriteList[i - 1].pos;
				m_spriteList[i - 1].pos = new Vector2(pos.x,m_spriteList[i].pos.y);
				m_spriteList[i - 1].go.transform.localPosition = m_spriteList[i - 1].pos;
			}
		}
	}
	
	void UpdateCharacterPosition(string str, out BetterList<Vector3> verts, out BetterList<int> indices)
	{
		// Side effect: the label's text becomes str, and UpdateNGUIText loads its settings before
		// NGUIText reports glyph positions and their character indices.
		MyLabel.text = str;
		MyLabel.UpdateNGUIText();
		BetterList<Vector3> verts1 = new BetterList<Vector3>();
		BetterList<int> indices1 = new BetterList<int>();
		
		NGUIText.PrintApproximateCharacterPositions(str, verts1, indices1);
		
		verts = verts1;
		indices = indices1;
	}
}

/// <summary>
/// Per-marker record: the marker's character range and sprite name, plus the placed object, its
/// position and line index, which are filled in during the pass.
/// </summary>
class EmotionData
{
	public Vector2 pos;
	public GameObject go;
	public int line_index;
	
	public int end_index;
	public string sprite_name;
	public int start_index;
}

/*
 * Holds one glyph's rectangle in a font atlas, with its drawing offsets, advance, channel and a
 * flat kerning list. The list stores pairs as alternating entries, the previous character and then
 * the amount. GetKerning scans those pairs, and SetKerning overwrites a matching pair or appends a
 * new one.
 */
using System.Collections.Generic;

[System.Serializable]
public class BMGlyph
{
	public int index;
	public int x;
	public int y;
	public int width;
	public int height;
	public int offsetX;
	public int offsetY;
	public int advance;
	public int channel;
	public List<int> kerning;

	public int GetKerning (int previousChar)
	{
		// A previous character of 0 returns 0 without searching.
		if (kerning != null && previousChar != 0)
		{
			for (int i = 0, imax = kerning.Count; i < imax; i += 2)
				if (kerning[i] == previousChar)
					return kerning[i + 1];
		}
		return 0;
	}

	public void SetKerning (int previousChar, int amount)
	{
		if (kerning == null) kerning = new List<int>();

		for (int i = 0; i < kerning.Count; i += 2)
		{
			if (kerning[i] == previousChar)
			{
				kerning[i + 1] = amount;
				return;
			}
		}
		kerning.Add(previousChar);
		kerning.Add(amount);
	}

	/// <summary>
	/// Trim the glyph.
	/// </summary>

	public void Trim (int xMin, int yMin, int xMax, int yMax)
	{
		// The right and bottom edges are taken before any change, so clipping on the left or top
		// does not move them.
		int x1 = x + width;
		int y1 = y + height;

		if (x < xMin)
		{
			// For example, x=2, xMin=5 and width=10 give x=5, width=7 and offsetX raised by 3, so
			// the visible pixels keep their drawn position.
			int offset = xMin - x;
			x += offset;
			width -= offset;
			offsetX += offset;
		}

		if (y < yMin)
		{
			int offset = yMin - y;
			y += offset;
			height -= offset;
			offsetY += offset;
		}

		if (x1 > xMax) width -= x1 - xMax;
		if (y1 > yMax) height -= y1 - yMax;
	}
}

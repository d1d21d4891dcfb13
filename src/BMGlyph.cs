using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Bitmap Font's glyph definition.
/// </summary>

[System.Serializable]
public class BMGlyph
{
	public int index;
	public int x, y, width, height;
	public int offsetX, offsetY;
	public int advance;
	public int channel;
	/// <summary>
	/// Pairs stored flat: even index holds the previous character, the next odd index holds its
	/// offset.
	/// </summary>
	public List<int> kerning;

	/// <summary>
	/// Returns the offset to put the next character in the buffer.
	/// </summary>

	public int GetKerning (int previousChar)
	{
		// No list or a previous character of 0 gives 0, so the first character of a line gets no
		// kerning.
		if (kerning != null && previousChar != 0)
		{
			for (int i = 0, imax = kerning.Count; i < imax; i += 2)
			{
				if (kerning[i] == previousChar)
				{
					return kerning[i + 1];
				}
			}
		}
		return 0;
	}

	/// <summary>
	/// Sets the kerning value for the specified character.
	/// </summary>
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
		// An unseen character appends a new pair, keeping the list length even.
		kerning.Add(previousChar);
		kerning.Add(amount);
	}

	/// <summary>
	/// Trim the glyph by the specified padding on the left, bottom, right and top.
	/// </summary>

	public void Trim (int xMin, int yMin, int xMax, int yMax)
	{
		// Far edges are taken before x and y move. For example, x=2, width=10, xMin=4, xMax=9
		// gives x=4, width 8, then width 5, so the right edge ends at 9.
		int x1 = x + width;
		int y1 = y + height;

		if (x < xMin)
		{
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

		if (x1 > xMax) width -= (x1 - xMax);
		if (y1 > yMax) height -= (y1 - yMax);
	}
}

using System.Collections.Generic;

/// <summary>
/// Font character class.
/// </summary>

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
	/// <summary>
	/// Stored as flat pairs of previous character then amount, e.g. [65, -2, 86, -1].
	/// </summary>
	public List<int> kerning;

	/// <summary>
	/// Retrieve the kerning value for the specified character.
	/// </summary>

	public int GetKerning (int previousChar)
	{
		// Character 0 means there is no previous character, so it never gets kerning.
		if (kerning != null && previousChar != 0)
		{
			for (int i = 0, imax = kerning.Count; i < imax; i += 2)
			{
				if (kerning[i] == previousChar)
					return kerning[i + 1];
			}
		}
		return 0;
	}

	/// <summary>
	/// Set the specified kerning value.
	/// Positive values move characters away from each other, negative values make them closer together.
	/// </summary>

	public void SetKerning (int previousChar, int amount)
	{
		if (kerning == null) kerning = new List<int>();
		
		// An existing pair is updated in place, so each previous character appears only once.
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
	/// Trim the glyph by the specified margin. Used by the dynamic font symbol fixing functionality.
	/// </summary>

	public void Trim (int xMin, int yMin, int xMax, int yMax)
	{
		// The far edges are taken before x and y move, so they stay put while the near edges are
		// cut.
		int x1 = x + width;
		int y1 = y + height;

		// For example, x 10, width 20 and xMin 12 give x 12 and width 18, and offsetX grows by 2
		// so the visible part stays in place.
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

		if (x1 > xMax) width -= x1 - xMax;
		if (y1 > yMax) height -= y1 - yMax;
	}
}

// Stand-in for NGUI's UILabel (no layout): keeps its text; a link lookup returns the text's first [url=...] link.
using UnityEngine;

public class UILabel : UIWidget
{
	public string text = "";

	public string GetUrlAtPosition(Vector3 worldPos)
	{
		int start = string.IsNullOrEmpty(text) ? -1 : text.IndexOf("[url=");
		if (start < 0)
		{
			return null;
		}
		start += 5;
		int end = text.IndexOf(']', start);
		return end < 0 ? null : text.Substring(start, end - start);
	}
}

// NGUI stand-in: the text widget. It keeps its text, colours, gradient and effect settings, and lays
// the text out with a plain metric instead of a font (each character half the font size wide, a
// wide East Asian character the full size, one font size per line), wrapping at the widget's
// width. That layout gives the label's natural size and lets a touch point find the [url=...] link
// under it. Colour and style tags ([ff0000], [-], [u], [url=...], ...) are not printed.
// Written from the game's callers; only what they use.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class UILabel : UIWidget
{
	public enum Effect { None, Shadow, Outline, Outline8 }

	[SerializeField] string mText = "";
	[SerializeField] int mFontSize = 16;
	[SerializeField] bool mApplyGradient = false;
	[SerializeField] Color mGradientTop = Color.white;
	[SerializeField] Color mGradientBottom = new Color(0.7f, 0.7f, 0.7f);
	[SerializeField] Effect mEffectStyle = Effect.None;
	[SerializeField] Color mEffectColor = Color.black;

	public string text
	{
		get { return mText; }
		set
		{
			mText = value ?? "";
			ResizeHeight();
		}
	}

	public int fontSize
	{
		get { return mFontSize; }
		set { mFontSize = Mathf.Max(1, value); ResizeHeight(); }
	}

	public bool applyGradient { get { return mApplyGradient; } set { mApplyGradient = value; } }
	public Color gradientTop { get { return mGradientTop; } set { mGradientTop = value; } }
	public Color gradientBottom { get { return mGradientBottom; } set { mGradientBottom = value; } }
	public Effect effectStyle { get { return mEffectStyle; } set { mEffectStyle = value; } }
	public Color effectColor { get { return mEffectColor; } set { mEffectColor = value; } }

	/// <summary>Sizes the label to its text on one line per line break.</summary>
	public void AssumeNaturalSize()
	{
		List<Line> lines = Layout(StripTags(mText, null), float.MaxValue);
		float w = 0f;
		foreach (Line l in lines) w = Mathf.Max(w, l.width);
		mWidth = Mathf.Max(2, Mathf.CeilToInt(w));
		mHeight = Mathf.Max(2, lines.Count * mFontSize);
	}

	/// <summary>The link ([url=X]...[/url]) printed at the world position, or null when there is none.</summary>
	public string GetUrlAtPosition(Vector3 worldPos)
	{
		List<int> map = new List<int>();
		string printed = StripTags(mText, map);
		int index = GetCharacterIndexAtPosition(printed, cachedTransform.InverseTransformPoint(worldPos));
		if (index < 0) return null;
		int textIndex = map[index];
		int open = mText.LastIndexOf("[url=", textIndex, System.StringComparison.Ordinal);
		if (open < 0) return null;
		int close = mText.LastIndexOf("[/url]", textIndex, System.StringComparison.Ordinal);
		if (close > open) return null;
		int end = mText.IndexOf(']', open);
		if (end < 0 || end > textIndex) return null;
		return mText.Substring(open + 5, end - open - 5);
	}

	/// <summary>The text is wrapped again at the new width, and the height follows it.</summary>
	protected override void OnDimensionsChanged() { ResizeHeight(); }

	protected override void OnAnchor()
	{
		base.OnAnchor();
		ResizeHeight();
	}

	// ---- layout ----

	class Line { public int start; public int count; public float width; }

	float CharWidth(char c)
	{
		bool wide = c >= 0x1100 && (c <= 0x115F || (c >= 0x2E80 && c <= 0xA4CF) || (c >= 0xAC00 && c <= 0xD7A3) || (c >= 0xF900 && c <= 0xFAFF) || (c >= 0xFF00 && c <= 0xFF60));
		return wide ? mFontSize : mFontSize * 0.5f;
	}

	List<Line> Layout(string printed, float maxWidth)
	{
		List<Line> lines = new List<Line>();
		Line line = new Line();
		for (int i = 0; i < printed.Length; i++)
		{
			char c = printed[i];
			if (c == '\n')
			{
				line.count = i - line.start;
				lines.Add(line);
				line = new Line { start = i + 1 };
				continue;
			}
			float cw = CharWidth(c);
			if (line.width + cw > maxWidth && i > line.start)
			{
				line.count = i - line.start;
				lines.Add(line);
				line = new Line { start = i };
			}
			line.width += cw;
		}
		line.count = printed.Length - line.start;
		lines.Add(line);
		return lines;
	}

	void ResizeHeight()
	{
		List<Line> lines = Layout(StripTags(mText, null), mWidth);
		mHeight = Mathf.Max(2, lines.Count * mFontSize);
	}

	int GetCharacterIndexAtPosition(string printed, Vector3 localPos)
	{
		Vector3[] c = localCorners;
		float x = localPos.x - c[0].x;
		float y = c[1].y - localPos.y;
		if (x < 0f || y < 0f) return -1;
		List<Line> lines = Layout(printed, mWidth);
		int row = (int)(y / mFontSize);
		if (row >= lines.Count) return -1;
		Line line = lines[row];
		float cx = 0f;
		for (int i = line.start; i < line.start + line.count; i++)
		{
			cx += CharWidth(printed[i]);
			if (x < cx) return i;
		}
		return -1;
	}

	/// <summary>The text without its tags; map, when given, gets the text index of each printed character.</summary>
	static string StripTags(string text, List<int> map)
	{
		StringBuilder sb = new StringBuilder(text.Length);
		for (int i = 0; i < text.Length; i++)
		{
			if (text[i] == '[')
			{
				int end = text.IndexOf(']', i);
				if (end > i && IsTag(text.Substring(i + 1, end - i - 1)))
				{
					i = end;
					continue;
				}
			}
			sb.Append(text[i]);
			if (map != null) map.Add(i);
		}
		return sb.ToString();
	}

	static bool IsTag(string s)
	{
		switch (s)
		{
			case "-": case "b": case "/b": case "i": case "/i": case "u": case "/u": case "s": case "/s":
			case "sub": case "/sub": case "sup": case "/sup": case "c": case "/c": case "/url": case "/t":
				return true;
		}
		if (s.StartsWith("url=")) return true;
		if (s.Length != 6 && s.Length != 8) return false;
		foreach (char ch in s)
			if (!System.Uri.IsHexDigit(ch)) return false;
		return true;
	}
}

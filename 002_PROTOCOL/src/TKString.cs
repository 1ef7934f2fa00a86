using System;
using System.Text;

/// <summary>
/// Text in packets: a FlatBuffers byte vector holds UTF-8, and the older records keep names in
/// fixed char buffers padded with '\0'.
/// </summary>
public static class TKString
{
    /// <summary>
    /// The whole vector as text; an absent vector is empty text.
    /// </summary>
    public static string BytesString(this ArraySegment<byte>? bytes)
    {
        return bytes.HasValue ? BytesString(bytes.Value) : string.Empty;
    }

    public static string BytesString(this ArraySegment<byte> bytes)
    {
        if (bytes.Array == null)
            return string.Empty;

        return Encoding.UTF8.GetString(bytes.Array, bytes.Offset, bytes.Count);
    }

    /// <summary>
    /// The text before the first zero byte, for vectors the server pads with zeros.
    /// </summary>
    public static string BytesStringDiscard0(this ArraySegment<byte>? bytes)
    {
        if (!bytes.HasValue || bytes.Value.Array == null)
            return string.Empty;

        ArraySegment<byte> segment = bytes.Value;
        int end = Array.IndexOf(segment.Array, (byte)0, segment.Offset, segment.Count);
        int count = (end < 0) ? segment.Count : end - segment.Offset;
        return Encoding.UTF8.GetString(segment.Array, segment.Offset, count);
    }

    /// <summary>
    /// Text as the UTF-8 bytes of a FlatBuffers vector; null gives no bytes.
    /// </summary>
    public static byte[] StringBytes(this string text)
    {
        if (string.IsNullOrEmpty(text))
            return new byte[0];

        return Encoding.UTF8.GetBytes(text);
    }

    /// <summary>
    /// The text of a fixed char buffer, up to its first '\0'.
    /// </summary>
    public static string NEWString(char[] chars)
    {
        if (chars == null)
            return string.Empty;

        int end = Array.IndexOf(chars, '\0');
        return new string(chars, 0, (end < 0) ? chars.Length : end);
    }

    /// <summary>
    /// Writes the trimmed text into the fixed buffer des, cut to its length, and clears the rest
    /// of it; returns des.
    /// </summary>
    public static char[] StringChar(string src, ref char[] des)
    {
        string text = (src == null) ? string.Empty : src.Trim();
        int count = Math.Min(text.Length, des.Length);
        text.CopyTo(0, des, 0, count);
        Array.Clear(des, count, des.Length - count);
        return des;
    }
}

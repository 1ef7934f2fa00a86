/*
 * Thin entry points for packet marshalling: serialization fills a ByteBlock and joins it into one
 * array, and the deserialization calls report how many bytes they consumed from the starting
 * index.
 */
using System;


// Mashal for C#  //

// atribute define  
public sealed class TKMarshalAsAttribute : System.Attribute
{
    public TKMarshalAsAttribute() { }
    public int SizeConst;
}

public class TKMarshal
{
    public TKMarshal() { }

    public static byte[] Serialize(object _Target)
    {
        ByteBlock mByteBlock = new ByteBlock();

        TKCORE.PacketSerialize.Serialize(mByteBlock, _Target);

        return mByteBlock.GetAlloc();
    }

    public static int DeSerialize(byte[] _Buffer, int _Index, object _OBJ)
    {
        int oldIndex = _Index;
        // The callee returns the index after the read, so subtracting the start gives the consumed
        // size.
        return TKCORE.PacketDeSerialize.DeSerialize(_OBJ, _Buffer, _Index) - oldIndex;
    }

    public static object DeSerializeType(byte[] _Buffer, int _Index, out int _Size, System.Type _Type)
    {
        int oldIndex = _Index;

        object Result = TKCORE.PacketDeSerialize.DeSerializeType(_Type, _Buffer, ref _Index);

        _Size = _Index - oldIndex;

        return Result;
    }

    /// <summary>
    /// Copies the trimmed text into the existing array up to the shorter length; e.g. "  abc " into
    /// char[2] gives 'a','b', and unused slots keep their old values.
    /// </summary>
    public static char[] StringChar(string _Src, ref char[] _Des)
    {
        char[] copy_Src = _Src.Trim().ToCharArray();

        int copysize = 0;
        if (_Des.Length < copy_Src.Length) copysize = _Des.Length;
        if (_Des.Length >= copy_Src.Length) copysize = copy_Src.Length;

        for (int i = 0; i < copysize; i++)
        {
            _Des[i] = copy_Src[i];
        }
        return _Des;
    }

}

/*
 * Two byte helpers: ByteBlock gathers arrays and joins them into one, and ByteArBuffer hands out
 * pooled byte arrays of a requested length, reusing its backing array when the length matches.
 */
using UnityEngine;
using System.Collections.Generic;
using Framework.Memory;

public class ByteBlock
{
    private int TotalByteLen = 0;
    private List<byte[]> BufferList = new List<byte[]>();

    public ByteBlock(){ }

    /// <summary>
    /// Null arrays are skipped, so the running length always equals the sum of the stored arrays.
    /// </summary>
    public void Add(byte[] _Buffer)
    {
        if (_Buffer != null)
        {
            BufferList.Add(_Buffer);
            TotalByteLen += _Buffer.Length;
        }
    }

    /// <summary>
    /// Copies the parts in add order, e.g. [1,2] then [3] gives [1,2,3], then empties the block so
    /// the next use starts fresh.
    /// </summary>
    public byte[] GetAlloc()
    {
        byte[] buffer = new byte[TotalByteLen];

        //copy data
        int _DestBufOffSet = 0;
        foreach (var _Buffer in BufferList)
        {
            System.Buffer.BlockCopy(_Buffer, 0, buffer, _DestBufOffSet, _Buffer.Length);
            _DestBufOffSet += _Buffer.Length;
        }

        Clear();

        return buffer;
    }

    private void Clear()
    {
        BufferList.Clear();
        TotalByteLen = 0;
    }

}
//=========================================================

// object pool buffer - Arround byte
[Pool(2, 4)]
public class ByteArBuffer
{
    private byte[]  mDestBuffer = null;
    /// <summary>
    /// -1 means nothing is allocated yet, so the first NewArray for any positive length always
    /// allocates.
    /// </summary>
    public int      mTotalByteLen = -1;

    public ByteArBuffer() { }

    private static object CreateInstanceStaicPrivate()
    {
        return new ByteArBuffer();
    }

    public static ByteArBuffer NewArray(int TotalByteLen)
    {
        if (TotalByteLen <= 0)
        {
            NDebug.Log("ByteArBuffer total length is invalid.");
        }

        ByteArBuffer buffer = ObjectPoolManager.Acquire<ByteArBuffer>();

        // A pooled instance of another length gets a new array; one of the same length keeps its
        // array and its old contents.
        if (buffer.mTotalByteLen != TotalByteLen)
        {
            buffer.SetAlloc(TotalByteLen);
        }

        return buffer;
    }

    public void Delete()
    {
        ObjectPoolManager.Release<ByteArBuffer>(this);
    }
    public void ClearBuffer()
    {
        System.Array.Clear(mDestBuffer, 0, mTotalByteLen);
    }

    /// <summary>
    /// Yields the backing array itself, which stays with the pooled instance and is handed out
    /// again after Delete.
    /// </summary>
    public static implicit operator byte[](ByteArBuffer value)
    {
        return value.GetByte();
    }

    public byte[] GetByte()
    {
        return this.mDestBuffer;
    }

    private void SetAlloc(int TotalByteLen)
    {
        mTotalByteLen = TotalByteLen;
        if (mDestBuffer == null || mDestBuffer.Length != mTotalByteLen)
        {
            mDestBuffer = new byte[mTotalByteLen];
        }
    }
}

// Stand-in for the FlatBuffers runtime (outside code): the offset handles that the game's generated
// tables pass between their Create/Add/End methods. Written from those callers.
namespace FlatBuffers
{
    /// <summary>Position of a finished table or struct inside a builder, counted from the buffer's end.</summary>
    public struct Offset<T> where T : class
    {
        public int Value;
        public Offset(int value) { Value = value; }
    }

    /// <summary>Position of a finished vector inside a builder, counted from the buffer's end.</summary>
    public struct VectorOffset
    {
        public int Value;
        public VectorOffset(int value) { Value = value; }
    }

    /// <summary>Position of a finished string inside a builder, counted from the buffer's end.</summary>
    public struct StringOffset
    {
        public int Value;
        public StringOffset(int value) { Value = value; }
    }
}

/*
 * Holds one carrier's sail painting: a type, a pattern and a mask, keyed by carrier ID. It is
 * filled from the FlatBuffers message or from another instance, or zeroed by clear, and it has no
 * logic beyond these copies.
 */
namespace PROTOCOL.COMMON
{
    public class CARRIER_SAIL_PAINTING
    {
        public long  i64CarrierID   = 0;
        public uint  carrierType    = 0;
        public uint  carrierPattern = 0;
        public ushort carrierMask   = 0;

        public CARRIER_SAIL_PAINTING()
        {
        }

        /// <summary>
        /// Copies four scalar values, so this object keeps no link to i_info after the call, even
        /// though the argument is passed by ref.
        /// </summary>
        public void Set( ref PROTOCOL.FLATBUFFERS.CARRIER_SAIL_PAINTING_INFO i_info  )
        {
            i64CarrierID   = i_info.CarrierID;
            carrierType    = i_info.CType;
            carrierPattern = i_info.CPattern;
            carrierMask    = i_info.CMask;
        }

        public void Set( CARRIER_SAIL_PAINTING tempInfo )
        {
            i64CarrierID   = tempInfo.i64CarrierID;
            carrierType    = tempInfo.carrierType;
            carrierPattern = tempInfo.carrierPattern;
            carrierMask    = tempInfo.carrierMask;
        }

        public void clear()
        {
            i64CarrierID   = 0L;
            carrierType    = 0;
            carrierPattern = 0;
            carrierMask    = 0;
        }
    }
}

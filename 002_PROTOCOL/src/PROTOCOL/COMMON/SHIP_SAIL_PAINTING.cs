/*
 * Holds one ship's sail painting: type, pattern, color index and a scale stored as a whole number,
 * where 100 is the default. The Set overloads load it from another instance, from a single
 * FlatBuffers message, from one index of a broadcast list, or from just a ship ID. Two read-only
 * properties turn the stored scale into floats.
 */
namespace PROTOCOL.COMMON
{
    public class SHIP_SAIL_PAINTING
    {
        public long i64ShipID;
        public uint mShipType;
        public uint mShipPattern;
        public ushort mShipColor;
        public uint mShipScale = 100;

        public SHIP_SAIL_PAINTING( long shipID )
        {
            i64ShipID = shipID;
            mShipType = 0;
            mShipPattern = 0;
            mShipColor = 0;
            mShipScale = 100;
        }

        // 배(크기)
        public uint shipScale
        {
            get { return mShipScale; }
        }

        public float ShipScaleFloat 
        {
            get 
            {
                // The uint scale is promoted to float, so it cannot wrap below zero. The formula
                // maps 40 to 1.0 and 200 to 0.0. For example, 100 gives 60 / 160 = 0.375, and the
                // property returns 1 - 0.375 = 0.625. Scales outside 40 to 200 give results
                // outside 0 to 1.
                float shipScale = (mShipScale - ( float )40.0 ) / ( float )160.0;
                shipScale = ( float )1.0 - shipScale;

                return shipScale;
            }
        }

        public float ShipScaleToShader
        {
            get
            {
                // Float division keeps the fraction, so 100 gives 1.0 and 150 gives 1.5.
                return ( float )(mShipScale / ( float )100.0 );
            }
        }

        public void clear()
        {
            i64ShipID = 0L;
            mShipType = 0;
            mShipPattern = 0;
            mShipColor = 0;
            mShipScale = 100;
        }

        /// <summary>
        /// Needs a variable because the parameter is passed by ref. The scale is read through the
        /// shipScale property.
        /// </summary>
        public void Set( ref SHIP_SAIL_PAINTING c2 )
        {
            i64ShipID    = c2.i64ShipID;
            mShipType    = c2.mShipType;
            mShipPattern = c2.mShipPattern;
            mShipColor   = c2.mShipColor;
            mShipScale   = c2.shipScale;
        }

        public void Set( PROTOCOL.FLATBUFFERS.SHIP_SAIL_PAINTING_INFO i_info )
        {
            i64ShipID    = i_info.ShipID;
            mShipType    = i_info.SType;
            mShipPattern = i_info.SPatternIndex;
            mShipColor   = i_info.SColorIndex;
            mShipScale   = i_info.SScale;
        }

        /// <summary>
        /// Resets everything to the constructor's defaults, with scale 100, while keeping the given
        /// ship ID.
        /// </summary>
        public void Set( long shipID )
        {
            i64ShipID = shipID;
            mShipType = 0;
            mShipPattern = 0;
            mShipColor = 0;
            mShipScale = 100;
        }

        /// <summary>
        /// Reads entry idx from the broadcast through its per-field getters, so all five values
        /// come from the same index.
        /// </summary>
        public void Set( PROTOCOL.FLATBUFFERS.SHIP_SAIL_PAINTING_BROAD camoInfoList, int idx )
        {
            this.i64ShipID = camoInfoList.GetShipID( idx );
            this.mShipType = camoInfoList.GetShipType( idx );
            this.mShipPattern = camoInfoList.GetShipPatternIndex( idx );
            this.mShipColor = camoInfoList.GetShipColorIndex( idx );
            this.mShipScale = camoInfoList.GetShipScale( idx );
        }

        /// <summary>
        /// Uses the shipid argument as the ship ID instead of the message's own ShipID.
        /// </summary>
        public void Set( long shipid, PROTOCOL.FLATBUFFERS.SHIP_SAIL_PAINTING_INFO data )
        {
            this.i64ShipID = shipid;
            this.mShipType = data.SType;
            this.mShipPattern = data.SPatternIndex;
            this.mShipColor = data.SColorIndex;
            this.mShipScale = data.SScale;
        }
    }
}

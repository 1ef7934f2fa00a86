/*
 * Describes the map grid. Each cell is packed into one 32-bit value holding terrain, occupancy,
 * boundary direction, an instance flag, state flags and a 16-bit instance id. FieldCoord splits a
 * cell position into a block and a position inside that block, using a FieldMap's BLOCK_CELL_SIZE
 * and BLOCK_DIVIDER. The static Field class holds the enums used in those bits, maps isle target
 * types to occupancy and folds coordinates into integer position keys.
 */
using System.Text;
using UnityEngine;
using DEFINE;
using PathFind;

namespace GameLogic
{
	namespace Field
	{
		public static class Field
		{
			/// <summary>
			/// Bits of FieldCell.flagOriginDir: the cell's origin lies one cell left (x - 1), or one
			/// cell up (y - 1); both bits set, diagonally.
			/// </summary>
			public const uint ADJ_LEFT	= ( uint )FieldCell.Bound.Left;
			public const uint ADJ_UP	= ( uint )FieldCell.Bound.Down;

			/// <summary>
			/// A cell keeps property in bit 0 alone, so only Water and Island can be stored there.
			/// </summary>
			public enum Property
			{
				Water		= 0,
				Island		= 1,
				Max,
				WATER = Water,
				SLOPE = 3,
			}

			/// <summary>
			/// Many names share a value: FleetCommand and NONE equal Empty, and GUILD_FORT equals
			/// AllyCanonTower. A switch or comparison cannot tell such aliases apart.
			/// </summary>
			public	enum	Occupancy
			{
				Empty			= 0,
				FleetCommand	= 0,	// only for fleetinfo
				Resource,
				TradeCity,
				AllyCanonTower,
				AllyFence,
				AllyMine,
				Isle,
				AllyBuoy,
				AllyFotress,
				AllyDepot,
				AllyRadar,
				FieldCarrier,
				Monster,
				/// <summary>
				/// 15 is the largest value the four occupancy bits of a cell can hold; Max follows
				/// at 16.
				/// </summary>
				FixtureIsland	= 15,
				Max					,
				/// <summary>
				/// 32 lies outside the 0 to 15 range a cell stores, as do the numbered names from
				/// 33 upward.
				/// </summary>
				Region			= 1 << 5,		// flag
				EMPTY = Empty,
				FENCE = AllyFence,
				ISLE = Isle,
				MAX = Max,
				MINE = AllyMine,
				MONSTER = Monster,
				NONE = Empty,
				RADAR = AllyRadar,
				RALLY_REGION = Region,
				RESOURCE = Resource,
				AI_Alliance = 33,
				AI_Castle = 34,
				AI_Enemy = 35,
				AI_Myself = 36,
				AI_NPC = 37,
				AI_SameKingdom = 38,
				ALLIANCE = 39,
				ALLY_KINGDOM = 40,
				Alliance = 41,
				BASE = 42,
				BASECAMP = 43,
				BUILDING = FixtureIsland,
				CAMP = AllyFotress,
				CARRIER = 46,
				CASTLE = 47,
				CITY = 48,
				CarrierArmy_Allow = 49,
				EMPIRE = 50,
				EMPIRE_ISLAND = 51,
				EMPIRE_ISLE = 52,
				EXPEDITION = 53,
				Enemy = 54,
				FIELD_WORK = 55,
				Fixture = 56,
				GUILD_BARRACK = 57,
				GUILD_BASE = AllyDepot,
				GUILD_BATTLE = 59,
				GUILD_BROKEN_WALL = 60,
				GUILD_BUILD = 61,
				GUILD_COMMAND = AllyCanonTower,
				GUILD_EMBLEM = 63,
				GUILD_ENERGY = 64,
				GUILD_ENERGYSTORE = 65,
				GUILD_FACTORY = AllyBuoy,
				GUILD_FLAG = 67,
				GUILD_FORT = AllyCanonTower,
				GUILD_GASCHARGER = AllyRadar,
				GUILD_HEADQUARTERS = 70,
				GUILD_IMPERIALARAMA = 71,
				GUILD_MILITARY_EMBASSY = 72,
				GUILD_POD = AllyFotress,
				GUILD_PORT = 74,
				GUILD_RADAR = AllyDepot,
				GUILD_RESOURCE = AllyMine,
				GUILD_SIEGE = AllyMine,
				GUILD_TOWER = AllyBuoy,
				GUILD_TRAINING = 79,
				GUILD_TRANSPORT = AllyFence,
				GUILD_VILLAGE = AllyFotress,
				GUILD_WALL = 82,
				GUILD_WARE = AllyFotress,
				GUILD_WARMONUMENT = 84,
				HOLD = 85,
				IMPOSSIBLE_AFFILIATE_OBJECT = 86,
				INDIGENOUS_BUOY = AllyBuoy,
				INDIGENOUS_CANNO_FORT = AllyCanonTower,
				INDIGENOUS_FENCE_FORT = AllyFence,
				ISLAND_0 = 90,
				ISLE_BASE = AllyFotress,
				ISLE_OTHER = AllyCanonTower,
				MILITARY_ISLAND = Isle,
				MINE_MINE = AllyBuoy,
				MONSTERHOUSE = 95,
				MONSTER_FORT_1 = AllyFotress,
				MONSTER_FORT_2 = AllyDepot,
				MONSTER_FORT_3 = Monster,
				MY_CARRIER = 99,
				MY_CASTLE = 100,
				MY_FORWARD_CASTLE = 101,
				Movable = 102,
				Myself = 103,
				NATIONAL_MINE = AllyMine,
				NATIONAL_RADER = AllyRadar,
				NDT_TOWER = 106,
				NPC = 107,
				NPC_CARRIER = 108,
				NPC_GUARD = 109,
				Others = 110,
				PEACEGROUND = 111,
				PORT = 112,
				Planet = 113,
				RADAR_MINE = AllyRadar,
				RADAR_OTHER = AllyDepot,
				RESOURCES = 116,
				RESOURCE_ALLY_ENEMY = 117,
				RESOURCE_ISLE = 118,
				ROOTBASE_ALLY_ENEMY = 119,
				SELF = 120,
				SET_TOWER = 121,
				STARPORT = AllyFence,
				STORAGE = 123,
				Star = 124,
				Storage = 125,
				TERRITORY_ISLAND_MY = 126,
				WARSHIP = 127,
				WILD_BOSS = 128,
				WORLDMAP_CHALLENGE = 129,
				WORLDRAIDBOSS = 130,
				allyTerritory = 131,
				ISLE_FRIEND = Isle,
			}

			/// <summary>
			/// Both empire and isle targets map to Isle; any type not listed gives Empty.
			/// </summary>
			public static Occupancy ChangeIsleTypeToOccupancy( GameDefine.eWT_TARGET_ISLE_TYPE isleType )
			{
				switch ( isleType )
				{
					case GameDefine.eWT_TARGET_ISLE_TYPE.eEMPIRE		: return Occupancy.Isle;
					case GameDefine.eWT_TARGET_ISLE_TYPE.eISLE			: return Occupancy.Isle;
					case GameDefine.eWT_TARGET_ISLE_TYPE.eRESOURCE		: return Occupancy.Resource;
					case GameDefine.eWT_TARGET_ISLE_TYPE.eTRADECITY		: return Occupancy.TradeCity;
					default																: return Occupancy.Empty;
				}
			}

			/// <summary>
			/// One static builder shared by all callers, so text left from an earlier use stays
			/// until cleared.
			/// </summary>
			public static StringBuilder			strBuilder = new StringBuilder(128);

			/// <summary>
			/// All bits zero: water, unoccupied, an origin cell, not instantiated, instance id 0.
			/// </summary>
			public static FieldCell				Empty = new FieldCell( );

			/// <summary>
			/// For example, (12, 345) gives 1200345. Keys stay distinct only while y is within 0 to
			/// 99999, and x * 100000 must fit in an int, so x can go up to 21474.
			/// </summary>
			public static int GetPosKey( int x, int y ) { return x * 100000 + y; }
			public static int GetPosKey( Point pnt ) { return pnt.x * 100000 + pnt.y; }
			/// <summary>
			/// Float coordinates are cast to int, which truncates toward zero.
			/// </summary>
			public static int GetPosKey( Vector2 v2 ) { return GetPosKey( ( int )v2.x, ( int )v2.y ); }
			/// <summary>
			/// Uses x and z, so a 3D position maps onto the ground plane and its height is ignored.
			/// </summary>
			public static int GetPosKey( Vector3 v3 ) { return GetPosKey( ( int )v3.x, ( int )v3.z ); }
		}

		/// <summary>
		/// Bit layout: bit 0 terrain, bits 1 to 4 occupancy, bits 5 and 6 boundary direction, bit 7
		/// instance flag, bits 8 to 16 single flags, and the upper 16 bits the instance id. Each
		/// bool accessor tests, sets or clears only its own bit.
		/// </summary>
		public struct FieldCell
		{
			/// <summary>
			/// The values are already shifted into bits 5 and 6, so SetDirOrigin ORs them in
			/// without shifting.
			/// </summary>
			public enum Bound
			{
				Orgin		= 0 << 5,
				Left		= 1 << 5,
				Down		= 2 << 5,
				LeftDown	= 3 << 5,
			}

			private const uint MASK_PROP_MAP	= 1 << 0;					// land or water
			private const uint MASK_PROP_OCC	= 0xf << 1;					// occupancy
			private const uint MASK_BOUNDARY	= 0x3 << 5;					// boundary direction
			private const uint MASK_INSTANCE	= 1 << 7;					// instantiate or not

			private const uint MASK_FIRE_ISL	= 1 << 8;					// burning island
			private const uint MASK_SHIELDED	= 1 << 9;					// shielded
			private const uint MASK_ASSAULT		= 1 << 10;
			private const uint MASK_JPBOUNDS	= 1 << 11;					// boundary
			private const uint MASK_JPCORNER	= 1 << 12;					// corner
			private const uint MASK_JPTUNNEL	= 1 << 13;					// tunnel
			
			private const uint MASK_CAREZONE	= 1 << 14;					// it's okay - for client-side effect
			private const uint MASK_SLOWZONE	= 1 << 15;					// slowing - for client-side effect
			private const uint MASK_SMOKE_ISL	= 1 << 16;					// smoking island

			private const uint MASK_PROP_IID	= 0xffff0000;				// instanceID

			public uint	bitFields { get; private set; }

			public FieldCell( uint val ) { bitFields = val; }

			public bool isWater	{ get { return ( bitFields & MASK_PROP_MAP ) == 0; } }
			public bool isEmptyWater	{ get { return !isOccupying && isWater; } }
			/// <summary>
			/// True for any nonzero occupancy; Empty and its aliases read false.
			/// </summary>
			public bool isOccupying	{ get { return ( bitFields & MASK_PROP_OCC ) != 0; } } 
			public bool slowZone	{ get { return ( bitFields & MASK_SLOWZONE ) != 0; } set { if ( value ) bitFields |= MASK_SLOWZONE; else bitFields &= ~MASK_SLOWZONE; } }
			public bool careZone	{ get { return ( bitFields & MASK_CAREZONE ) != 0; } set { if ( value ) bitFields |= MASK_CAREZONE; else bitFields &= ~MASK_CAREZONE; } }
			public bool instantiate	{ get { return ( bitFields & MASK_INSTANCE ) != 0; } set { if ( value ) bitFields |= MASK_INSTANCE; else bitFields &= ~MASK_INSTANCE; } }
			/// <summary>
			/// The setter keeps the low 16 bits. For example, bitFields 0x00000083 with instanceId
			/// 5 becomes 0x00050083.
			/// </summary>
			public ushort instanceId { get { return ( ushort )( bitFields >> 16 ); } set { bitFields = ( uint )( bitFields & 0xffff | ( value << 16 ) ); } }
			public Field.Property property	{ get { return ( Field.Property )( bitFields & MASK_PROP_MAP ); } set { bitFields = bitFields & ~MASK_PROP_MAP | ( uint )( value ); } }
			/// <summary>
			/// Stored one bit up. Isle (6) is written as 6 &lt;&lt; 1 = 12, and the getter shifts
			/// it back down.
			/// </summary>
			public Field.Occupancy occupancy { get { return ( Field.Occupancy )( ( bitFields & MASK_PROP_OCC ) >> 1 ); } set { bitFields = bitFields & ~MASK_PROP_OCC | ( uint )value << 1; } }
			public bool jumpoint	{ get { return ( bitFields & MASK_JPCORNER ) != 0; } set { if ( value ) bitFields |= MASK_JPCORNER; else bitFields &= ~MASK_JPCORNER; } }
			public bool boundary	{ get { return ( bitFields & MASK_JPBOUNDS ) != 0; } set { if ( value ) bitFields |= MASK_JPBOUNDS; else bitFields &= ~MASK_JPBOUNDS; } }
			public bool fire		{ get { return ( bitFields & MASK_FIRE_ISL ) != 0; } set { if ( value ) bitFields |= MASK_FIRE_ISL; else bitFields &= ~MASK_FIRE_ISL; } }
			public bool smoke		{ get { return ( bitFields & MASK_SMOKE_ISL ) != 0; } set { if ( value ) bitFields |= MASK_SMOKE_ISL; else bitFields &= ~MASK_SMOKE_ISL; } }
			public bool shield		{ get { return ( bitFields & MASK_SHIELDED ) != 0; } set { if ( value ) bitFields |= MASK_SHIELDED; else bitFields &= ~MASK_SHIELDED; } }
			public bool assault	{ get { return ( bitFields & MASK_ASSAULT ) != 0; } set { if ( value ) bitFields |= MASK_ASSAULT; else bitFields &= ~MASK_ASSAULT; } }

			/// <summary>
			/// Zero boundary bits mean the cell is its own origin; Left, Down or LeftDown mark a
			/// cell that belongs to a neighbour.
			/// </summary>
			public bool isOrigin	{ get { return ( bitFields & MASK_BOUNDARY ) == 0; } }
			public uint flagOriginDir { get { return bitFields & MASK_BOUNDARY; } }
			/// <summary>
			/// Clears both boundary bits before ORing, so passing Orgin turns the cell back into an
			/// origin.
			/// </summary>
			public void SetDirOrigin( FieldCell.Bound bound ) { bitFields = bitFields & ~MASK_BOUNDARY | ( uint )bound; }

			public bool jptunnel	{ get { return ( bitFields & MASK_JPTUNNEL ) != 0; } set { if ( value ) bitFields |= MASK_JPTUNNEL; else bitFields &= ~MASK_JPTUNNEL; } }

			public override string ToString() { return string.Format( "{0} : {1} {2}", bitFields, property, occupancy ); }
		}

		///	<summary>
		///	FieldCoord
		///
		///	garbage-less.
		///	local to block coordination class
		///	</summary>
		public struct FieldCoord
		{
			public int		cellx { get; private set; }
			public int		celly { get; private set; }
			public int		blockx { get; private set; }
			public int		blocky { get; private set; }
			public int		localx { get; private set; }
			public int		localy { get; private set; }
			public int		blockIdx { get; private set; }
			public int		localIdx { get; private set; }

			/// <summary>
			/// Compares only block coordinates; the cells can differ.
			/// </summary>
			public bool		isSameArea( FieldCoord coord ) { return blockx == coord.blockx && blocky == coord.blocky; }

			/// <summary>
			/// Example with BLOCK_CELL_SIZE 32 and BLOCK_DIVIDER 8: cell (70, 40) gives block (2,
			/// 1), local (6, 8), blockIdx 1 * 8 + 2 = 10 and localIdx 8 * 32 + 6 = 262.
			/// </summary>
			public FieldCoord( int x, int y, FieldMap fmap )
			{
				cellx = x;
				celly = y;
				// With a zero block size, block and local coordinates are all 0, so blockIdx and
				// localIdx both come out 0.
				blockx = fmap.BLOCK_CELL_SIZE == 0 ? 0 : x / fmap.BLOCK_CELL_SIZE;
				blocky = fmap.BLOCK_CELL_SIZE == 0 ? 0 : y / fmap.BLOCK_CELL_SIZE;
				localx = fmap.BLOCK_CELL_SIZE == 0 ? 0 : x % fmap.BLOCK_CELL_SIZE;
				localy = fmap.BLOCK_CELL_SIZE == 0 ? 0 : y % fmap.BLOCK_CELL_SIZE;
				blockIdx = blocky * fmap.BLOCK_DIVIDER + blockx;
				localIdx = localy * fmap.BLOCK_CELL_SIZE + localx;
			}

			/// <summary>
			/// Produces the top-left cell of the block with local position 0. For example, with
			/// divider 8 and size 32, block 10 gives cell (64, 32).
			/// </summary>
			public FieldCoord( int blockIdx, FieldMap fmap )
			{
				blockx = blockIdx % fmap.BLOCK_DIVIDER;
				blocky = blockIdx / fmap.BLOCK_DIVIDER;
				cellx = blockx * fmap.BLOCK_CELL_SIZE;
				celly = blocky * fmap.BLOCK_CELL_SIZE;
				localx = 0;
				localy = 0;
				this.blockIdx = blocky * fmap.BLOCK_DIVIDER + blockx;
				localIdx = localy * fmap.BLOCK_CELL_SIZE + localx;
			}

			public int	posKey { get { return Field.GetPosKey( cellx, celly ); } }

			public void	Reset( )
			{
				// -1 in every field marks a coordinate as unset; no real cell has negative
				// indices.
				cellx = cellx = celly = blockx = blocky = localx = localy = blockIdx = localIdx = -1;
			}

			public override string ToString( )
			{
				return string.Format( "BLOCK({0}, {1}) : {2}", blockx, blocky, blockIdx );
			}
		}
	}
}

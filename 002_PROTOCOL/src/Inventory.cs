/*
 * Keeps the client-side copy of the player's stackable items, equipment records and "new" markers,
 * and builds the item requests sent to the server. SetItem and SetItemNum send kinds 100000–199999
 * and 200000–209999 to TreasureInven; other kinds are stored in m_items and raise onUpateItem, and
 * SetItemNum also notifies onChangeForge listeners for forge-enchant items. Equipment records live
 * in m_equipments, except a just-crafted or disassembling record, which SetEquipment parks in its
 * own field; SetEquipmentState moves records between these places. Item and equipment option data
 * become buffs on two BuffTables assigned from outside. Several filters return shared cache lists
 * that the next call refills.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using FlatBuffers;
using Random = UnityEngine.Random;
using GameLogic.BuffEx;
using System.Text;

/// <summary>
/// One stackable entry: an item kind and its count. A kind of 0 or below is treated as "no item" by
/// the inventory filters.
/// </summary>
public class Item
{
    // Treasure set kinds of pack items: the start reward is set 4, the one the treasure tutorial waits for.
    public enum ePackItemType { START_REWARD = 4, }

    public int kind;
    public int num;

    public Item()
    {
        kind = 0;
        num = 0;
    }

    public Item( Item _item )
    {
        kind = _item.kind;
        num = _item.num;
    }

    public Item( int _kind , int _num )
    {
        kind = _kind;
        num = _num;
    }

    public void Clear()
    {
        kind = 0;
        num = 0;
    }
}

/// <summary>
/// Singleton inventory. m_items holds at most one entry per kind when it is filled through SetItem,
/// SetItemNum or AddItemNum, because each of them looks up an existing entry before adding a new
/// one.
/// </summary>
public class Inventory : NrTSingleton< Inventory >
{
    public enum EQUIPMENT_OPTION
    {
        NORMAL, // 일반옵션 
        UNIQUE, // 독특한 옵션
    }

    /// <summary>
    /// Several names alias the same value, so a record's byte _state holds only 0 (UNEQUIP), 1
    /// (EQUIP), 2 (CRAFTED) or 3 (DISASSEMBLING). Comparisons in this class cast these members to
    /// byte or int.
    /// </summary>
    public enum EQUIPMENT_STATE
    {
        UNEQUIP,
        EQUIP,
        CRAFTED,         // 방금 제작한 상태.
        DISASSEMBLING,   // 분해하는 상태.
        KEEPING = UNEQUIP,
        NORMAL = UNEQUIP,
        EQUIPPED = EQUIP,
        EQUIP_STATE_EQUIP = EQUIP,
        EQUIP_STATE_NOT_EQUIP = UNEQUIP,
        EXTENDED = EQUIP,
        ON = EQUIP,
        STOCKED = CRAFTED,
    }

    /// <summary>
    /// Raised with the kind and the new count after a plain item changes. When the count drops to 0
    /// or below, it is still raised with that count, after the entry has been removed.
    /// </summary>
    public event Action< int , int > onUpateItem;
    public GameLogic.BuffEx.BuffTable ItemActiveBuffTable { get; set; }
    public GameLogic.BuffEx.BuffTable EquipmentBuffTable { get; set; }
    
    public TreasureInventory TreasureInven { get; private set; }
    /// <summary>
    /// Receives the debug text built for item kinds below 1000. Nothing is logged while it is null.
    /// </summary>
    public Action< string > logCallback { protected get ; set; }

    /// <summary>
    /// The just-crafted record. SetEquipment keeps it here and not in m_equipments until its state
    /// changes.
    /// </summary>
    private PROTOCOL.COMMON.EQUIPMENT_INFO _craftedEquipment = null;
    /// <summary>
    /// The record being disassembled. It may also still be in m_equipments when SetEquipmentState
    /// switched it in place.
    /// </summary>
    private PROTOCOL.COMMON.EQUIPMENT_INFO _disassemblingEquipment = null;

    #region Events
    /// <summary>
    /// Listeners called by ProcessForgeItem, in list order, for each forge-enchant count change
    /// made through SetItemNum.
    /// </summary>
    public List< Action< int , int > > onChangeForge = new List< Action< int , int > >();
    #endregion

    private List<Item> m_items = new List<Item>();
    private List<PROTOCOL.COMMON.EQUIPMENT_INFO> m_equipments = new List<PROTOCOL.COMMON.EQUIPMENT_INFO>();

    /// <summary>
    /// Shared builder for log text. Each user resets Length to 0 before formatting, so the text
    /// from one call never carries into the next.
    /// </summary>
    private static StringBuilder localstr = new StringBuilder(128);

    /// <summary>
    /// The constructor is private, so code outside the class cannot call new on it. TreasureInven
    /// is created here and its setter is private, so it is never null afterwards.
    /// </summary>
    private Inventory()
    {
        TreasureInven = new TreasureInventory();
    }

    #region Check Function
    /// <summary>
    /// True while a crafted record is parked. It stays true until SetEquipmentState moves the
    /// record out or EquipmentClear drops it.
    /// </summary>
    public bool CheckEquipmentComplete()
    {
        if( _craftedEquipment != null )
        {
            return true;
        }

        return false;
    }
    #endregion

    #region Initialize
    public bool Initialize()
    {
        return true;
    }

    public void ItemClear()
    {
        m_items.Clear();
        TreasureInven.Clear();
    }

    /// <summary>
    /// Walks backwards so that removing an entry does not shift entries that have not been checked
    /// yet. It removes kinds at or above minItemKind that are either below maxItemKind or at least
    /// 400000. For example, with (1, 1000), kinds 500 and 450000 are removed and 200000 is kept.
    /// </summary>
    public void ItemClear( int minItemKind , int maxItemKind )
    {
        int len = m_items.Count;
        for( int i = len - 1 ; i >= 0 ; --i )
        {
            if( minItemKind <= m_items[ i ].kind && ( m_items[ i ].kind < maxItemKind || 400000 <= m_items[ i ].kind ) )
            {
                m_items.Remove( m_items[ i ] );
            }
        }
    }

    /// <summary>
    /// The list is emptied first, and then Clear is called on each parked record before its field
    /// is set to null.
    /// </summary>
    public void EquipmentClear()
    {
        m_equipments.Clear();

        if( _craftedEquipment != null )
        {
            _craftedEquipment.Clear();
            _craftedEquipment = null;
        }

        if( _disassemblingEquipment != null )
        {
            _disassemblingEquipment.Clear();
            _disassemblingEquipment = null;
        }
    }

    /// <summary>
    /// Resets items, treasures, equipment and both cache lists. The three New*Kinds lists are left
    /// unchanged.
    /// </summary>
    public void AllClear()
    {
        ItemClear();
        EquipmentClear();
        TreasureInven.Clear();

        _tempItems.Clear();
        _listEquips_ForCache.Clear();
    }
    #endregion

    #region General
    /// <summary>
    /// Returns the live list, not a copy, so a caller that edits it changes the inventory directly.
    /// </summary>
    public List< Item > GetAllItem()
    {
        return m_items;
    }
    #endregion

    #region Equipment
    public List< PROTOCOL.COMMON.EQUIPMENT_INFO > GetEquipments()
    {
        return m_equipments;
    }

    /// <summary>
    /// Returns the first record in m_equipments that matches both the state and the slot type. The
    /// crafted and disassembling fields are not searched, so a CRAFTED state only matches a record
    /// that was put into the list by some other path.
    /// </summary>
    public PROTOCOL.COMMON.EQUIPMENT_INFO GetEquipInfo( EQUIPMENT_STATE equipState , short equipType )
    {
        List<PROTOCOL.COMMON.EQUIPMENT_INFO> allEquipment = GetEquipments();
        for( int i = 0 ; i < allEquipment.Count ; ++i )
        {
            PROTOCOL.COMMON.EQUIPMENT_INFO targetEquipment = allEquipment[ i ] as PROTOCOL.COMMON.EQUIPMENT_INFO;
            if( targetEquipment == null )
            {
                continue;
            }

            if( ( targetEquipment._state == ( byte )equipState ) && ( targetEquipment._type == equipType ) )
            {
                return targetEquipment;
            }
        }

        return null;
    }
    #endregion

    #region Get
   
    /// <summary>
    /// Reused result buffer. Each call to GetEquipmentsExceptDisassemble clears it, so an earlier
    /// result changes when the method is called again.
    /// </summary>
    private List<PROTOCOL.COMMON.EQUIPMENT_INFO> _listEquips_ForCache = new List<PROTOCOL.COMMON.EQUIPMENT_INFO>();
    /// <summary>
    /// Copies every listed record whose state is not DISASSEMBLING into the shared buffer, keeping
    /// list order. The parked crafted record is never included.
    /// </summary>
    public List<PROTOCOL.COMMON.EQUIPMENT_INFO> GetEquipmentsExceptDisassemble()
    {
        _listEquips_ForCache.Clear();
        for( int i = 0 ; i < m_equipments.Count ; ++i )
        {
            if( m_equipments[ i ]._state == ( int )EQUIPMENT_STATE.DISASSEMBLING )
            {
                continue;
            }

            _listEquips_ForCache.Add( m_equipments[ i ] );
        }

        return _listEquips_ForCache;
    }

    /// <summary>
    /// Shared by GetItems and by GetItem(type, useType), so calling either one clears the list
    /// returned earlier by the other.
    /// </summary>
    private List<Item> _tempItems = new List<Item>();
    /// <summary>
    /// With i_ignoreType false, keeps items whose table type equals i_itemType. With i_ignoreType
    /// true, keeps every other type. Entries that are null, have a kind of 0 or below, or are
    /// missing from ItemInfo are skipped either way.
    /// </summary>
    public List< Item > GetItems( DEFINE.GameDefine.eITEM_TYPE i_itemType , bool i_ignoreType = false )
    {
        _tempItems.Clear();
        for( int i = 0 ; i < m_items.Count ; ++i )
        {
            Item targetItem = m_items[ i ];
            if( targetItem == null )
            {
                continue;
            }

            // 아이템 아닌거 예외처리
            if( 0 >= targetItem.kind )
            {
                continue;
            }

            Datas.ItemInfoData info = Datas.ItemInfo.Find( targetItem.kind );
            if( null == info )
            {
                continue;
            }

            // ignoreType 이 true면 i_itemType 아니어야 오픈
            if( i_ignoreType )
            {
                if( info.Type == ( int )i_itemType )
                {
                    continue;
                }
            }
            else if( info.Type != ( int )i_itemType )
            {
                continue;
            }

            _tempItems.Add( targetItem );
        }

        return _tempItems;
    }

    public List< TreasureInventory.TreasureItem > GetTreasureItems()
    {
        return TreasureInven.GetTreasureItems();
    }

    public List< TreasureInventory.Treasure > GetTreasures()
    {
        return TreasureInven.GetTreasures();
    }
    #endregion

    #region Set
    /// <summary>
    /// Overwrites the stored count and returns true for any positive kind, including treasure
    /// kinds. A count of 0 or below removes the entry. An absent kind is first added as a new entry
    /// and then removed in the same call, so only the event fires.
    /// </summary>
    public bool SetItem( int kind , int num )
    {
        if( 0 >= kind )
        {
            return false;
        }

        if( ProcessTreasure( kind , num ) )
        {
            //nop
        }
        else
        {
            Item item = null;
            for( int i = 0 ; i < m_items.Count ; ++i )
            {
                if( m_items[ i ].kind == kind )
                {
                    item = m_items[ i ];
                    break;
                }
            }

            if( null == item )
            {
                item = new Item();
                m_items.Add( item );
            }

            item.kind = kind;
            item.num = num;

            if( item.num <= 0 )
            {
                m_items.Remove( item );
            }

            // Fires even when the entry was just removed, so listeners can see a count of 0 or a
            // negative count.
            if( null != onUpateItem )
            {
                onUpateItem( item.kind , item.num );
            }
        }

        // Only kinds below 1000 are logged. The log shows the requested count, not the stored one.
        if( kind < 1000 )
        {
            LogToast( kind , num , "SetItem" );
        }

        return true;
    }

    /// <summary>
    /// Formats "name() | Kind [Count]: kind [num]" into the shared builder. The string is built
    /// even when no callback is set.
    /// </summary>
    public void LogToast( int kind , int num , string callfuncname )
    {
        localstr.Length = 0;

        string msg = localstr.AppendFormat( "{0}() | Kind [Count]: {1} [{2}]" ,
            callfuncname ,
            kind ,
            num ).ToString();

        if( null != logCallback )
        {
            logCallback( msg );
        }
    }

    /// <summary>
    /// Like SetItem, but a missing kind with a count of 0 or below creates nothing and fires no
    /// event. It also passes the new count to ProcessForgeItem for non-treasure kinds.
    /// </summary>
    public bool SetItemNum( int kind , int num )
    {
        if( 0 >= kind )
        {
            return false;
        }

        if( ProcessTreasure( kind , num ) )
        {
            //nop
        }
        else
        {
            Item item = GetItem( kind );
            if( null == item )
            {
                if( 0 < num )
                {
                    item = new Item( kind , num );
                    m_items.Add( item );
                }
            }
            else
            {
                item.num = num;
                if( item.num <= 0 )
                {
                    m_items.Remove( item );
                }
            }

            if( null != onUpateItem && null != item )
            {
                onUpateItem( item.kind , item.num );
            }

            ProcessForgeItem( kind , num );
        }

        if( kind < 1000 )
        {
            localstr.Length = 0;

            string msg = localstr.AppendFormat( "SetItemNum() | Kind [Count]: {0} [{1}]" ,
            kind ,
            num ).ToString();

            if( null != logCallback )
            {
                logCallback( msg );
            }
        }

        return true;
    }

    /// <summary>
    /// Applies a signed delta and skips the treasure routing, so treasure kinds are stored in
    /// m_items here. For example, a stored 5 plus -5 gives 0: the entry is removed and onUpateItem
    /// receives (kind, 0). A missing kind with a delta of 0 or below is ignored.
    /// </summary>
    public bool AddItemNum( int kind , int num )
    {
        if( 0 >= kind )
        {
            return false;
        }

        Item item = GetItem( kind );
        if( null == item )
        {
            if( 0 < num )
            {
                item = new Item( kind , num );
                m_items.Add( item );
            }
        }
        else
        {
            item.num += num;
            if( item.num <= 0 )
            {
                m_items.Remove( item );
            }
        }

        if( null != onUpateItem && null != item )
        {
            onUpateItem( item.kind , item.num );
        }

        if( kind < 1000 )
        {
            localstr.Length = 0;

            string msg = localstr.AppendFormat( "AddItemNum() | Kind [Count]: {0} [{1}]" ,
            kind ,
            num ).ToString();

            if( null != logCallback )
            {
                logCallback( msg );
            }
        }

        return true;
    }

    /// <summary>
    /// Reads only m_items, so treasure kinds sent to TreasureInven by SetItem or SetItemNum read as
    /// 0 here.
    /// </summary>
    public int GetItemNum( int kind )
    {
        Item item = GetItem( kind );
        if( null == item )
        {
            return 0;
        }

        return item.num;
    }

    /// <summary>
    /// Looks up the first treasure with the given Kind in TreasureInven and returns its Count, or 0
    /// when there is none.
    /// </summary>
    public int GetTreasureItemNum( int kind )
    {
        List< TreasureInventory.Treasure > treaues = GetTreasures();
        TreasureInventory.Treasure treasure = null;

        for( int i = 0 ; i < treaues.Count ; i++ )
        {
            if( treaues[ i ].Kind == kind )
            {
                treasure = treaues[ i ];
                break;
            }
        }

        if( null == treasure )
        {
            return 0;
        }

        return treasure.Count;
    }

    /// <summary>
    /// Adds up the counts of every entry with this kind. When each kind has a single entry, the
    /// result equals GetItemNum.
    /// </summary>
    public int GetItemKindNum( int kind )
    {
        int totalNum = 0;
        for( int i = 0 ; i < m_items.Count ; ++i )
        {
            if( m_items[ i ].kind == kind )
                totalNum += m_items[ i ].num;
        }

        return totalNum;
    }

    /// <summary>
    /// Keeps items whose table row matches both the type and the use type. It writes into the same
    /// shared _tempItems buffer as GetItems.
    /// </summary>
    public List< Item > GetItem( DEFINE.GameDefine.eITEM_TYPE itemType ,
        DEFINE.GameDefine.eITEM_USE_TYPE useType )
    {
        _tempItems.Clear();
        for( int i = 0 ; i < m_items.Count ; ++i )
        {
            Item targetItem = m_items[ i ];
            if( targetItem == null )
            {
                continue;
            }

            // 아이템 아닌거 예외처리
            if( 0 >= targetItem.kind )
            {
                continue;
            }

            Datas.ItemInfoData info = Datas.ItemInfo.Find( targetItem.kind );
            if( null == info )
            {
                continue;
            }

            if( info.Type == ( int )itemType && info.UseType == ( int )useType )
            {
                _tempItems.Add( targetItem );
            }
        }

        return _tempItems;
    }

    /// <summary>
    /// Linear search. Returns the first live entry with this kind, or null.
    /// </summary>
    public Item GetItem( int kind )
    {
        for( int i = 0 ; i < m_items.Count ; ++i )
        {
            if( m_items[ i ].kind == kind )
                return m_items[ i ];
        }

        return null;
    }

    /// <summary>
    /// Returns the table row, not the inventory entry, of the first KEY-type item whose UseType
    /// matches. Item counts are not checked.
    /// </summary>
    public Datas.ItemInfoData GetKeyItem( DEFINE.GameDefine.eKEYITEM_TYPE keyitemType )
    {
        for( int i = 0 ; i < m_items.Count ; ++i )
        {
            Datas.ItemInfoData info = Datas.ItemInfo.Find( m_items[ i ].kind );
            if( null == info )
            {
                continue;
            }

            if( info.Type == ( int )DEFINE.GameDefine.eITEM_TYPE.KEY )
            {
                if( info.UseType == ( int )keyitemType )
                {
                    return info;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Ticket rows keep their ticket type in Value1. Kinds missing from ItemInfo are logged as
    /// errors and skipped, and the first matching entry is returned.
    /// </summary>
    public Item GetTicket( DEFINE.GameDefine.eTICKET_TYPE eType )
    {
        for( int i = 0 ; i < m_items.Count ; ++i )
        {
            Datas.ItemInfoData info = Datas.ItemInfo.Find( m_items[ i ].kind );
            if( null == info )
            {
                NDebug.LogError( "ItemInfo 테이블에 없는 아이템 kind : " + m_items[ i ].kind );

                continue;
            }

            if( info.Type == ( int )DEFINE.GameDefine.eITEM_TYPE.TICKET )
            {
                if( info.Value1 == ( int )eType )
                {
                    return m_items[ i ];
                }
            }
        }

        return null;
    }
    #endregion

    #region NewItem check Set
    /// <summary>
    /// Kinds flagged as new. The server list replaces it through SetNewItemKinds, and
    /// ReqRemoveNewItem sends it back.
    /// </summary>
    public List<int> NewItemKinds = new List<int>(); 
    public void SetNewItemKinds( List<int> kinds )
    {
        NewItemKinds.Clear();
        NewItemKinds.AddRange( kinds );
    }

    /// <summary>
    /// Appends only kinds that IsNewItem does not already report, so a batch with repeats adds each
    /// positive kind once.
    /// </summary>
    public void AddNewItemKind( List<int> kinds )
    {
        for( int i = 0 ; i < kinds.Count ; ++i )
        {
            if( IsNewItem( kinds[ i ] ) )
            {
                continue;
            }

            NewItemKinds.Add( kinds[ i ] );
        }
    }

    /// <summary>
    /// Removes only the first occurrence of the kind and then returns.
    /// </summary>
    public void RemoveNewItemKind( int kind )
    {
        for( int i = 0 ; i < NewItemKinds.Count ; ++i )
        {
            if( NewItemKinds[ i ] == kind )
            {
                NewItemKinds.Remove( NewItemKinds[ i ] );
                return;
            }
        }
    }

    /// <summary>
    /// Sends the whole list for deletion. The local list is not emptied here.
    /// </summary>
    public void ReqRemoveNewItem()
    {
        SEND_SERVER_DELETE_NEWITEM_REQ( NewItemKinds );
    }

    public void ReqRemoveNewEquip()
    {
        SEND_SERVER_DELETE_NEWITEM_REQ( NewEquipKinds );
    }

    public void ReqRemoveNewMaterial()
    {
        SEND_SERVER_DELETE_NEWITEM_REQ( NewMaterialKinds );
    }

    /// <summary>
    /// List.Find returns the matching value itself, or 0 when there is no match. The comparison
    /// with 0 is therefore true only for a positive kind that is in the list.
    /// </summary>
    public bool IsNewItem( int kind )
    {
        return NewItemKinds.Find( ( first ) => first.Equals( kind ) ) > 0;
    }

    /// <summary>
    /// Sums the three marker lists: items, materials and equipment.
    /// </summary>
    public int NewItemCount()
    {
        return NewItemKinds.Count + NewMaterialKinds.Count + NewEquipKinds.Count;
    }

    #endregion


    #region NewEquip check Set
    /// <summary>
    /// Kinds of equipment flagged as new. It follows the same rules as NewItemKinds.
    /// </summary>
    public List<int> NewEquipKinds = new List<int>();
    public void SetNewEquipKinds( List<int> kinds )
    {
        NewEquipKinds.Clear();
        NewEquipKinds.AddRange( kinds );
    }

    public void AddNewEquipKind( List<int> kinds )
    {
        for( int i = 0 ; i < kinds.Count ; ++i )
        {
            if( IsNewEquip( kinds[ i ] ) )
            {
                continue;
            }

            NewEquipKinds.Add( kinds[ i ] );
        }
    }

    public void RemoveNewEquipKind( int kind )
    {
        for( int i = 0 ; i < NewEquipKinds.Count ; ++i )
        {
            if( NewEquipKinds[ i ] == kind )
            {
                NewEquipKinds.Remove( NewEquipKinds[ i ] );
                return;
            }
        }
    }

    /// <summary>
    /// Same Find test as IsNewItem: true only for a positive kind that is present.
    /// </summary>
    public bool IsNewEquip( int kind )
    {
        return NewEquipKinds.Find( ( first ) => first.Equals( kind ) ) > 0;
    }
    #endregion

    #region Crafting
    /// <summary>
    /// Assigning a non-null record while another is held logs an error but still replaces it.
    /// Assigning null is silent.
    /// </summary>
    public PROTOCOL.COMMON.EQUIPMENT_INFO CraftedEquipment
    {
        get
        {
            return _craftedEquipment;
        }
        set
        {
            if( value != null )
            {
                if( _craftedEquipment != null )
                {
                    Debug.LogError( "CraftedEquipment이 이미 존재합니다." );
                }
            }
            _craftedEquipment = value;
        }
    }
    #endregion

    #region Disassembling
    /// <summary>
    /// Same replace-and-log rule as CraftedEquipment.
    /// </summary>
    public PROTOCOL.COMMON.EQUIPMENT_INFO DisassemblingEquipment
    {
        get
        {
            return _disassemblingEquipment;
        }
        set
        {
            if( value != null )
            {
                if( _disassemblingEquipment != null )
                {
                    Debug.LogError( "DisassemblingEquipment이 이미 존재합니다." );
                }
            }
            _disassemblingEquipment = value;
        }
    }
    #endregion

    #region Equipment Set,Deletet,Get
    /// <summary>
    /// Records in the CRAFTED or DISASSEMBLING state are parked in their fields and not added to
    /// the list. Any other record updates the listed record with the same _id through Set, or is
    /// appended. The result is true for a parked or updated record, and false both for null and for
    /// a newly appended one.
    /// </summary>
    public bool SetEquipment( PROTOCOL.COMMON.EQUIPMENT_INFO i_value )
    {
        if( i_value == null )
        {
            return false;
        }

        if( i_value._state == ( int )EQUIPMENT_STATE.CRAFTED )
        {
            CraftedEquipment = i_value;

            return true;
        }
        if( i_value._state == ( int )EQUIPMENT_STATE.DISASSEMBLING )
        {
            DisassemblingEquipment = i_value;

            return true;
        }

        for( int i = 0 ; i < m_equipments.Count ; ++i )
        {
            PROTOCOL.COMMON.EQUIPMENT_INFO targetEquipment = m_equipments[ i ];
            if( targetEquipment == null )
            {
                continue;
            }

            if( targetEquipment._id != i_value._id )
            {
                continue;
            }

            targetEquipment.Set( i_value );

            return true;
        }

        m_equipments.Add( i_value );
        return false;
    }

    /// <summary>
    /// An id of 0 always gives null. Otherwise the parked crafted record is checked first, then the
    /// disassembling one, and then the list.
    /// </summary>
    public PROTOCOL.COMMON.EQUIPMENT_INFO GetEquipment( long i_id )
    {
        if( i_id == 0 )
        {
            return null;
        }

        if( CraftedEquipment != null && CraftedEquipment._id == i_id )
        {
            return CraftedEquipment;
        }
        else if( DisassemblingEquipment != null && DisassemblingEquipment._id == i_id )
        {
            return DisassemblingEquipment;
        }
        for( int i = 0 ; i < m_equipments.Count ; ++i )
        {
            PROTOCOL.COMMON.EQUIPMENT_INFO targetEquipment = m_equipments[ i ];
            if( targetEquipment == null )
            {
                continue;
            }

            if( targetEquipment._id != i_id )
            {
                continue;
            }

            return targetEquipment;
        }

        return null;
    }

    /// <summary>
    /// Removes only from m_equipments and returns true on the first _id match. It also drops
    /// DisassemblingEquipment when that field holds the same id; the crafted field is never
    /// touched.
    /// </summary>
    public bool DeleteEquipment( long i_id )
    {
        if( i_id == 0 )
        {
            return false;
        }

        for( int i = 0 ; i < m_equipments.Count ; ++i )
        {
            PROTOCOL.COMMON.EQUIPMENT_INFO targetEquipment = m_equipments[ i ];
            if( targetEquipment == null )
            {
                continue;
            }

            if( targetEquipment._id == i_id )
            {
                if( DisassemblingEquipment != null && DisassemblingEquipment._id == targetEquipment._id )
                {
                    DisassemblingEquipment = null;
                }
                m_equipments.Remove( targetEquipment );
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Changes the state in place on the given record. When it was CRAFTED, the crafted field is
    /// emptied before SetEquipment runs, so the record is filed under its new state without the
    /// "already exists" log. For example, CRAFTED to UNEQUIP leaves the crafted field null and puts
    /// the record in the list, either appended or merged by _id.
    /// </summary>
    public bool SetEquipmentState( PROTOCOL.COMMON.EQUIPMENT_INFO i_equipment , EQUIPMENT_STATE i_state )
    {
        if( i_equipment == null )
        {
            return false;
        }

        byte originState = i_equipment._state;
        i_equipment._state = ( byte )i_state;

        if( originState == ( byte )Inventory.EQUIPMENT_STATE.CRAFTED )
        {
            CraftedEquipment = null;
            SetEquipment( i_equipment );
        }

        // A record switched to DISASSEMBLING in place stays in m_equipments and is also held in
        // the field. This is why list scans filter on that state.
        if( i_state == Inventory.EQUIPMENT_STATE.DISASSEMBLING )
        {
            DisassemblingEquipment = i_equipment;
        }
        return true;
    }

    /// <summary>
    /// Reads only the states stored in m_equipments, not the DisassemblingEquipment field.
    /// </summary>
    public bool HasDisassemblingEquip()
    {
        foreach( PROTOCOL.COMMON.EQUIPMENT_INFO equipment in m_equipments )
        {
            if( equipment._state == ( byte )EQUIPMENT_STATE.DISASSEMBLING )
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// True if any listed record fits the slot type and is not being disassembled, whether or not
    /// it is already equipped.
    /// </summary>
    public bool HasEquipableEquipment(int slottype)
    {
        foreach( PROTOCOL.COMMON.EQUIPMENT_INFO equipment in m_equipments )
        {
            if( equipment._type == slottype && equipment._state != ( byte )EQUIPMENT_STATE.DISASSEMBLING )
            {
                return true;
            }
        }

        return false;
    }
    #endregion

    #region Other Item Get
    /// <summary>
    /// 인수로 넘어온 class의 값과 일치하는 아이템이 있는지 판단해주는 함수
    /// (dungeon 에 맞는 class값이랑 같은 ai kind와 같는 아이템을 찾아줄때 사용)
    /// </summary>
    /// <param name="grade"> AI class 넘버 </param>
    /// <returns> 입장권의 class 값과 같다면 item을 리턴해준다 </returns>
    public Item GetAITicket( int grade )
    {
        for( int i = 0 ; i < m_items.Count ; ++i )
        {
            var targetItem = m_items[ i ];

            if( targetItem == null || targetItem.kind <= 0 )
            {
                continue;
            }

            Datas.ItemInfoData info = Datas.ItemInfo.Find( targetItem.kind );

            if( null == info )
            {
                continue;
            }

            if( info.Type == ( int )DEFINE.GameDefine.eITEM_TYPE.TICKET )
            {
                if( ( int )DEFINE.GameDefine.eTICKET_TYPE.AI == info.Value1 )
                {
                    if( info.Value2 == grade )
                        return targetItem;
                }
            }
        }

        return null;
    }
    #endregion

    #region NewItem check Set
    /// <summary>
    /// Kinds of materials flagged as new. It follows the same rules as NewItemKinds.
    /// </summary>
    public List<int> NewMaterialKinds = new List<int>();
    public void SetNewMaterialKinds( List<int> kinds )
    {
        NewMaterialKinds.Clear();
        NewMaterialKinds.AddRange( kinds );
    }

    public void AddNewMaterialKind( List<int> kinds )
    {
        for( int i = 0 ; i < kinds.Count ; ++i )
        {
            if( IsNewMaterial( kinds[ i ] ) )
            {
                continue;
            }

            NewMaterialKinds.Add( kinds[ i ] );
        }
    }

    public void RemoveNewMaterialKind( int kind )
    {
        for( int i = 0 ; i < NewMaterialKinds.Count ; ++i )
        {
            if( NewMaterialKinds[ i ] == kind )
            {
                NewMaterialKinds.Remove( NewMaterialKinds[ i ] );
                return;
            }
        }
    }

    /// <summary>
    /// Same Find test as IsNewItem: true only for a positive kind that is present.
    /// </summary>
    public bool IsNewMaterial( int kind )
    {
        return NewMaterialKinds.Find( ( first ) => first.Equals( kind ) ) > 0;
    }
    #endregion

    #region Item Active Buff
    public void SetStatBuffData( DEFINE.GameDefine.eBUFF_STAT_KIND eStatKind , float value , float pecentage )
    {
        BuffUnit statBuffData;
        statBuffData = new BuffUnit();
        statBuffData.kind = ( int )eStatKind;

        if( 0 < value )
            statBuffData.value = value;
        if( 0 < pecentage )
            statBuffData.percentage = pecentage;
    }

    /// <summary>
    /// The item row's Value1 is passed as the buff key and Value2 as the percentage. Nothing
    /// happens for a non-positive kind or a missing row.
    /// </summary>
    public void SetItemActiveBuffData( int itemKind )
    {
        if( itemKind <= 0 )
        {
            return;
        }

        Datas.ItemInfoData dataInfo = Datas.ItemInfo.Find( itemKind );
        if( dataInfo == null )
        {
            return;
        }

        int iPercentage = dataInfo.Value2;

        // The buff is only added when ItemActiveBuffTable passes the IStatBuff test.
        if( ItemActiveBuffTable as IStatBuff )
        {
            ItemActiveBuffTable.AddBuff( dataInfo.Value1 , iPercentage );
        }
    }
    /// <summary>
    /// Removes the buff keyed by the row's Value1, the same key that SetItemActiveBuffData adds.
    /// </summary>
    public void DeleteItemActiveBuffData( int itemKind )
    {
        if( itemKind <= 0 )
        {
            return;
        }

        Datas.ItemInfoData dataInfo = Datas.ItemInfo.Find( itemKind );
        if( dataInfo == null )
        {
            return;
        }

        if( ItemActiveBuffTable as IStatBuff )
        {
            ItemActiveBuffTable.DeleteBuff( dataInfo.Value1 );
        }
    }

    public BuffTable GetItemActiveBuffTable()
    {
        return ItemActiveBuffTable;
    }

    /// <summary>
    /// Dereferences ItemActiveBuffTable directly, so the table must be assigned before this is
    /// called.
    /// </summary>
    public bool IsStat( DEFINE.GameDefine.eBUFF_STAT_KIND eBuffKind )
    {
        return ItemActiveBuffTable.Contains( ( int )eBuffKind );
    }
    #endregion

    #region Equipments Buff
    public BuffTable GetEquipmentsBuffTable()
    {
        return EquipmentBuffTable;
    }

    /// <summary>
    /// Counts the leading positive material kinds, up to six, and stops at the first kind of 0 or
    /// below. For kinds [5, 8, 0, 9, …], matVariety is 2, so 9 is never read. Each counted slot
    /// that has material data and a non-zero value or percentage adds one buff.
    /// </summary>
    public void SetEquipmentBuffData( PROTOCOL.COMMON.EQUIPMENT_INFO i_info )
    {
        if( i_info == null )
        {
            return;
        }

        int matVariety = 0;
        for( ; matVariety < 6 ; ++matVariety )
        {
            if( i_info._optMaterialKind[ matVariety ] <= 0 )
            {
                break;
            }
        }

        if( matVariety <= 0 )
        {
            return;
        }

        // double.Epsilon is the smallest positive double, so this test skips a slot only when both
        // of its numbers are exactly zero.
        double zeroDelta = double.Epsilon;
        for( int i = 0 ; i < matVariety ; ++i )
        {
            Datas.CraftEquipmentMaterialInfoData data =
                Datas.CraftEquipmentMaterialInfo.Find( i_info._optMaterialKind[ i ] );

            if( data == null )
            {
                continue;
            }

            double value = i_info._optValue[ i ];
            double percentage = i_info._optPercentage[ i ];
            if( Math.Abs( value ) <= zeroDelta && Math.Abs( percentage ) <= zeroDelta )
            {
                continue;
            }

            // The buff row is picked by the number of counted materials, not by slot index, so
            // every counted slot asks its own material row for the entry for that same count.
            Datas.BuffInfoData info = data.GetBuffInfo( matVariety );
            if( info != null )
            {
                EquipmentBuffTable.AddBuffByProperty( info.GetBuffProperty() , percentage , value );
            }
        }
    }

    /// <summary>
    /// Mirrors SetEquipmentBuffData step by step, deleting by the buff row's Uid. It must see the
    /// same option arrays to remove the same buffs that were added.
    /// </summary>
    public void DeleteEquipmentBuffData( PROTOCOL.COMMON.EQUIPMENT_INFO i_info )
    {
        if( i_info == null )
        {
            return;
        }

        int matVariety = 0;
        for( ; matVariety < 6 ; ++matVariety )
        {
            if( i_info._optMaterialKind[ matVariety ] <= 0 )
            {
                break;
            }
        }

        if( matVariety <= 0 )
        {
            return;
        }

        double zeroDelta = double.Epsilon;
        for( int i = 0 ; i < matVariety ; ++i )
        {
            Datas.CraftEquipmentMaterialInfoData data =
                Datas.CraftEquipmentMaterialInfo.Find( i_info._optMaterialKind[ i ] );

            if( data == null )
            {
                continue;
            }

            double value = i_info._optValue[ i ];
            double percentage = i_info._optPercentage[ i ];
            if( Math.Abs( value ) <= zeroDelta && Math.Abs( percentage ) <= zeroDelta )
            {
                continue;
            }

            Datas.BuffInfoData info = data.GetBuffInfo( matVariety );
            if( info != null )
            {
                EquipmentBuffTable.DeleteBuff( info.Uid );
            }
        }
    }
    #endregion

    #region CraftEquipment
    /// <summary>
    /// Fills the caller's list after clearing it. It keeps entries holding at least needcount units
    /// whose row is EQUIP_CRAFT_MATERIAL and whose Value1 points to a material row for the
    /// equipType slot.
    /// </summary>
    public void GetCraftMaterialItemList( List<Item> materialItemList , int equipType , int needcount )
    {
        //재료 아이템리스트 findType == 재료아이템 &&  equipType == 재료아이템 슬롯과 비교
        materialItemList.Clear();
        for( int i = 0 ; i < m_items.Count ; ++i )
        {
            if( m_items[ i ].num < needcount )
            {
                continue;
            }
            Datas.ItemInfoData item = Datas.ItemInfo.Find( m_items[ i ].kind );
            if( item == null )
            {
                continue;
            }


            if( item.Type == ( int )DEFINE.GameDefine.eITEM_TYPE.EQUIP_CRAFT_MATERIAL )
            {

                Datas.CraftEquipmentMaterialInfoData craftEquipmentMaterial = Datas.CraftEquipmentMaterialInfo.Find( item.Value1 );
                if( craftEquipmentMaterial == null )
                {
                    continue;
                }

                if(craftEquipmentMaterial.EquipmentSlot != equipType )
                {
                    continue;
                }

                materialItemList.Add( m_items[ i ] );
            }
        }
    }

    /// <summary>
    /// Same filter as GetCraftMaterialItemList, plus an exact match between the item row's Grade
    /// and materialGrade.
    /// </summary>
    public void GetCraftMaterialItemListByMaterialGrade( List< Item > materialItemList , int equipType , int materialGrade, int needcount )
    {
        materialItemList.Clear();
        for( int i = 0 ; i < m_items.Count ; ++i )
        {
            if( m_items[ i ].num < needcount )
            {
                continue;
            }

            Datas.ItemInfoData item = Datas.ItemInfo.Find( m_items[ i ].kind );
            if( item == null )
            {
                continue;
            }

            if( item.Type == ( int )DEFINE.GameDefine.eITEM_TYPE.EQUIP_CRAFT_MATERIAL )
            {
                Datas.CraftEquipmentMaterialInfoData craftEquipmentMaterial = Datas.CraftEquipmentMaterialInfo.Find( item.Value1 );
                if( craftEquipmentMaterial == null )
                {
                    continue;
                }

                if(craftEquipmentMaterial.EquipmentSlot != equipType )
                {
                    continue;
                }

                if( item.Grade != materialGrade )
                {
                    continue;
                }

                materialItemList.Add( m_items[ i ] );
            }
        }
    }

    private bool NeedCheckGrade( int materialGrade )
    {
        return materialGrade > 0;
    }
    #endregion

    #region LocalFuncs
    #region Event
    /// <summary>
    /// Runs only for FORGE_EQUIP_ENCHANT kinds. The listener count is read once before the loop, so
    /// listeners added during a callback are not called this time.
    /// </summary>
    void ProcessForgeItem( int kind , int num )
    {
        Datas.ItemInfoData info = Datas.ItemInfo.Find( kind );
        if( info == null )
        {
            return;
        }
        if( info.Type != ( int )DEFINE.GameDefine.eITEM_TYPE.FORGE_EQUIP_ENCHANT )
        {
            return;
        }

        int length = onChangeForge.Count;

        if( length > 0 )
        {
            for( int i = 0 ; i < length ; ++i )
            {
                onChangeForge[ i ]( kind , num );
            }
        }
    }
    #endregion
    #endregion

    #region Treasure
    /// <summary>
    /// Kinds from 210000 to 419999 (kind / 210000 == 1) are added to TreasureInven as treasures,
    /// and the call returns true. Any other kind returns false and nothing changes.
    /// </summary>
    public bool UseTreasure( int kind , int num )
    {
        if( kind / 210000 == 1 )
        {
            TreasureInven.AddTreasure( kind , num );
        }
        else
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Only the first entry of the kind decides. It returns true when that entry holds at least
    /// count units, and false when the kind is absent or the count is short.
    /// </summary>
    public bool GetUseEnable( int kind , int count )
    {
        for( int i = 0 ; i < m_items.Count ; ++i )
        {
            if( m_items[ i ].kind == kind )
            {
                if( m_items[ i ].num >= count )
                {
                    return true;
                }

                return false;
            }
        }

        return false;
    }

    /// <summary>
    /// Kinds 200000–209999 become treasure items, and kinds 100000–199999 become treasures; true
    /// means the kind was consumed here. A kind such as 250000 returns false and stays a plain
    /// item.
    /// </summary>
    private bool ProcessTreasure( int kind , int num )
    {
        if( kind / 200000 == 1 && kind < 210000 )
        {
            TreasureInven.AddTreasureItem( kind , num );
        }
        else if( kind / 100000 == 1 )
        {
            TreasureInven.AddTreasure( kind , num );
        }
        else
        {
            return false;
        }

        return true;
    }
    #endregion

    #region Old Packet 
    /// <summary>
    /// An empty list sends nothing. The packet is built inside MakePacket, so kinds is read when
    /// the delegate runs, not when it is created.
    /// </summary>
    private void SEND_SERVER_DELETE_NEWITEM_REQ( List< int > kinds )
    {
        if( kinds.Count == 0 )
        {
            return;
        }

        var fbb = NFlatBufferBuilder.FBB;

        Func<object> MakePacket = () =>
        {
            var items = PROTOCOL.FLATBUFFERS.GS_NEWITEM_DELETE_REQ.CreateItemKindVector( fbb , kinds.ToArray() );

            var log = PROTOCOL.FLATBUFFERS.GS_NEWITEM_DELETE_REQ.CreateGS_NEWITEM_DELETE_REQ( fbb , items );

            return log;
        };
        // The request is sent together with its matching acknowledgement id.
        NFlatBufferBuilder.SendBytes< PROTOCOL.FLATBUFFERS.GS_NEWITEM_DELETE_REQ >( PROTOCOL.GAME.ID.ePACKET_ID.GS_NEWITEM_DELETE_REQ , PROTOCOL.GAME.ID.ePACKET_ID.GS_NEWITEM_DELETE_ACK , MakePacket , false );
    }

    /// <summary>
    /// Wraps kind, count and the current count in a USE_ITEM table. The other two request fields
    /// are sent as 0.
    /// </summary>
    public void SEND_ITEM_USE_REQ( int kind , int count , int curItemCount )
    {

        Func<object> MakePacket = () =>
        {
            var useItem = PROTOCOL.FLATBUFFERS.USE_ITEM.CreateUSE_ITEM( NFlatBufferBuilder.FBB , kind , count , curItemCount );
            var log = PROTOCOL.FLATBUFFERS.GS_ITEM_USE_REQ.CreateGS_ITEM_USE_REQ( NFlatBufferBuilder.FBB , useItem , 0 , 0 );

            return log;
        };
        NFlatBufferBuilder.SendBytes< PROTOCOL.FLATBUFFERS.GS_ITEM_USE_REQ >( PROTOCOL.GAME.ID.ePACKET_ID.GS_ITEM_USE_REQ , PROTOCOL.GAME.ID.ePACKET_ID.GS_ITEM_USE_ACK ,MakePacket , false );
    }



    /// <summary>
    /// Sends only the kind and the number of units to use.
    /// </summary>
    public void SEND_ITEM_UNIT_USE_REQ( int kind , int useNum )
    {
        Func<object> MakePacket = () =>
        {
            var log = PROTOCOL.FLATBUFFERS.GS_ITEM_UNIT_USE_REQ.CreateGS_ITEM_UNIT_USE_REQ( NFlatBufferBuilder.FBB , kind , useNum );

            return log;
        };
        NFlatBufferBuilder.SendBytes< PROTOCOL.FLATBUFFERS.GS_ITEM_UNIT_USE_REQ >( PROTOCOL.GAME.ID.ePACKET_ID.GS_ITEM_UNIT_USE_REQ , PROTOCOL.GAME.ID.ePACKET_ID.GS_ITEM_UNIT_USE_ACK , MakePacket , false );
    }

    /// <summary>
    /// Sends the same USE_ITEM table as SEND_ITEM_USE_REQ, together with the requested equipment
    /// option value.
    /// </summary>
    public void SEND_ITEM_CREATE_EQUIPMENT_REQ( int kind , int count , int curItemCount , short equipOption )
    {

        Func<object> MakePacket = () =>
        {
            var useItem = PROTOCOL.FLATBUFFERS.USE_ITEM.CreateUSE_ITEM( NFlatBufferBuilder.FBB , kind , count , curItemCount );
            var log = PROTOCOL.FLATBUFFERS.GS_ITEM_CREATE_EQUIPMENTS_REQ.CreateGS_ITEM_CREATE_EQUIPMENTS_REQ( NFlatBufferBuilder.FBB , useItem , equipOption );

            return log;
        };
        NFlatBufferBuilder.SendBytes< PROTOCOL.FLATBUFFERS.GS_ITEM_CREATE_EQUIPMENTS_REQ >( PROTOCOL.GAME.ID.ePACKET_ID.GS_ITEM_CREATE_EQUIPMENTS_REQ , PROTOCOL.GAME.ID.ePACKET_ID.GS_ITEM_CREATE_EQUIPMENTS_ACK , MakePacket , false );
    }
    #endregion
}

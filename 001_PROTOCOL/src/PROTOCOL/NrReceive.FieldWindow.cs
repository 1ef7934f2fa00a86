/*
 * Handles the server's field-window packets for the main FIELD map. Each static handler reads the
 * incoming ByteBuffer into a pooled FlatBuffers table and logs and returns early if the FIELD map
 * is missing. It then turns the packet into calls on that map's managers. The info acknowledgement
 * does most of the work: it may clear the map, builds a FieldObjBuilder for each isle, deployed
 * carrier, monster house, resource site and guild building and adds or queues it, and registers
 * each fleet work with Territory and the map. It ends by notifying FlatBufferReceiver and
 * resolving a sector move reserved on the status dialog. The broadcast handlers apply single
 * changes: a guild building removal, one isle, or an isle move.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;
using DEFINE;
using NDream;
using GameLogic.Field;
using GameLogic;
using Datas;
using Occupancy = GameLogic.Field.Field.Occupancy;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

namespace PROTOCOL
{
    /// <summary>
    /// Flatbuffers 메시지 수신:필드 조정 윈도우
    /// </summary>
    partial class NrReceiveGame
    {
        /// <summary>
        /// Removes a guild building and its guild region from the field at the broadcast cell. When
        /// the building belongs to the user's own guild, it first resets that guild's
        /// required-asset entry for the building's kind and object.
        /// </summary>
        public static void GS_FIELD_WINDOW_GUILD_REMOVE_BROADCASTING_NFY(ByteBuffer bytebuff)
        {
            // The pool supplies the table object that GetRoot reads into, and GSB reads from it
            // until the method ends. Disposal therefore sits in the finally block, which also runs
            // on the early return and on any exception.
            var pool_GSB = new PacketPool<GS_FIELD_WINDOW_GUILD_REMOVE_BROADCASTING_NFY>();
            try
            {
                var GSB = PROTOCOL.FLATBUFFERS.GS_FIELD_WINDOW_GUILD_REMOVE_BROADCASTING_NFY.GetRootAsGS_FIELD_WINDOW_GUILD_REMOVE_BROADCASTING_NFY(bytebuff, pool_GSB.NewPacket());

                // Every handler in this class works only on the main FIELD map.
                FieldType _fieldType = FieldType.FIELD;

                // With no FIELD map loaded there is nothing to update, so the packet is dropped
                // after a log line.
                if (FieldMapManager.Get(_fieldType) == null)
                {
                    WDebug.FLogError("GS_FIELD_WINDOW_GUILD_BROADCASTING_NFY");
                    return;
                }

                // Only the user's own guild has its required assets reset, with a count of 1 for
                // the removed Kind and FieldObjectID. Removals from other guilds go straight to
                // the map deletion.
                if (GSB.GuildID == NrTSingleton<User>.Instance.GUILDID)
                {
                    NrTSingleton<GuildManager>.Instance.ReSetRequireAsset(GSB.GuildID, 1, GSB.Kind, GSB.FieldObjectID);
                }

                // The building instance at the cell is deleted first, then the guild region keyed
                // by the same guild and cell.
                FieldMapManager.Get(_fieldType).DeleteFieldObjectInstance(GSB.CellX, GSB.CellY);

                //섬 길드 영역 삭제
                FieldMapManager.Get(_fieldType).DelRegionObjectIntance(GSB.GuildID, GSB.CellX, GSB.CellY);
            }
            finally
            {
                pool_GSB.Dispose();
            }
        }

        /// <summary>
        /// Handles categories in a fixed order: isles, deployed carriers, monster houses, resource
        /// sites, fleet works, then guild buildings. The sector-move camera step at the end needs
        /// this order, because it looks up a fleet command that the work loop has just registered
        /// on the map.
        /// </summary>
        public static void GS_FIELD_WINDOW_INFO_ACK(ByteBuffer bytebuff)
        {
            var pool_GSB = new PacketPool<GS_FIELD_WINDOW_INFO_ACK>();
            try
            {
                var GSB = PROTOCOL.FLATBUFFERS.GS_FIELD_WINDOW_INFO_ACK.GetRootAsGS_FIELD_WINDOW_INFO_ACK(bytebuff, pool_GSB.NewPacket());

                FieldObjBuilder fb = default(FieldObjBuilder);

                FieldType _fieldType = FieldType.FIELD;

                FieldMapMono fieldMap = FieldMapManager.Get(_fieldType);

                if (FieldMapManager.Get(_fieldType) == null)
                {
                    WDebug.FLogError("GS_FIELD_WINDOW_INFO_ACK Field Type Not Match!");
                    return;
                }

                // A Refresh value of 1 makes the snapshot replace the map, so existing instances
                // are cleared before anything is added. Any other value adds the new objects on
                // top of what is already shown.
                if (GSB.Refresh == 1)
                    FieldMapManager.Get(_fieldType).ClearFieldInstances();

                //섬
                fb = new FieldObjBuilder();
                // One builder is reused for every isle, so any field an iteration does not assign
                // keeps the previous isle's value. The guild flag branch below therefore writes
                // both cases.
                fb.cell.occupancy = Occupancy.ISLE;
                fb.assalutState = AssalutState.NONE;
                for (int Loop = 0; Loop < GSB.IsleLength; ++Loop)
                {
                    //섹터 이동 UI일때 자기 섬에 도착시 지도 다시 그림.
                    //섹터 이동 UI아닐 때 상태창에서 섬 이동 성공하면 지도 이미 이동중인 상태임 자기 섬의 정보가 두번 생성됨 하위에서 스킵.					
                    FIELD_ISLE isle = GSB.GetIsle(Loop);
                    //내섬 거르기					
                    bool myFieldisle = NrTSingleton<User>.Instance.IsMyIsle(_fieldType, isle.PosX, isle.PosY);
                    // 섬 이동모드이고 본인의 섬일 경우 스킵
                    if (BuildingMove.MyselfIsleMove && myFieldisle)
                        continue;

                    fb.x = isle.PosX;
                    fb.y = isle.PosY;

                    fb.userSN = isle.UserSN;

                    //섬 이름
                    if (isle.UserID == NrTSingleton<User>.Instance.UID)
                    {
                        // For the user's own isle the title is the local lord's name rather than
                        // the name bytes in the packet.
                        fb.title = NrTSingleton<User>.Instance.LORD.GetName();
                    }
                    else
                    {
                        fb.title = TKString.BytesString(isle.GetCharNameBytes());
                    }
                    //섬 주인 레벨
                    fb.level = isle.Level;
                    //섬 주인 유저아이디
                    fb.uid = isle.UserID;
                    //길드섬의 경우 주인으로 길드 ID가 올라온다.
                    fb.guildID = isle.GuildID;
                    //섬 일러스트 번호
                    fb.lordImgIdx = isle.LordImgIndex;
                    //섬 Profile 이미지
                    fb.profilePath = TKString.BytesString(isle.GetProfilePathBytes());
                    //섬 종류
                    fb.ndtKind = isle.Kind;
                    //길드점령지여부에 따라 종류변경
                    if (1L < fb.guildID &&
                        2000L > fb.guildID)
                    {
                        // Guild IDs strictly between 1 and 2000 select the guild-occupied isle
                        // asset, and the isle level is added to the base asset index. For example,
                        // guildID 5 at level 3 picks GUILD_OCC_ISLE + 3, while guildID 0 at level
                        // 3 picks ISLE + 3.
                        fb.realKind = Recycler.KindId.GetKindValue(Recycler.RecycleType.Building, (int)GlobalDefine.eBUILDING_ASSET.GUILD_OCC_ISLE + fb.level);

                    }
                    else
                    {
                        fb.realKind = Recycler.KindId.GetKindValue(Recycler.RecycleType.Building, (int)GlobalDefine.eBUILDING_ASSET.ISLE + fb.level);
                    }

                    fb.createtime = isle.CreateTime;

                    // Flag, symbol, nation and nickname are copied only when the isle carries
                    // guild flag info.
                    if (isle.GuildFlagInfo != null)
                    {
                        fb.flagID = isle.GuildFlagInfo.FlagID;
                        fb.symbolID = isle.GuildFlagInfo.SymbolID;
                        fb.nationalID = isle.GuildNation;
                        fb.guidNickName = TKString.BytesStringDiscard0(isle.GetGuildNickNameBytes());
                    }
                    else
                    {
                        // These are cleared explicitly because fb is shared across isles. Without
                        // this, a guild isle's flag, symbol, nation and nickname would stay on the
                        // next guildless isle.
                        fb.flagID = 0;
                        fb.symbolID = 0;
                        fb.nationalID = 0;
                        fb.guidNickName = string.Empty;
                    }
                    fb.IsPlunderEquipItem = isle.IsPlunderEquipItem;
                    // Isle Status is a bit set: 32 marks the shield system, 2 the cell shield, 4
                    // an assault and 64 smoke, while fire comes from the whole value through
                    // UsingIsleFireFlag. For Status 38 (32+4+2), the shield system, shield and
                    // assault are true and smoke is false.
                    fb.IsShieldSystem = (isle.Status & 32) == 0 ? false : true;

                    fb.cell.fire = PublicMethod.UsingIsleFireFlag((uint)isle.Status);
                    fb.cell.shield = ((isle.Status & 2) == 0 ? false : true);
                    fb.cell.assault = ((isle.Status & 4) == 0 ? false : true);
                    fb.cell.smoke = ((isle.Status & 64) == 0 ? false : true);

                    // The headup state is cast straight from the packet's numeric status and
                    // paired with its first value.
                    fb.resSupport = new HeadupBuilder((HeadupBuilder.EHeadupState)isle.HeadupStatus, isle.HeadupValue1);
                    

                    fb.airStrikeDefenceFailTime = isle.AirStrikeDefenceFailTime;
                    fb.airStrikeDefenceFailCount = isle.AirStrikeDefenceFailCount;

                    // An isle under assault is shown with the MOVING assault state. This relies on
                    // cell.assault having been set from bit 4 just above.
                    if (fb.cell.assault)
                    {
                        fb.assalutState = AssalutState.MOVING;
                    }
                    else
                    {
                        fb.assalutState = AssalutState.NONE;
                    }

                    fb.fieldType = _fieldType;

                    // The user's own isle is added as an instance immediately. Every other isle is
                    // handed to ReserveFieldObjectCreation instead.
                    if (myFieldisle)
                    {
                        FieldCoord Coord = FieldMapManager.Get(_fieldType).fMap.GetCoord(fb.x, fb.y);

                        FieldMapManager.Get(_fieldType).fManager.AddFieldObjectInstance(fb);

                    }
                    else
                    {
                        FieldMapManager.Get(_fieldType).fManager.ReserveFieldObjectCreation(fb);
                    }
                }

                //배치된 호위함
                fb = new FieldObjBuilder();
                // Carriers start from a fresh builder with BASE occupancy, so nothing from the
                // isle loop carries over into the first carrier.
                fb.cell.occupancy = Occupancy.BASE;
                fb.assalutState = AssalutState.NONE;
                for (int Loop = 0; Loop < GSB.DeployCarrierLength; ++Loop)
                {
                    FIELD_CARRIER carrier = GSB.GetDeployCarrier(Loop);

                    //내섬 거르기
                    bool myFieldCarrier = NrTSingleton<User>.Instance.IsMyCarrier(carrier.PosX, carrier.PosY);

                    fb.x = carrier.PosX;
                    fb.y = carrier.PosY;
                    // Unlike isles, a carrier's title always comes from the packet name bytes,
                    // even for the user's own carrier.
                    fb.title = TKString.BytesString(carrier.GetCharNameBytes());
                    fb.level = carrier.LordLevel;
                    fb.uid = carrier.UserID;
                    fb.lordImgIdx = carrier.LordImgIndex;
                    fb.profilePath = TKString.BytesString(carrier.GetProfilePathBytes());
                    fb.airStrikeDefenceFailTime = carrier.AirStrikeDefenceFailTime;
                    fb.airStrikeDefenceFailCount = carrier.AirStrikeDefenceFailCount;

                    fb.ndtKind = carrier.Kind;

                    //호위모함 머지방식 변경으로 레벨에 따른 에셋이 아닌 티어에따른 에셋으로 관리
                    int kind = (int)GlobalDefine.eBUILDING_ASSET.BASE + NrTSingleton<Territory>.Instance.GetCarrierTier(fb.ndtKind);

                    // The asset index is BASE plus the carrier tier that Territory derives from
                    // the kind, not the lord level. A tier-2 carrier therefore picks BASE + 2.
                    fb.realKind = Recycler.KindId.GetKindValue(Recycler.RecycleType.Building, kind);

                    if (carrier.GuildFlagInfo != null)
                    {
                        fb.flagID = carrier.GuildFlagInfo.FlagID;
                        fb.symbolID = carrier.GuildFlagInfo.SymbolID;
                        fb.nationalID = carrier.GuildNation;
                        fb.guidNickName = TKString.BytesStringDiscard0(carrier.GetGuildNickNameBytes());
                    }

                    // Carrier Status uses a different bit layout from isles: 16 is smoke, 4 the
                    // shield, 1 an assault and 8 the shield system. Fire comes from
                    // UsingCarrierFireFlag on the whole value.
                    fb.cell.fire = PublicMethod.UsingCarrierFireFlag((uint)carrier.Status);
                    fb.cell.smoke = ((carrier.Status & 16) == 0 ? false : true);
                    fb.cell.shield = ((carrier.Status & 4) == 0 ? false : true);
                    fb.cell.assault = ((carrier.Status & 1) == 0 ? false : true);
                    fb.IsShieldSystem = (carrier.Status & 8) == 0 ? false : true;

                    // Every deployed carrier gets the BAESIS assault state, replacing the NONE set
                    // before the loop, whatever its assault bit says.
                    fb.assalutState = AssalutState.BAESIS;


                    // The carrier's own ID and level and the second position pair are copied
                    // unchanged from the packet.
                    fb.carrierID = carrier.CarrierID;
                    fb.carrierLevel = carrier.CarrierLevel;
                    fb.otherPos_x = carrier.OtherPosX;
                    fb.otherPos_y = carrier.OtherPosY;
                    fb.airStrikeDefenceFailTime = carrier.AirStrikeDefenceFailTime;
                    fb.airStrikeDefenceFailCount = carrier.AirStrikeDefenceFailCount;


                    // 맥스 내구도 설정, 카리어 인포가 숨겨진 상태일 가벼 Null 체크 해준다.
                    Carrier cCarrier = NrTSingleton<User>.Instance.GetCarrierInfo(carrier.CarrierID);

                    // Maximum and current durability are filled only when the user's own carrier
                    // info contains this CarrierID.
                    if (null != cCarrier)
                    {

                        fb.maxDurability = cCarrier.curCarrierMaxDurability;
                        fb.durability = cCarrier.m_iCarrierDuability.Value;
                    }

                    // Carriers never carry the plunder-equip marker, so it is forced to 0.
                    fb.IsPlunderEquipItem = 0;

                    fb.fieldType = _fieldType;

                    //패턴 출력에 필요한 데이터
                    if (carrier.CarrierPainting != null)
                    {
                        // A new painting object is created for each carrier that has painting
                        // data, copying its ID, type, pattern and mask.
                        fb.carrierPainting = new PROTOCOL.COMMON.CARRIER_SAIL_PAINTING();
                        fb.carrierPainting.i64CarrierID = carrier.CarrierPainting.CarrierID;
                        fb.carrierPainting.carrierType = carrier.CarrierPainting.CType;
                        fb.carrierPainting.carrierPattern = carrier.CarrierPainting.CPattern;
                        fb.carrierPainting.carrierMask = carrier.CarrierPainting.CMask;
                    }

                    // Another user's carrier is queued and the queue is processed at once with
                    // UpdateFieldObjectCreation. The user's own carrier is added directly as an
                    // instance.
                    if (!myFieldCarrier)
                    {
                        FieldMapManager.Get(_fieldType).fManager.ReserveFieldObjectCreation(fb);

                        FieldMapManager.Get(_fieldType).fManager.UpdateFieldObjectCreation();
                    }
                    else
                    {
                        FieldCoord Coord = FieldMapManager.Get(_fieldType).fMap.GetCoord(fb.x, fb.y);

                        FieldMapManager.Get(_fieldType).fManager.AddFieldObjectInstance(fb);
                    }
                }

                //몬스터 하우스
                fb = new FieldObjBuilder();
                // Monster houses start from a fresh builder with MONSTER occupancy and no assault
                // state.
                fb.cell.occupancy = Occupancy.MONSTER;
                fb.assalutState = AssalutState.NONE;
                MonsterHouseInfoData Info = null;
                for (int Loop = 0; Loop < GSB.MonsterLength; ++Loop)
                {
                    FIELD_MONSTER_HOUSE Monster = GSB.GetMonster(Loop);

                    fb.x = Monster.PosX;
                    fb.y = Monster.PosY;
                    // The packet's Level value serves both as ndtKind and as the lookup key into
                    // MonsterHouseInfo.
                    fb.ndtKind = Monster.Level;
                    fb.withdrawtime = Monster.WithdrawTime;
                    // The variation is always 0 for monster houses.
                    fb.variation = 0;

                    Info = Datas.MonsterHouseInfo.Find(Monster.Level);
                    if (Info != null)
                    {
                        fb.level = (short)Info.MonsterHouseLevel;

                        // The asset variant is the house level divided by 5, clamped to the range
                        // 1 to 6. Level 3 gives 0 and becomes 1, level 12 gives 2, and level 40
                        // gives 8 and becomes 6.
                        int MonsterKind = Info.MonsterHouseLevel / 5;

                        if (MonsterKind <= 0)
                            MonsterKind = 1;

                        else if (MonsterKind >= 7)
                            MonsterKind = 6;

                        fb.realKind = Recycler.KindId.GetKindValue(Recycler.RecycleType.Building, (int)GlobalDefine.eBUILDING_ASSET.MONSTERHOUSE + MonsterKind);

                        fb.uid = 0;

                        // title holds the localized text, while titleTextKey keeps the raw key.
                        fb.title = ValtaNix.NTextManager.Instance.GetText(Info.MonsterHouseName);

                        fb.titleTextKey = Info.MonsterHouseName;

                        fb.size = Info.BuildingSize;
                    }

                    fb.fieldType = _fieldType;
                    // Non-player objects here use -1 as the lord image index; resource sites and
                    // guild buildings below do the same.
                    fb.lordImgIdx = -1;
                    fb.UnconditionalGiveItemKind = 0;

                    // Monster houses are always queued through ReserveFieldObjectCreation and
                    // never added directly.
                    FieldMapManager.Get(_fieldType).fManager.ReserveFieldObjectCreation(fb);
                }

                fb.cell.occupancy = Occupancy.MONSTER;
                for (int Loop = 0; Loop < GSB.PirateMonsterLength; ++Loop)
                {
                    FIELD_MONSTER_HOUSE Monster = GSB.GetPirateMonster(Loop);
                }





                //자원지
                fb = new FieldObjBuilder();
                // Resource sites start from a fresh builder with RESOURCE occupancy.
                fb.cell.occupancy = Occupancy.RESOURCE;
                fb.assalutState = AssalutState.NONE;
                for (int Loop = 0; Loop < GSB.ResourceLength; ++Loop)
                {
                    FIELD_RESOURCE Resource = GSB.GetResource(Loop);

                    fb.x = Resource.PosX;
                    fb.y = Resource.PosY;
                    fb.ndtKind = Resource.Kind;
                    fb.lordImgIdx = -1;

                    // Level, resource type, title, text key and asset are all taken from
                    // ResourceFleetInfo. A kind missing from that table leaves these fields as
                    // they were on the shared builder.
                    ResourceFleetInfoData resourceInfo = Datas.ResourceFleetInfo.Find(fb.ndtKind);
                    if (resourceInfo != null)
                    {
                        fb.level = resourceInfo.Level;
                        fb.resourceType = (GameDefine.eRESOURCE_TYPE)resourceInfo.ResourceType;
                        fb.title = ((GameDefine.eRESOURCE_TYPE)resourceInfo.ResourceType).GetResourceTypeName();

                        // Maps each resource type to its text key. A type not listed here leaves
                        // titleTextKey unchanged.
                        switch ((GameDefine.eRESOURCE_TYPE)resourceInfo.ResourceType)
                        {
                        case GameDefine.eRESOURCE_TYPE.FARM:
                            fb.titleTextKey = "FIELD_RESOURCE_FARM";
                            break;

                        case GameDefine.eRESOURCE_TYPE.WOOD:
                            fb.titleTextKey = "FIELD_RESOURCE_SAWMILL";
                            break;

                            //金属
                        case GameDefine.eRESOURCE_TYPE.GOLD:
                            fb.titleTextKey = "FIELD_RESOURCE_IRONMINE";
                            break;

                            //银
                        case GameDefine.eRESOURCE_TYPE.TAX:
                            fb.titleTextKey = "FIELD_RESOURCE_SILVERMINE";
                            break;

                            //金
                        case GameDefine.eRESOURCE_TYPE.MENTAL:
                            fb.titleTextKey = "FIELD_RESOURCE_GOLDMINE";
                            break;
                        }

                        // The asset index is RESOURCE plus the numeric resource type.
                        fb.realKind = Recycler.KindId.GetKindValue(Recycler.RecycleType.Building, (int)GlobalDefine.eBUILDING_ASSET.RESOURCE + resourceInfo.ResourceType);
                        fb.uid = 0;
                    }
                    // The packet status is cast directly to the field object status enum.
                    fb.fieldObjStatus = (GameDefine.eFIELD_OBJECT_STATUS)Resource.Status;
                    fb.fieldType = _fieldType;

                    fb.ResourceBonusRatio = Resource.BonusRatio;

                    // Resource sites are added immediately. Their amount and bonus ratio are then
                    // registered separately as resource data tied to the same builder.
                    FieldMapManager.Get(_fieldType).fManager.AddFieldObjectInstance(fb);
                    FieldMapManager.Get(_fieldType).fManager.AddFieldResourceData(fb, Resource.Num, Resource.BonusRatio);
                }

                //Fleet
                for (int Loop = 0; Loop < GSB.WorkLength; ++Loop)
                {
                    // Each fleet work is turned into arrays and lists and passed both to
                    // Territory.AddServerFieldWork and to the map's command handler. Fleets do not
                    // use a field object builder.
                    FIELD_WORK_CLIENT work = GSB.GetWork(Loop);

                    // The path list is taken from the map, and the server's path points are
                    // appended to it in packet order as (XPos, YPos).
                    System.Collections.Generic.List<Vector2> aPaths = FieldMapManager.Get(_fieldType).GetCleanCachedPaths();

                    // 내 편대 정보를 받아오면, 폭죽을 쏘는 섬을 없앤다.
                    if (NrTSingleton<User>.Instance.UID == work.UID)
                        NrTSingleton<Territory>.Instance.ClearFireWorksIslePosition();

                    string strNickName = string.Empty;
                    // The nickname is decoded only when bytes are present; otherwise an empty
                    // string is passed on.
                    if (work.NickNameLength > 0)
                    {
                        strNickName = TKString.BytesString(work.GetNickNameBytes());
                    }

                    for (int PathLoop = 0; PathLoop < work.PathsLength; ++PathLoop)
                    {
                        VECTOR2 pos = work.GetPaths(PathLoop);
                        aPaths.Add(new Vector2(pos.XPos, pos.YPos));
                    }

                    // Positive ship indices are packed to the front of this array in packet order.
                    // Zero or negative entries are skipped without leaving gaps, and unused slots
                    // stay 0.
                    long[] _shipIDXArr = new long[10];

                    int shipIdx = 0;
                    List<float> fPercents = new List<float>();
                    for (int idxLoop = 0; idxLoop < work.ShipIDXLength; ++idxLoop)
                    {

                        if (0 < work.GetShipIDX(idxLoop))
                        {
                            _shipIDXArr[shipIdx] = work.GetShipIDX(idxLoop);
                            Ship _ship = NrTSingleton<User>.Instance.GetShipInfo(_shipIDXArr[shipIdx]);

                            if (_ship != null)
                            {
                                // Gives the durability ratio for ships found in the user's info;
                                // for example, 300 of 1200 gives 0.25. Ships not found there add
                                // no entry, so fPercents can be shorter than the list of ship
                                // indices.
                                float fPercent = _ship.ShipDuability / (float)_ship.GetMaxDurability();

                                fPercents.Add(fPercent);
                            }

                            shipIdx += 1;
                        }
                    }

                    // Only positive ship kinds are kept, in packet order.
                    List<int> aShipKinds = new List<int>();
                    for (int ikind = 0; ikind < work.ShipKindLength; ++ikind)
                    {
                        if (0 < work.GetShipKind(ikind))
                        {
                            aShipKinds.Add(work.GetShipKind(ikind));
                        }
                    }

                    // 캡슐 전함인 경우에 추가해준다.
                    if (work.MoveType == (int)GlobalDefine.eWORK_MOVE_TYPE.CAPSULE)
                    {
                        // For a capsule move, Value4 is appended as one more ship kind after those
                        // from the packet.
                        aShipKinds.Add((int)work.Value4);
                    }

                    // Painting source selection: when the packet has fewer painting entries than
                    // FieldWorkCnt, entry 0 supplies the paintings for every work. Otherwise the
                    // entry at this work's own index is used. In both cases only ship IDs above 0
                    // produce a painting.
                    List<COMMON.SHIP_SAIL_PAINTING> shipSailPainting = new List<COMMON.SHIP_SAIL_PAINTING>();
                    shipSailPainting.Clear();

                    if (GSB.FieldWorkCnt > GSB.ShipSailPaintingInfoLength)
                    {
                        if (GSB.GetShipSailPaintingInfo(0) != null)
                        {
                            for (int i = 0; i < GSB.GetShipSailPaintingInfo(0).ShipIDLength; i++)
                            {
                                if (GSB.GetShipSailPaintingInfo(0).GetShipID(i) > 0)
                                {
                                    //SHIP_SAIL_PAINTING_BROAD
                                    COMMON.SHIP_SAIL_PAINTING shipSailpattern = new COMMON.SHIP_SAIL_PAINTING(0);

                                    SHIP_SAIL_PAINTING_BROAD sailPaintingInfo = GSB.GetShipSailPaintingInfo(0);

                                    shipSailpattern.Set(sailPaintingInfo, i);
                                    shipSailPainting.Add(shipSailpattern);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (GSB.GetShipSailPaintingInfo(Loop) != null)
                        {
                            for (int i = 0; i < GSB.GetShipSailPaintingInfo(Loop).ShipIDLength; i++)
                            {

                                // The pattern object is built before the ID check but is added
                                // only for ship IDs above 0.
                                COMMON.SHIP_SAIL_PAINTING shipSailpattern = new COMMON.SHIP_SAIL_PAINTING(0);

                                if (GSB.GetShipSailPaintingInfo(Loop).GetShipID(i) <= 0)
                                    continue;


                                SHIP_SAIL_PAINTING_BROAD sailPaintingInfo = GSB.GetShipSailPaintingInfo(Loop);

                                shipSailpattern.Set(sailPaintingInfo, i);
                                shipSailPainting.Add(shipSailpattern);
                            }
                        }
                    }
                    int sqCount = 0;
                    Squadron sq = null;
                    // At most seven squadrons are read. Null entries and any at index 7 or beyond
                    // are ignored, which keeps sqCount inside this array.
                    long[] _squadronIDArr = new long[7];
                    List<FleetCommand.AircraftsInfo> aAircraftsInfo = new List<FleetCommand.AircraftsInfo>();
                    
                    int maxSquadronLength = 7;

                    for (int sqIdx = 0; sqIdx < work.SquadronsLength; ++sqIdx)
                    {
                        SQUADRON sqCoreInfo = work.GetSquadrons(sqIdx);

                        if (sqCoreInfo != null && sqIdx < maxSquadronLength)
                        {
                            // A squadron the user already holds is reused and overwritten with the
                            // packet data; otherwise a new one is created for this fleet only.
                            sq = NrTSingleton<User>.Instance.GetSquadron(sqCoreInfo.SquadronID);
                            if (sq == null)
                            {
                                sq = new Squadron();
                            }

                            sq.SetSquadronData(sqCoreInfo);

                            _squadronIDArr[sqCount] = sq.m_lSquadronID;
                            // Aircraft kind, count and HP rate are read after SetSquadronData, so
                            // they reflect the packet rather than earlier local values.
                            aAircraftsInfo.Add(new FleetCommand.AircraftsInfo(sq.m_iAircraftKind, sq.m_sAircraftCount, sq.m_iHPRate));
                            ++sqCount;
                        }
                    }

                    COMMON.CARRIER_SAIL_PAINTING carrierSailPainting = new COMMON.CARRIER_SAIL_PAINTING();
                    // The carrier painting is filled only when its CarrierID is above 0; otherwise
                    // an empty painting object is passed on.
                    if (work.CarrierSailPaintingInfo.CarrierID > 0)
                    {
                        CARRIER_SAIL_PAINTING_INFO carrierPaintingInfo = work.CarrierSailPaintingInfo;
                        carrierSailPainting.Set(ref carrierPaintingInfo);
                    }

                    // 함대 정보를 여기에 추가해준다.
                    NrTSingleton<Territory>.Instance.AddServerFieldWork(work.ShipGroupIDX, _shipIDXArr, _squadronIDArr,
                                                                                                                     work.CommandType,
                                                                                                                     work.MoveType,
                                                                                                                     work.StartCellX,
                                                                                                                     work.StartCellY,
                                                                                                                     work.EndCellX,
                                                                                                                     work.EndCellY,
                                                                                                                     work.StartTime,
                                                                                                                     work.CompleteTime,
                                                                                                                     work.Value1,
                                                                                                                     work.Value2,
                                                                                                                     work.Value3,
                                                                                                                     work.Value4,
                                                                                                                     work.UID,
                                                                                                                     work.CarrierKind,
                                                                                                                     work.AutoRepair,
                                                                                                                     carrierSailPainting);


                    // The map receives the same work data plus the paths, ship kinds, durability
                    // ratios, paintings and aircraft built above. The four values are packed into
                    // one array in Value1 to Value4 order, and the guild nickname is decoded
                    // inline.
                    FieldMapManager.Get(_fieldType).Revc_GS_FIELD_COMMAND_ACK(work.CommandType,
                                                                                                                                          work.MoveType,


                                                                                                                                          work.ShipGroupIDX,
                                                                                                                                          work.StartCellX,
                                                                                                                                          work.StartCellY,
                                                                                                                                          work.EndCellX,
                                                                                                                                          work.EndCellY,
                                                                                                                                          work.StartTime,
                                                                                                                                          work.CompleteTime,
                                                                                                                                          work.UID,
                                                                                                                                          new long[] { work.Value1, work.Value2, work.Value3, work.Value4 },
                                                                                                                                          aPaths,
                                                                                                                                          aShipKinds,
                                                                                                                                          fPercents,
                                                                                                                                          shipSailPainting,
                                                                                                                                          aAircraftsInfo,
                                                                                                                                          carrierSailPainting,
                                                                                                                                          TKString.BytesString(work.GetGuildNickNameBytes()),
                                                                                                                                          work.AccRatio,
                                                                                                                                          work.AccPosition,
                                                                                                                                          0,
                                                                                                                                          false,
                                                                                                                                          strNickName,
                                                                                                                                          work.CarrierKind,
                                                                                                                                          work.AutoRepair);
                }

                //길드 점령지
                fb = new FieldObjBuilder();
                // Guild buildings start from a fresh builder with GUILD_WARE occupancy; the kind
                // check below can replace it.
                fb.cell.occupancy = Occupancy.GUILD_WARE;
                for (int Loop = 0; Loop < GSB.GuildCnt; ++Loop)
                {
                    FIELD_GUILD Guild = GSB.GetGuild(Loop);

                    // Kind 1601 buildings are shown only for the user's own guild; those of other
                    // guilds are skipped.
                    if (Guild.GuildID != NrTSingleton<GuildManager>.Instance.GetGuildID() &&
                        Guild.Kind == 1601)
                        continue;

                    fb.x = Guild.CellX;
                    fb.y = Guild.CellY;
                    fb.resourceType = default(GameDefine.eRESOURCE_TYPE);

                    GuildBuildingInfoData Building = GuildBuildingInfo.Find(Guild.Kind, Guild.Level);
                    if (Building != null)
                    {
                        // The title is the guild nickname in square brackets followed by the
                        // localized building name. It is set only when building data exists.
                        fb.title = string.Format("[{0}]{1}", TKString.BytesString(Guild.GetGuildNickNameBytes()), ValtaNix.NTextManager.Instance.GetText(Building.Name));
                    }
                    fb.level = (short)Guild.Level;
                    fb.ndtKind = Guild.Kind;
                    fb.uid = Guild.GuildID;

                    // 길드 건물의 경우
                    if (1L < fb.uid && 2000L > fb.uid)
                    {
                        // For guild IDs strictly between 1 and 2000, the asset is
                        // GUILD_OCC_BULIDING plus the kind's remainder modulo GUILDMIN. Otherwise
                        // the raw kind is used as the asset index.
                        int GuildKind = Guild.Kind % (int)GlobalDefine.eBUILDING_ASSET.GUILDMIN;
                        fb.realKind = Recycler.KindId.GetKindValue(Recycler.RecycleType.Building, (int)GlobalDefine.eBUILDING_ASSET.GUILD_OCC_BULIDING + GuildKind);
                    }
                    else
                    {
                        fb.realKind = Recycler.KindId.GetKindValue(Recycler.RecycleType.Building, Guild.Kind);
                    }
                    fb.durability = Guild.Durability;

                    // Buildings missing from GuildBuildingInfo are skipped at this point. The
                    // fields already written stay on the builder until the next iteration
                    // overwrites them.
                    if (Building == null)
                        continue;

                    fb.maxDurability = Building.Durability;
                    fb.lordImgIdx = -1;

                    fb.createtime = Guild.DisposTime;
                    fb.guidNickName = TKString.BytesString(Guild.GetGuildNickNameBytes());
                    fb.IsGuildRegion = (byte)Guild.IsGuildRegion;
                    fb.flagID = Guild.FlagInfo.FlagID;
                    fb.symbolID = Guild.FlagInfo.SymbolID;
                    fb.nationalID = Guild.GuildNation;

                    // The footprint size is the key of the building's Size entry.
                    fb.size = Building.Size.Key;

                    // The kind decides occupancy and title key: 1401 is GUILD_WARE, 1421
                    // GUILD_FORT, 1411 GUILD_BASE, 1431 GUILD_TOWER, 1441 STARPORT, 1601
                    // GUILD_RESOURCE and 1701 RADAR. Kinds 1431 and 1441 set no title key, and any
                    // other kind keeps the occupancy and key already on the shared builder.
                    if (Guild.Kind == 1401)
                    {
                        fb.cell.occupancy = Occupancy.GUILD_WARE;
                        fb.titleTextKey = "UI_GUILD_TERRITORY_GUILDFORTRESS";
                    }
                    else if (Guild.Kind == 1421)
                    {
                        fb.cell.occupancy = Occupancy.GUILD_FORT;
                        fb.titleTextKey = "UI_GUILD_TERRITORY_GUILDCANNONTOWER";
                    }
                    else if (Guild.Kind == 1411)
                    {
                        fb.cell.occupancy = Occupancy.GUILD_BASE;
                        fb.titleTextKey = "UI_GUILD_TERRITORY_GUILDDEPOT";
                    }
                    else if (Guild.Kind == 1431)
                    {
                        fb.cell.occupancy = Occupancy.GUILD_TOWER;
                    }
                    else if (Guild.Kind == 1441)
                    {
                        fb.cell.occupancy = Occupancy.STARPORT;
                    }
                    else if (Guild.Kind == 1601)
                    {
                        fb.cell.occupancy = Occupancy.GUILD_RESOURCE;
                        fb.titleTextKey = "UI_GUILD_TERRITORY_GUILDMINE";
                    }
                    else if (Guild.Kind == 1701)
                    {
                        fb.cell.occupancy = Occupancy.RADAR;
                        fb.titleTextKey = "UI_GUILD_TERRITORY_GUILDRADAR";
                    }
                    fb.fieldType = _fieldType;

                    // 길드 건물 추가
                    FieldObject newFieldObject = FieldMapManager.Get(_fieldType).fManager.AddFieldObjectInstance(fb);

                    // 길드 영역 추가
                    RegionObject newRegion = FieldMapManager.Get(_fieldType).fManager.AddRegionObjectInstance(fb);
                }
                // Listeners are notified only after every object and fleet work from the packet
                // has been applied to the map.
                FlatBufferReceiver.OnReceivBuffer<GS_FIELD_WINDOW_INFO_ACK>(GSB);

                //섹터 이동 예약이 있는 경우
                if (null != UIFormManager.Instance.FindUIForm<StatusDlg>("StatusDlg"))
                {
                    // A reserved move on the status dialog is resolved here because the fleet
                    // command it refers to was registered by the work loop above.
                    FieldWorkInfo RESERVE_MOVE_WORKINFO = UIFormManager.Instance.GetUIForm<StatusDlg>("StatusDlg", "UI Root").RESERVE_MOVE_WORKINFO;

                    if (RESERVE_MOVE_WORKINFO != null && RESERVE_MOVE_WORKINFO.shipGroupIDX != 0)
                    {
                        FieldMapMono reserveFieldMap = FieldMapManager.Get(_fieldType);

                        FleetCommand fc = reserveFieldMap.GetFleetCommand(RESERVE_MOVE_WORKINFO.shipGroupIDX);

                        Vector3 endCellPos = new Vector3(RESERVE_MOVE_WORKINFO.end_cell_X, 0, RESERVE_MOVE_WORKINFO.end_cell_Y);
                        if (fc != null)
                        {
                            // 최종목적지가 목적이 대륙간 캡슐이 함대의 최종 목적일떄  && 갇힘 상태 일때는 카메라가 해당 위치를 찾아가지 않는다.
                            FieldFleetBuilder fleetBuilder = fc.GetFieldFleetBuilder();
                            // A fleet in the StackCapsuleReturn or FieldReturn state puts the
                            // camera at the end cell, mapped as (x, 0, y). Any other state makes
                            // the camera follow the fleet command.
                            if ( fleetBuilder.state == FleetState.StackCapsuleReturn || fleetBuilder.state == FleetState.FieldReturn )
                            {
                                GameCameraController.Instance.SetPosition( endCellPos, true );
                            }
                            else
                            {
                                GameCameraController.Instance.SetFieldFleetCommand( fc );
                            }

                            // The reservation is cleared only when the fleet command was found.
                            // The dialog is closed either way once a reservation with a nonzero
                            // ship group existed.
                            UIFormManager.Instance.GetUIForm<StatusDlg>("StatusDlg", "UI Root").RESERVE_MOVE_WORKINFO = null;
                        }
                        UIFormManager.Instance.CloseUIForm<StatusDlg>("StatusDlg");
                    }
                }
                // Runs on every pass that reaches this point, after the camera handling, whether
                // or not a move was reserved.
                NrTSingleton<User>.Instance.SetReserveFocusShipgroupID();
            }
            finally
            {
                pool_GSB.Dispose();
            }
        }

        /// <summary>
        /// Accepts the cell packet and returns at once without reading it.
        /// </summary>
        public static void GS_FIELD_WINDOW_INFO_CELL_ACK(ByteBuffer bytebuff)
        {
            return;
        }

        /// <summary>
        /// Adds one isle from a broadcast. Unlike the info acknowledgement, it always adds the
        /// instance directly, whether or not the isle belongs to the user.
        /// </summary>
        public static void GS_FIELD_WINDOW_ISLE_BROADCASTING_NFY(ByteBuffer bytebuff)
        {
            var pool_GSB = new PacketPool<GS_FIELD_WINDOW_ISLE_BROADCASTING_NFY>();
            try
            {
                var GSB = PROTOCOL.FLATBUFFERS.GS_FIELD_WINDOW_ISLE_BROADCASTING_NFY.GetRootAsGS_FIELD_WINDOW_ISLE_BROADCASTING_NFY(bytebuff, pool_GSB.NewPacket());

                FieldType _fieldType = FieldType.FIELD;

                if (FieldMapManager.Get(_fieldType) == null)
                {
                    WDebug.FLogError("GS_FIELD_WINDOW_ISLE_BROADCASTING_NFY");
                    return;
                }

                FieldObjBuilder fb = new FieldObjBuilder();
                fb.x = GSB.Isle.PosX;
                fb.y = GSB.Isle.PosY;
                fb.title = TKString.BytesString(GSB.Isle.GetCharNameBytes());
                fb.level = GSB.Isle.Level;
                fb.guildID = GSB.Isle.GuildID;
                fb.ndtKind = GSB.Isle.Kind;

                //길드점령지여부에 따라 종류변경
                if (1L < fb.guildID &&
                    2000L > fb.guildID)
                {
                    // Uses the same guild range rule as the window info: guild IDs between 1 and
                    // 2000, exclusive, take the guild-occupied isle asset plus the level.
                    fb.realKind = Recycler.KindId.GetKindValue(Recycler.RecycleType.Building, (int)GlobalDefine.eBUILDING_ASSET.GUILD_OCC_ISLE + fb.level);
                }
                else
                {
                    fb.realKind = Recycler.KindId.GetKindValue(Recycler.RecycleType.Building, (int)GlobalDefine.eBUILDING_ASSET.ISLE + fb.level);
                }
                fb.uid = GSB.Isle.UserID;
                fb.cell.fire = PublicMethod.UsingIsleFireFlag((uint)GSB.Isle.Status);
                fb.cell.smoke = PublicMethod.UsingIsleFireFlag((uint)GSB.Isle.Status);
                // Uses the same isle bit layout as the window info: 2 is the shield, 4 an assault,
                // 64 smoke and 32 the shield system.
                fb.cell.shield = ((GSB.Isle.Status & 2) == 0 ? false : true);
                fb.cell.assault = ((GSB.Isle.Status & 4) == 0 ? false : true);
                fb.cell.smoke = ((GSB.Isle.Status & 64) == 0 ? false : true);
                fb.cell.occupancy = Occupancy.ISLE;
                // Flag and symbol are set only when flag info exists, but the nation is always
                // copied from the packet.
                if (GSB.Isle.GuildFlagInfo != null)
                {
                    fb.flagID = GSB.Isle.GuildFlagInfo.FlagID;
                    fb.symbolID = GSB.Isle.GuildFlagInfo.SymbolID;
                }
                fb.nationalID = GSB.Isle.GuildNation;
                fb.fieldType = _fieldType;
                fb.lordImgIdx = GSB.Isle.LordImgIndex;
                fb.profilePath = TKString.BytesString(GSB.Isle.GetProfilePathBytes());
                fb.userSN = GSB.Isle.UserSN;
                fb.IsPlunderEquipItem = GSB.Isle.IsPlunderEquipItem;
                fb.IsShieldSystem = (GSB.Isle.Status & 32) == 0 ? false : true;
                fb.airStrikeDefenceFailTime = GSB.Isle.AirStrikeDefenceFailTime;
                fb.airStrikeDefenceFailCount = GSB.Isle.AirStrikeDefenceFailCount;
                fb.resSupport = new HeadupBuilder((HeadupBuilder.EHeadupState)GSB.Isle.HeadupStatus, GSB.Isle.HeadupValue1);

                // The guild nickname is decoded only when bytes are present; otherwise it keeps
                // the builder's default.
                if (GSB.Isle.GuildNickNameLength > 0)
                {
                    fb.guidNickName = TKString.BytesStringDiscard0(GSB.Isle.GetGuildNickNameBytes());
                }

                // The builder is fresh for this call, so only the fields set above differ from
                // their defaults.
                FieldMapManager.Get(_fieldType).fManager.AddFieldObjectInstance(fb);
            }
            finally
            {
                pool_GSB.Dispose();
            }
        }

        /// <summary>
        /// Passes the whole move packet to the FIELD map's MoveIsle. The pooled table must stay
        /// alive through that call, and the finally block disposes it only afterwards.
        /// </summary>
        public static void GS_FIELD_WINDOW_ISLE_MOVE_BROADCASTING_NFY(ByteBuffer bytebuff)
        {
            var pool_GSB = new PacketPool<GS_FIELD_WINDOW_ISLE_MOVE_BROADCASTING_NFY>();
            try
            {
                var GSB = PROTOCOL.FLATBUFFERS.GS_FIELD_WINDOW_ISLE_MOVE_BROADCASTING_NFY.GetRootAsGS_FIELD_WINDOW_ISLE_MOVE_BROADCASTING_NFY(bytebuff, pool_GSB.NewPacket());

                FieldType _fieldType = FieldType.FIELD;

                if (FieldMapManager.Get(_fieldType) == null)
                {
                    WDebug.FLogError("GS_FIELD_WINDOW_ISLE_MOVE_BROADCASTING_NFY");
                    return;
                }

                FieldMapManager.Get(_fieldType).MoveIsle(GSB);
            }
            finally
            {
                pool_GSB.Dispose();
            }
        }
    }
}

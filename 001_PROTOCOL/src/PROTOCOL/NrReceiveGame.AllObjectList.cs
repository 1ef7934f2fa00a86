/*
 * These handlers read game-server FlatBuffers packets, each inside a PacketPool using block, and
 * push the contents into client singletons and any open UI forms. The largest one handles the full
 * object list. It clears user, territory, guild, buff and skill state, then rebuilds that state
 * from the packet's buildings, units, missiles, works, buffs, skills, lord, guild buildings,
 * plunder equipment and forests, sends follow-up requests, and reports the scene position last.
 * The assault-block and attendance handlers apply results only on success and refresh dialogs that
 * are visible. The auto-battle ack and notify both end in one typed method that sets ship flags
 * from a reason code.
 */
using System;
using DEFINE;
using UnityEngine;
using ValtaNix;
using PROTOCOL.GAME.ID;
using FlatBuffers;
using NDream;
using PROTOCOL.FLATBUFFERS;
using Datas;
using global::PROTOCOL;
using Assets.Scripts.Network.WAS;
using CHAT;

namespace PROTOCOL
{
	partial class NrReceiveGame
	{
		/// <summary>
		/// Applies the full object list in a fixed order. Every store is cleared before the lists
		/// are read, so old entries cannot survive next to new ones. Buildings and units are added
		/// to Territory before the work items that refer to them. Requests that depend on the
		/// rebuilt state are sent only at the end.
		/// </summary>
		public static void GS_ALL_OBJLIST_NFY(ByteBuffer bytebuff)
		{
			using (var fbpool = new FlatBuffers.PacketPool<GS_ALL_OBJLIST_NFY>())
			{
				GS_ALL_OBJLIST_NFY ack = PROTOCOL.FLATBUFFERS.GS_ALL_OBJLIST_NFY.GetRootAsGS_ALL_OBJLIST_NFY(bytebuff, fbpool.NewPacket());
				// Guild present data is reset to a zero count and emptied before anything from the
				// packet is read.
				NrTSingleton<GuildPresent>.Instance.TotalCount = 0;
				NrTSingleton<GuildPresent>.Instance.Clear();

				bool bInTerritory = false;

				// Watch infos, audio and the rest of the user state are cleared here, because
				// Set(ack) below fills User again from the packet root.
				NrTSingleton<User>.Instance.ClearWatchInfos();
				AudioManager.Instance.Clear();
				NrTSingleton<User>.Instance.AllClear();


				// Runs after AllClear, so user-level fields come only from this packet.
				NrTSingleton<User>.Instance.Set(ack);
				HeadupDlg.AllClose_Headup();
				NrTSingleton<RANKING.RankManager>.Instance.SetRefreshStartTime(0);

				// The guide arrow is only looked up, not created; it is closed if it already
				// exists.
				GuideArrowDlg dlg = UIFormManager.Instance.FindUIForm<GuideArrowDlg>("GuideArrowDlg");
				if (dlg != null)
					dlg.Close();

				PopUpBattlePowerDlg powerDlg = UIFormManager.Instance.GetUIForm<PopUpBattlePowerDlg>("PopUpBattlePowerDlg", "UI Root");
				if (null != powerDlg)
					powerDlg.Close();

				// 피로도 소모 부활
				NrTSingleton<User>.Instance.enableConsumeFood = true;

				// If the intro tutorial has not been read, the top bar is reset, every UI form is
				// cleared and the stage switches to IntroStage. The method still continues, so
				// territory data below is loaded anyway.
				if(!NrTSingleton<User>.Instance.isReadTuto_Intro)
				{
					MainTopDlg pTopDlg = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg","UI Root");
					if(null != pTopDlg)
						pTopDlg.SetStage (MainTopDlg.eMAINTOP_STAGE.eMAINTOP_STAGE_NONE);

					UIFormManager.Instance.AllClear ();
					GameMain.Instance.ChangeStage (typeof(IntroStage));
				}

				NrTSingleton<ChatRoomManager>.Instance.Clear();
				NrTSingleton<SQLiteManager>.Instance.InitChatTables(NrTSingleton<User>.Instance.UID);
				
				// A non-empty BuildingDic means territory data from an earlier list is still held.
				// Hospital, territory, event queue, tutorial, camera lock and quests are reset
				// before the new lists are added.
				if(NrTSingleton<Territory>.Instance.BuildingDic.Count >= 1)
				{
					NrTSingleton<User>.Instance._Hospital.Clear();
					NrTSingleton<Territory>.Instance.AllClear();
					NrTSingleton<EVENT.EventDirectionQueueManager>.Instance.Clear();
					NrTSingleton<TutorialManager>.Instance.Release();
					GameCameraController.Instance.LOCK = false;
					NrTSingleton<QuestManager>.Instance.Clear();

					// The territory stage is reloaded only when it is already the main stage and
					// the intro was read; with the intro unread, the IntroStage switch above
					// stands.
					if (GameMain.Instance.mainStage.Equals("TerritoryStage"))
					{
						if(NrTSingleton<User>.Instance.isReadTuto_Intro)
						{
							GameMain.Instance.ChangeStage(typeof(TerritoryStage));
						}
					}
					else
					{
						bInTerritory = true;
					}
				}

				// 등대 리워드 박스 초기화
				NrTSingleton<User>.Instance.lightHouse_RewardBoxCount = 0;
				// The reward timer is zeroed with the box count, and the box objects are destroyed
				// so none remain from the earlier state.
				NrTSingleton<User>.Instance.lightHouse_RewardTime = 0;
				TerritoryUnit_LightHouseBox.DestroyAllBox();

				// Subscriber entries are emptied here and are not refilled anywhere in this
				// method.
				NrTSingleton<User>.Instance.subscriber.Clear();

				// Each list loop runs to its packet count and skips null entries. For every
				// headquarters building, its level is written to SavedConfig and saved at once.
				for (int i = 0; i < ack.BuildCnt; i++)
				{
					BUILD build = ack.GetBuildInfo(i);

					if (build == null)
						continue;

					NrTSingleton<Territory>.Instance.AddBuildingData(build);

					if (build.BuildKind == (short)GameDefine.eBUILDING_KIND.HEADQUARTERS)
					{
						SavedConfig.Data.headquartersLevel = build.Level;
						SavedConfig.Save();
					}
				}
				for (int i = 0; i < ack.UnitCnt; i++)
				{
					var unit = ack.GetUnitInfo(i); // 개별의 UNIT_INFO가 아님
					if (unit == null)
						continue;

					NrTSingleton<Territory>.Instance.AddUnitData(unit);
				}

				// Runs after every unit has been added and before missiles are read.
				NrTSingleton<Territory>.Instance.CreateTerritoryVehicle ();

				for (int i = 0; i < ack.MissileCnt; i++)
				{
					MISSILE missile = ack.GetMissileInfo(i);
					if (missile == null)
						continue;

					NrTSingleton<Territory>.Instance.AddMissileData(missile);
				}

				// Each WORK is wrapped in a WORK_INFO, and its command type decides which
				// Territory calls it gets. Command types not listed in the switch are ignored.
				for (int i = 0; i < ack.WorkCnt; i++)
				{
					WORK fBWork = ack.GetWorkInfo(i);
					if (fBWork == null)
						continue;
					
					PROTOCOL.COMMON.WORK_INFO work = new PROTOCOL.COMMON.WORK_INFO(fBWork);

					switch ((GameDefine.eCOMMAND_TYPE)fBWork.COMMANDTYPE)
					{
						case GameDefine.eCOMMAND_TYPE.BUILD:                             // 건설
						case GameDefine.eCOMMAND_TYPE.LVUP:                              // 레벨업
						{
							NrTSingleton<Territory>.Instance.AddWorkData(work);
							// BUILD and LVUP works are also placed in a work slot whose index is
							// Value[1], so a work with Value[1] = 2 goes into slot 2.
							NrTSingleton<Territory>.Instance.SetWorkToWorkSlot ((int)work.Value[1], work);
							NrTSingleton<Territory>.Instance.AddWorkInstant(fBWork.IDX);
							break;
						}
						case GameDefine.eCOMMAND_TYPE.PRODUCTION_UNIT:                   // 유닛 생산
						case GameDefine.eCOMMAND_TYPE.CAVE_PRODUCTION_UNIT:              // 유닛 생산
						case GameDefine.eCOMMAND_TYPE.ITEM_PRODUCTION_CRAFTING:          // 장비 아이템 생산 제작
						case GameDefine.eCOMMAND_TYPE.ITEM_PRODUCTION_CRAFTING_666:      // 소비 아이템 생산 제작
						case GameDefine.eCOMMAND_TYPE.BUILD_MOVE:                        // 효율 이동
						case GameDefine.eCOMMAND_TYPE.ITEM_PRODUCTION_CRAFTING_REPAIR:   // 장비(배) 수정
						case GameDefine.eCOMMAND_TYPE.RESOURCE_PRODUCTION:               // 자원 생산
						case GameDefine.eCOMMAND_TYPE.PLAYGROUNDS_UNIT:					 // 훈련소
						case GameDefine.eCOMMAND_TYPE.ADD_REPAIR_SHIP_INFO:              // 수리 비용 증액
						case GameDefine.eCOMMAND_TYPE.FACTORY_UP_KEEPING:                // 공방 증축
						case GameDefine.eCOMMAND_TYPE.EXCHAGNE_PIECE:                    // 조각 교환소
						case GameDefine.eCOMMAND_TYPE.CRUISER_REQUIRE:                    // 순항함 파견 요청광장
						case GameDefine.eCOMMAND_TYPE.UPGRADE_FORT:						 // 요새 업그레이드
						case GameDefine.eCOMMAND_TYPE.SENTRY_EQUIP_PRODUCT:				 // 파수꾼 무기 제작을 위해 추가됨
						case GameDefine.eCOMMAND_TYPE.SENTRY_UNIT_PRODUCT:				 // 파수꾼 유니을 위해 추가됨
						case GameDefine.eCOMMAND_TYPE.ADD_SENTRY:						 // 파수꾼 유니트 증설을 위해 추가됨
						case GameDefine.eCOMMAND_TYPE.WORK_TYPE_EQUIPMENT_UPDATE:
						{
							NrTSingleton<Territory>.Instance.AddWorkData(work);
							NrTSingleton<Territory>.Instance.AddWorkInstant(fBWork.IDX);
							break;
						}
						// Society skill works register the skill at level COUNT - 1; a COUNT of 3
						// adds the skill at level 2. The work index is stored on the added node's
						// stock, and an error is logged when no node comes back.
						case GameDefine.eCOMMAND_TYPE.ROYALSOCIETY_SKILL_TYPE:           // 기사단 사관학교 스킬 업
						{
							NrTSingleton<Territory>.Instance.AddWorkData(work);
							NrTSingleton<Territory>.Instance.AddWorkInstant(fBWork.IDX);
							
							RSNode rsNode = NrTSingleton<User>.Instance._rsSkillTree.AddSkill( fBWork.KIND, (short)(fBWork.COUNT - 1), false, true );
							if( null != rsNode )
							{
								var stock = rsNode.STOCK as Skill.Tree.RSStock;
								if( null != stock )
								{
									stock._workIDX = fBWork.IDX;
								}
							}
							else
							{
								WDebug.FLogErrorFormat("[GS_ALL_OBJLIST_NFY.Work.ROYALSOCIETY_SKILL_TYPE] noSkill! kind: {0} | Lv: {1} | {2} | {3}", 
									fBWork.KIND,
									fBWork.COUNT - 1,
									fBWork.UID, 
									fBWork.IDX);
							}
							
							// 요청을 했다면 다시 업그레이드 할 수 없도록 한다.
							RSNode rootNode = NrTSingleton<User>.Instance._rsSkillTree.GetNode( fBWork.KIND );
							// The root node looked up by KIND gets the same work index, whether or
							// not the AddSkill call above returned a node.
							if( null != rootNode )
							{
								var stock = rootNode.STOCK as Skill.Tree.RSStock;
								if( null != stock )
								{
									stock._workIDX = fBWork.IDX;
								}
							}
							break;
						}
						case GameDefine.eCOMMAND_TYPE.CRUISER_UPGRADE:           // 순항함 업그레이드
						{
							NrTSingleton<Territory>.Instance.AddWorkData(work);
							NrTSingleton<Territory>.Instance.AddWorkInstant(fBWork.IDX);
							break;
						}
						case GameDefine.eCOMMAND_TYPE.ITEM_PRODUCTION_CRAFTING_BONUS: // 전리품 창고 강화
						{
							NrTSingleton<Territory>.Instance.AddWorkData(work);
							NrTSingleton<Territory>.Instance.AddWorkInstant(fBWork.IDX);
							break;
						}
						// Only work data is added for this type; unlike its neighbours it gets no
						// AddWorkInstant call.
						case GameDefine.eCOMMAND_TYPE.UPDATE_BUFFABLE_UNIT_TRAINING: //장비 업그레이드
						{
							NrTSingleton<Territory>.Instance.AddWorkData(work);
							break;
						}
						// The guide reward adds no work data. It updates the supported master
						// named by KIND with level Value[0] and passes long.MaxValue as the last
						// argument.
						case GameDefine.eCOMMAND_TYPE.MONSTER_TRAIN_EXP_GUIDE_REWARD :	//용병교육_가이드
						{
							NrTSingleton<User>.Instance.SupportedMasters.UpdateMaster(
								(int)work.KIND, (short)work.Value[0], 0, 0, long.MaxValue );
							break;
						}
						case GameDefine.eCOMMAND_TYPE.PLUNDER_DOGFIGHT:                  // 전리품 드랍 확률 강화
						{
							NrTSingleton<Territory>.Instance.AddWorkData(work);
							NrTSingleton<Territory>.Instance.AddWorkInstant(fBWork.IDX);
							break;
						}
						case GameDefine.eCOMMAND_TYPE.WORK_TYPE_EQUIPMENT:                  // 장비 영구 강화
						{
							NrTSingleton<Territory>.Instance.AddWorkData(work);
							NrTSingleton<Territory>.Instance.AddWorkInstant(fBWork.IDX);
							break;
						}
						case GameDefine.eCOMMAND_TYPE.WORK_TYPE_BRIDGEPOWER:                  // 함교 강화
						{
							NrTSingleton<Territory>.Instance.AddWorkData(work);
							NrTSingleton<Territory>.Instance.AddWorkInstant(fBWork.IDX);
							break;
						}
						case GameDefine.eCOMMAND_TYPE.WORK_TYPE_SHREDDER_UPDATE:                  // 선박 강화
						{
							NrTSingleton<Territory>.Instance.AddWorkData(work);
							NrTSingleton<Territory>.Instance.AddWorkInstant(fBWork.IDX);
							break;
						}
					}
				}

				// Called after the work loop, so master updates from guide-reward works are
				// included.
				NrTSingleton<User>.Instance.SupportedMasters.UpdateBuff();
				NrTSingleton<Territory>.Instance.WorkStateShowUI();
				
				// 버프 제거
				GameLogic.BuffEx.BuffTable buffTable = NrTSingleton<Inventory>.Instance.GetItemActiveBuffTable();
				((GameLogic.BuffEx.IStatBuff)buffTable).Clear();
				((GameLogic.BuffEx.IStatBuff)NrTSingleton<User>.Instance.gmBuffTable).Clear();
				// Item-active and GM buff tables are cleared through IStatBuff, and guild buffs
				// and active skills are released, before the packet's current buffs are applied.
				NrTSingleton<User>.Instance.ClearGuildActiveBuff();
				NrTSingleton<ActiveSkillManager>.Instance.OnRelease();

				// 현재 적용된 버프
				for (int i = 0; i < ack.BuffCnt; i++)
				{
					BUFF buff = ack.GetBuffInfo(i);
					if (buff == null)
						continue;

					// The buff's Type picks its owner; types not listed are skipped. Ship stats
					// are refreshed after each item-active buff.
					switch ( (GameDefine.eBUFF_OWNER_TYPE)buff.Type )
					{
						case GameDefine.eBUFF_OWNER_TYPE.ITEM_ACTIVE:
						{
							NrTSingleton<Inventory>.Instance.SetItemActiveBuffData( buff.Kind );
							NrTSingleton<User>.Instance.RefreshShipStat();
						}break;

						case GameDefine.eBUFF_OWNER_TYPE.ACTIVE_SKILL:
						{
							NrTSingleton<ActiveSkillManager>.Instance.AddBuff( buff.Kind, buff.BuffLevel );
						}break;

						case GameDefine.eBUFF_OWNER_TYPE.GM_BUFF: 
						{
							int kind = buff.Kind;
							BuffInfoData tbl = BuffInfo.Find( buff.Kind );
							if (null == tbl)
							{
								// A GM buff whose kind has no BuffInfo entry is dropped; this
								// break leaves only the switch, so the loop goes on to the next
								// buff.
								break;
							}

							double q = tbl.MakeQuantity(buff.BuffLevel);
							NrTSingleton<User>.Instance.gmBuffTable.AddBuff(kind, buff.BuffLevel);
						}break;

						case GameDefine.eBUFF_OWNER_TYPE.GUILD:
							{
								NrTSingleton<User>.Instance.AddGuildActiveBuff(buff.Kind, buff.BuffLevel, buff.ExpirationTime);
							}break;
					}
				}
			
				// Only the lord tree is cleared here before the skill list is read.
				NrTSingleton<User>.Instance._lordSkillTree.Clear();

				for (int i = 0; i < ack.SkillInfoLength; i++)
                {
					SKILL skill =  ack.GetSkillInfo(i);
					if (skill == null)
						continue;

				    // Integer division by 10000 sorts skills. Kinds 10000 to 19999 give 1 and go
				    // to the lord tree, so 10234 goes there. A kind such as 20234 gives 2 and goes
				    // to the society tree.
				    if( (skill.SkillKind/10000) == 1 ) //함장 스킬의 경우
				    {
				        NrTSingleton<User>.Instance._lordSkillTree.AddSkill( skill.SkillKind, skill.SkillLevel, false, true );
				    }
				    else
				    {
				        NrTSingleton<User>.Instance._rsSkillTree.AddSkill( skill.SkillKind, skill.SkillLevel, false, true );
				    }
				}

				// Only the first lord entry is read; if it is null, the lord fields in User keep
				// their current values.
				PROTOCOL.FLATBUFFERS.LORD lord = ack.GetLordInfo (0);
				if (lord != null)
				{
					NrTSingleton<User>.Instance.Set(lord);
				}

				NrTSingleton<User>.Instance.Baggage_2ND_RewardTime = ack.Baggage2NDRewardTime;

				for (int i = 0; i < ack.GuildBuildCnt; i++)
				{
					FIELD_OBJECT_GUILD guildField = ack.GetGuildBuildInfo(i);
					
					if (guildField == null)
						continue;

					NrTSingleton<GuildManager>.Instance.AddBuildInfo(guildField);
				}

				// Each plunder equipment entry is wrapped in a PLUNDER_EQUIP_INFO before Territory
				// stores it.
				for( int i=0; i<ack.WorkPlunderEquipCnt; i++ )
				{
					PROTOCOL.COMMON.PLUNDER_EQUIP_INFO plunderEquip = new PROTOCOL.COMMON.PLUNDER_EQUIP_INFO(
						ack.GetWorkPlunderEquipInfo(i) );
					NrTSingleton<Territory>.Instance.AddPlunderEquipWorkData( plunderEquip );
				}

				for (int i = 0; i < ack.ForestInfoLength; i++)
				{
					FOREST forest = ack.GetForestInfo(i);
					if (forest == null)
						continue;
					NrTSingleton<Territory>.Instance.AddForestData(forest);
				}
				
				// 패킷양 분산 처리
				System.Func<object> init_2 = () =>
				{
					var fbb = NFlatBufferBuilder.FBB;
					var offset = GS_CAVE_UNIT_GET_REQ.CreateGS_CAVE_UNIT_GET_REQ(fbb, NrTSingleton<User>.Instance.UID);
					return offset;
				};
				// SendBytes takes the expected ack id, the request id and a lambda that builds the
				// request on the shared NFlatBufferBuilder.FBB and returns its offset. This
				// request asks for cave units for the current UID.
				NFlatBufferBuilder.SendBytes<GS_CAVE_UNIT_GET_REQ>(ePACKET_ID.GS_CAVE_UNIT_GET_ACK, ePACKET_ID.GS_CAVE_UNIT_GET_REQ, init_2, false);
				
				ResourceSupportManager.Instance.Clear();

				//무역 도시 현재 버프 목록 요청
				System.Func<object> init_3 = () =>
				{
					var fbb = NFlatBufferBuilder.FBB;
					// The trade city request asks only for the guild tax buff type.
					var offset = GS_TRADECITY_GET_REQ.CreateGS_TRADECITY_GET_REQ(fbb, (short)TradeCity.BUFF_DATA_TYPE.GUILD_TAX_BUFF);
					return offset;
				};
				NFlatBufferBuilder.SendBytes<GS_TRADECITY_GET_REQ>(ePACKET_ID.GS_TRADECITY_GET_ACK, ePACKET_ID.GS_TRADECITY_GET_REQ, init_3, false);
				
				//길드 정보 요청
				if(NrTSingleton<User>.Instance.GUILDID != 0)
				{
					// Guild info is requested only when the user belongs to a guild, that is when
					// GUILDID is not 0.
					System.Func<object> init_4 = () =>
					{
						var fbb = NFlatBufferBuilder.FBB;
						var offset = GS_GUILD_INFO_REQ.CreateGS_GUILD_INFO_REQ(fbb, NrTSingleton<User>.Instance.GUILDID, true, true);
						return offset;
					};
					NFlatBufferBuilder.SendBytes<GS_GUILD_INFO_REQ>(ePACKET_ID.GS_GUILD_INFO_ACK, ePACKET_ID.GS_GUILD_INFO_REQ, init_4, false);
				}
			}// end using

			// After the packet is released, the lord info dialog is re-initialized only when it
			// exists and is visible, so it shows the newly set lord data.
			if (UIFormManager.Instance.FindUIForm<LordInfoDlg>("LordInfoDlg"))
			{
				// 열려있을 경우, 처리
				LordInfoDlg pLordInfoDlg = UIFormManager.Instance.GetUIForm<LordInfoDlg>("LordInfoDlg","UI Root");
				if (pLordInfoDlg != null && pLordInfoDlg.Visible == true)
				{
					pLordInfoDlg._Init();
				}
			}

            // MarkerTracking 카메라 위치 리셋
            FieldMapManager.ResetLastTrackingCameraPos();

			NrTSingleton<User>.Instance.SendGS_USER_CUSTOMIZED_SHOP_TIME_GET_REQ(); //타임 데이터 초기화 때문에 요청

			GameMain.Instance.StartRainFx ();

			// Friend data is refreshed only when the stored Facebook status is LOGINED.
			if (NrTSingleton<User>.Instance.FacebookStatus == (int)NRGameEnum.FACEBOOK_STATE.LOGINED)
			{
				SocialManager.Instance.FacebookInfoUpdateAndFriendReq();
			}

			NrTSingleton<EVENT.EventManager>.Instance.Init();

			// The flag is set only after state is rebuilt and the follow-up requests are sent.
			// Push token, mail and scene position work still follows it.
			LoginProcessor.Instance.IsAllObjSetting = true;

			// fusion_analytics-ForTracker
			{
				// The same user key string is passed for two arguments, together with server id,
				// castle level and UID.
				DradevoTracker.TrackerEventChangeUserInfo(
					1,
					GameFramework.Instance.gameServerID,
					NrTSingleton<Territory>.Instance.GetCastleLevel(),
					Dradevo.User.LocalUser.UserKey.ToString(),
					Dradevo.User.LocalUser.UserKey.ToString(),
					NrTSingleton<User>.Instance.UID.ToString());

				DradevoTracker.TrackerEventFunnelInitializeEnd();
				DradevoTracker.TrackerEventFunnelInGame();
				DradevoTracker.TrackerEventGamePlayStart();
			}



			string PushTokenValue = string.Empty;
			// When Dradevo push is enabled, its token is used for GCM and APNS only. Any other
			// token type leaves the value empty. Without Dradevo push, the Firebase registration ID
			// is sent instead.
			if(DradevoStarter.IsDradevoPushSet == true)
			{
				Dradevo.Message.PushToken pushToken = Dradevo.Message.GetPushToken();
				if(pushToken.Type == Dradevo.Message.PushToken.TYPE.GCM)
				{
					PushTokenValue = pushToken.Value; //GCM 조이플 것 쓰는 경우 여기 들어옴
				}

				if(pushToken.Type == Dradevo.Message.PushToken.TYPE.APNS )
				{
					PushTokenValue = pushToken.Value; //APNS
				}	
			}
			else
			{
				PushTokenValue = FirebaseComp.RegistrationID; //GCM 파이어베이스 쓰면 여기 들어옴
			}
		
			// The token is sent with UserSN even when it stayed empty.
			HttpRequest.Instance.RequestPushTokenSet(NrTSingleton<User>.Instance.UserSN, PushTokenValue,
			(string msg, WebRequestError errorcode ) => {
				
			},(string msg) => {
			});
			
			// Mail is requested over HTTP, apart from the game-server packets.
			HttpMail.Instance.RequestMail();

			// TERRITORY is the default scene, and it is kept for any stage other than the field
			// stage or when no relogin is in progress.
			DEFINE.GameDefine.eSCENE_TYPE scene = DEFINE.GameDefine.eSCENE_TYPE.TERRITORY;

			if( NrTSingleton<Territory>.Instance.GetReloginState )
			{
				if( GameMain.Instance.mainStage.Equals("TerritoryStage") )
				{
					scene = DEFINE.GameDefine.eSCENE_TYPE.TERRITORY;
					// On relogin in the territory stage, the main UI is shown in FREE state from a
					// callback that ReloginTerritorySetting receives.
					NrTSingleton<Territory>.Instance.ReloginTerritorySetting( () => {
						PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);
					});
				}
				else if( GameMain.Instance.mainStage.Equals("FieldStage") )
				{
					// On relogin in the field stage, the scene becomes FIELD and the solo field
					// map asks the server for its data.
					scene = DEFINE.GameDefine.eSCENE_TYPE.FIELD;
					FieldMapManager.Get(GameLogic.Field.FieldType.SOLO).SendRequestFieldData();
				}
			}
			
			// The scene position request goes last and uses the scene chosen above.
			System.Func<object> init_1 = () => {
				var fbb = NFlatBufferBuilder.FBB;
				var offset = GS_SCENE_POSITION_REQ.CreateGS_SCENE_POSITION_REQ(fbb, (short)scene);
				return offset;
			};
			NFlatBufferBuilder.SendBytes<GS_SCENE_POSITION_REQ>(ePACKET_ID.GS_SCENE_POSITION_ACK, ePACKET_ID.GS_SCENE_POSITION_REQ, init_1, false);
		}
		
		/// <summary>
		/// On success, the used items are taken from the inventory and gold is set to the server's
		/// value. The matching item and coin dialogs are refreshed.
		/// </summary>
		public static void GS_ASSAULT_BLOCK_ACK(ByteBuffer bytebuff)
		{
			using (var fbpool = new FlatBuffers.PacketPool<GS_ASSAULT_BLOCK_ACK>())
			{
				GS_ASSAULT_BLOCK_ACK ack = PROTOCOL.FLATBUFFERS.GS_ASSAULT_BLOCK_ACK.GetRootAsGS_ASSAULT_BLOCK_ACK(bytebuff, fbpool.NewPacket());
				eRESULT error = (eRESULT)ack.Result;

				if (error == eRESULT.SUCCESS)
				{
					// The count is passed negated, so a DeleteItemCount of 2 calls
					// AddItemNum(kind, -2).
					NrTSingleton<Inventory>.Instance.AddItemNum(ack.DeleteItemKind, -ack.DeleteItemCount);
					// GoldCur is cast to int before it is stored.
					NrTSingleton<User>.Instance.Gold = (int)ack.GoldCur;

					// The item dialog is refreshed only when it exists and is visible.
					if (null != UIFormManager.Instance.FindUIForm<MainItemDlg>("MainItemDlg"))
					{
						MainItemDlg mainItemDlg = UIFormManager.Instance.GetUIForm<MainItemDlg>("MainItemDlg","UI Root");
						if (mainItemDlg != null && mainItemDlg.Visible == true)
						{
							mainItemDlg.UpdateItemData(ack.DeleteItemKind);
						}
					}

					// 코인 갱신
					MainTopDlg topDlg = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg","UI Root");
					if (topDlg != null)
					{
						topDlg.UpdateData();
					}

				}
				else
				{
					// Shared error parameters are cleared first so settings from an earlier error
					// do not carry over. The custom function opens the assault-block failure popup
					// when OnError uses it.
					ErrorNetworkHandler.DEFAULTPARAM.Clear();
					ErrorNetworkHandler.DEFAULTPARAM.customFunc = () =>
					{
						// 특수 메세지 팝업 출력
						PopUpAlarmDlg pAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg","UI Root", true);
						pAlarmDlg.Set(NTextManager.Instance.GetText("ERROR_ASSAULT_BLOCK_FAILED"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
					};
					ErrorNetworkHandler.OnError(ack.Result, ErrorNetworkHandler.DEFAULTPARAM);
				}
			}
		}

		/// <summary>
		/// A Result of 0 stores the attendance info and refreshes the dialogs; any other result
		/// changes nothing.
		/// </summary>
		public static void GS_ATTENDANCE_SHORT_TERM_GET_ACK(ByteBuffer bytebuff)
		{
			using (var fbpool = new FlatBuffers.PacketPool<GS_ATTENDANCE_SHORT_TERM_GET_ACK>())
			{
				GS_ATTENDANCE_SHORT_TERM_GET_ACK ack = PROTOCOL.FLATBUFFERS.GS_ATTENDANCE_SHORT_TERM_GET_ACK.GetRootAsGS_ATTENDANCE_SHORT_TERM_GET_ACK(bytebuff, fbpool.NewPacket());

				if (ack.Result == 0)
				{
					NrTSingleton<User>.Instance.attendanceShortTerm.SetAttendanceInfo(ack);

					AttendanceShortTermDlg attendanceShortTermDlg = UIFormManager.Instance.GetUIForm<AttendanceShortTermDlg>("AttendanceShortTermDlg","UI Root");
					if (attendanceShortTermDlg != null)
					{
						if( attendanceShortTermDlg.Visible == true )
						{
							attendanceShortTermDlg.RefreshDlg();
						}
					}

					MainBmButtonDlg mainBmButtonDlg = UIFormManager.Instance.GetUIForm<MainBmButtonDlg>("MainBmButtonDlg","UI Root");
					if( null != mainBmButtonDlg )
					{
						mainBmButtonDlg.UpdateEvent();
					}

					MainWorkerDlg pMainWorkerDlg = UIFormManager.Instance.GetUIForm<MainWorkerDlg>("MainWorkerDlg", "UI Root");
				}
					
			}
		}

		public static void GS_ATTENDANCE_SHORT_TERM_SET_ACK(ByteBuffer bytebuff)
		{
			using (var fbpool = new FlatBuffers.PacketPool<GS_ATTENDANCE_SHORT_TERM_SET_ACK>())
			{
				GS_ATTENDANCE_SHORT_TERM_SET_ACK ack = PROTOCOL.FLATBUFFERS.GS_ATTENDANCE_SHORT_TERM_SET_ACK.GetRootAsGS_ATTENDANCE_SHORT_TERM_SET_ACK(bytebuff, fbpool.NewPacket());

				if (ack.Result == 0)
				{
					NrTSingleton<User>.Instance.attendanceShortTerm.SetAttendanceInfo(ack);
					
					// The popup depends on the two values. Both 0 gives TEST01. AttendanceTime 0
					// with rewards gives TEST02. Otherwise any reward count is formatted into the
					// contents text: time 5 and count 3 shows that text with 3. Time set with no
					// rewards shows no popup.
					if(ack.AttendanceTime == 0 && ack.ReceivedRewardCount == 0)
					{
						//오픈이벤트, 오픈기념 이벤트 페이지 내 관전 또는 전투 1회 시, 무료용병 / 오픈 감사 선물
						PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("UI_EVENT_OPENING_TEST01"));
					}
					else
					if(ack.AttendanceTime == 0)
					{
						PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("UI_EVENT_OPENING_TEST02"));
					}
					else
					if(ack.ReceivedRewardCount > 0)
					{
						PublicUIMethod.SetPopUpAlarmMsg(string.Format(NTextManager.Instance.GetText("UI_MAIL_EVENT_OPENING_CONTENTS"), ack.ReceivedRewardCount));
					}
						
					AttendanceShortTermDlg attendanceShortTermDlg = UIFormManager.Instance.GetUIForm<AttendanceShortTermDlg>("AttendanceShortTermDlg","UI Root");
					if (attendanceShortTermDlg != null && attendanceShortTermDlg.Visible == true)
					{
						attendanceShortTermDlg.RefreshDlg();
					}

					MainBmButtonDlg mainBmButtonDlg = UIFormManager.Instance.GetUIForm<MainBmButtonDlg>("MainBmButtonDlg","UI Root");
					if( null != mainBmButtonDlg)
					{
						mainBmButtonDlg.UpdateEvent();
					}
				}
			}
		}

		/// <summary>
		/// Decodes the packet and passes it to the typed overload, which the notify handler also
		/// uses.
		/// </summary>
		public static void GS_AUTO_BATTLE_SET_ACK(ByteBuffer bytebuff)
		{
			using (var fbpool = new FlatBuffers.PacketPool<GS_AUTO_BATTLE_SET_ACK>())
			{
				GS_AUTO_BATTLE_SET_ACK ack = PROTOCOL.FLATBUFFERS.GS_AUTO_BATTLE_SET_ACK.GetRootAsGS_AUTO_BATTLE_SET_ACK(bytebuff, fbpool.NewPacket());
				GS_AUTO_BATTLE_SET_ACK(ack);
			}
		}

		public static void GS_AUTO_BATTLE_SET_ACK(GS_AUTO_BATTLE_SET_ACK ack)
		{
			// Reason 0 turns auto-battle on for each listed ship that User knows. Any other reason
			// turns those ships off first and then picks a message from the reason code.
			if (ack.Reason == 0)
			{
				for (int i = 0; i < ack.ShipIDLength; ++i)
				{
					long shipId = ack.GetShipID(i);
					Ship ship = NrTSingleton<User>.Instance.GetShipInfo(shipId);
					if (ship != null)
						ship.m_AutoBattle = true;
				}
			}
			else
			{
				//OFF 처리
				for (int i = 0; i < ack.ShipIDLength; ++i)
				{
					long shipId = ack.GetShipID(i);
					Ship ship = NrTSingleton<User>.Instance.GetShipInfo(shipId);
					if (ship != null)
						ship.m_AutoBattle = false;
				}
				//에러 띄우기
				string reasonMsg = string.Empty;

				if (ack.Reason == 1)
				{
					reasonMsg = NTextManager.Instance.GetText("UI_AUTOHUNT_CANCEL");
				}
				else if(ack.Reason == 100)
				{
					reasonMsg = NTextManager.Instance.GetText("ERROR_AUTOHUNT_REPRAT_NOT_ENOUGH_STAMINA");
				}
				else if (ack.Reason == 101)
				{
					reasonMsg = NTextManager.Instance.GetText("ERROR_AUTOHUNT_REPRAT_NOT_EXIST_MONSTER");
				}
				else if (ack.Reason == 102)
				{
					reasonMsg = NTextManager.Instance.GetText("ERROR_AUTOHUNT_REPRAT_SAILING_NO_FLEET");
				}
				else if (ack.Reason == 103)
				{
					reasonMsg = NTextManager.Instance.GetText("ERROR_AUTOHUNT_REPRAT_CANT_FIX");
				}
				else if (ack.Reason == 1000)
				{
					// Reason 1000 turns auto-battle off for every ship the user holds, not only
					// the listed ones.
					reasonMsg = NTextManager.Instance.GetText("UI_AUTOHUNT_CANCEL");

					for (int i = 0; i < NrTSingleton<User>.Instance._ListShipInfo.Count; ++i)
					{
						Ship ship = NrTSingleton<User>.Instance._ListShipInfo[i];
						if (ship != null)
							ship.m_AutoBattle = false;
					}
				}
				else
				{
					// An unknown reason switches the listed ships off again and leaves the message
					// empty.
					for (int i = 0; i < ack.ShipIDLength; ++i)
					{
						long shipId = ack.GetShipID(i);
						Ship ship = NrTSingleton<User>.Instance.GetShipInfo(shipId);
						if (ship != null)
							ship.m_AutoBattle = false;
					}
				}

				// The popup opens for every non-zero reason, with the message chosen above.
				PopUpAlarmDlg pAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg","UI Root", true);
				pAlarmDlg.Set(reasonMsg, "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			}
		}

		public static void GS_AUTO_BATTLE_SET_NFY(ByteBuffer bytebuff)
		{
			using (var fbpool = new FlatBuffers.PacketPool<GS_AUTO_BATTLE_SET_NFY>())
			{
				GS_AUTO_BATTLE_SET_NFY nfy = PROTOCOL.FLATBUFFERS.GS_AUTO_BATTLE_SET_NFY.GetRootAsGS_AUTO_BATTLE_SET_NFY(bytebuff, fbpool.NewPacket());
				// The notify handler carries the same data as the ack in its Data field, so both
				// go through one method.
				GS_AUTO_BATTLE_SET_ACK(nfy.Data);
			}
		}
	}
}

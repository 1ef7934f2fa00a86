/*
 * Receives game-server replies and notifications for ranking, options, active skills, GM buffs,
 * the tutorial and platform or social features, and applies each one to client state and UI. Every
 * handler follows the same pattern. It wraps the packet type in a FlatBuffers.PacketPool, reads
 * the root table from the incoming ByteBuffer, and disposes the pool in a finally block, so the
 * pool is released on every early return and on any exception. The parsed data is pushed into
 * shared singletons such as RankManager, OptionManager, ActiveSkillManager, User, Inventory and
 * SocialManager, and UI forms are then opened, refreshed or closed through UIFormManager. Text
 * handlers reuse the shared localstr builder, clearing it by setting Length to 0 before each use.
 */
using PROTOCOL;
using System.Collections.Generic;
using Datas;
using ValtaNix;

namespace PROTOCOL {
	internal partial class NrReceiveGame {

		#region GS_RANKING_MYRANK_GET_ACK 
		/// <summary>
		/// On a non-zero Result, hands the code to ErrorNetworkHandler and stops, so no rank data
		/// changes. On success, it sets the renewal flag, stores one rank per entry by kind, and
		/// opens the ranking dialog if the server asked for it.
		/// </summary>
		public static void GS_RANKING_MYRANK_GET_ACK( FlatBuffers.ByteBuffer bytebuff) {
			var _GS_RANKING_MYRANK_GET_ACK = new FlatBuffers.PacketPool<global::PROTOCOL.FLATBUFFERS.GS_RANKING_MYRANK_GET_ACK>();
			try {
				var inPacket = global::PROTOCOL.FLATBUFFERS.GS_RANKING_MYRANK_GET_ACK.GetRootAsGS_RANKING_MYRANK_GET_ACK( bytebuff);

				if ( inPacket.Result != 0 ) {
					ErrorNetworkHandler.OnError( inPacket.Result);
					return;
				}

				// The flag is raised before the loop, so it is set even when the packet carries
				// zero rank entries.
				NrTSingleton<RANKING.RankManager>.Instance.bRenewalFlag = true;

				for( int i=0; i<inPacket.MyRankLength; ++i ) {
					var my_rank = inPacket.GetMyRank(i);
					NrTSingleton<RANKING.RankManager>.Instance.UpdateMyRank( my_rank.Kind, my_rank.MyRank );
				}

				if (inPacket.UIOpen == true) {
					// Looks for an existing RankMainDlg first, so a second ack with UIOpen set
					// does not open a duplicate dialog.
					RankMainDlg rank_dlg = UIFormManager.Instance.FindUIForm<RankMainDlg>("RankMainDlg");
					if( rank_dlg == null){
						rank_dlg = UIFormManager.Instance.OpenUIForm<RankMainDlg>("RankMainDlg", "UI Root", true);
					}
				}
			}finally{
				_GS_RANKING_MYRANK_GET_ACK.Dispose();
			}
		}
		#endregion // GS_RANKING_MYRANK_GET_ACK 
		public static void GS_GUILD_PRESENT_COUNT_NFY( FlatBuffers.ByteBuffer bytebuff) {
		}
		public static void GS_GUILD_PRESENT_ALRAM_NFY( FlatBuffers.ByteBuffer bytebuff) {
		}
		public static void GS_GUILD_PRESENT_LIST_GET_ACK( FlatBuffers.ByteBuffer bytebuff) {
		}
		public static void GS_GUILD_PRESENT_OPEN_ACK( FlatBuffers.ByteBuffer bytebuff) {
		}
		#region GS_OPTION_GET_ACK 
		public static void GS_OPTION_GET_ACK( FlatBuffers.ByteBuffer bytebuff) {
			var _GS_OPTION_GET_ACK = new FlatBuffers.PacketPool<global::PROTOCOL.FLATBUFFERS.GS_OPTION_GET_ACK>();
			try {
				var inPacket = global::PROTOCOL.FLATBUFFERS.GS_OPTION_GET_ACK.GetRootAsGS_OPTION_GET_ACK( bytebuff);

				short currentLanguage = NrTSingleton<Language>.Instance.GetLanguageCode();
				// A negative language type selects the default-settings branch. All push messages
				// are marked on except index 6, auto-translation is set to -1, fixed UI and video
				// recording are turned off, and privacy is turned on. The branch then sends the
				// option update request and applies the UI settings without reading any other
				// packet fields.
				if (inPacket.LanguageType < 0) {
					OptionManager.Instance.PushMessage_All = OptionManager.OptionToggle.On;

					for (int i = 0; i < OptionManager.Instance.PushMessageList.Count; i++) {
						// Index 6 is the one push option that stays off by default. This matches
						// the rule further down, which counts index 6 as being in its "all" state
						// when it is off.
						if (i == 6) {
							OptionManager.Instance.SetIsRecvPushMessage(i, false);
						}
						else
						{
							OptionManager.Instance.SetIsRecvPushMessage(i, true);
						}
					}

					long stransLanguages = -1;
					NrTSingleton<Language>.Instance.SetAutoTranslationLanguages(stransLanguages);

					OptionManager.Instance.OptionFixedUI = OptionManager.OptionToggle.Off;
					OptionManager.Instance.OptionOpenPrivacy = OptionManager.OptionToggle.On;
					OptionManager.Instance.OptionVideoRecUI = OptionManager.OptionToggle.Off;

					NrTSingleton<User>.Instance.SendGS_OptionUpdate_Req();
					OptionManager.Instance.Apply_UISetting();

					return;
				}

				// Only the shorter of the two lengths is processed, so neither the local list nor
				// the packet vector is indexed past its end. Example: with 8 local messages and 10
				// packet entries, pushcount is 8 and the last two packet values are ignored.
				int pushcount = OptionManager.Instance.PushMessageList.Count < inPacket.PushOptionLength ? OptionManager.Instance.PushMessageList.Count : inPacket.PushOptionLength; //safe size(message count and packet count)

				bool checkAll = true;
				for (int i = 0; i < pushcount; ++i) {
					sbyte pushOption = inPacket.GetPushOption(i);
					// Any non-zero value counts as receive, including negative sbyte values. Only
					// 0 means off.
					bool isRecvFlag = !(0 == pushOption);
					OptionManager.Instance.SetIsRecvPushMessage(i, isRecvFlag);

					//all check exeption idx[6]
					if (i == 6) {
						if (isRecvFlag == true)
							checkAll = false;
					}
					else
					{
						if (isRecvFlag == false)
							checkAll = false;
					}
				}
				OptionManager.Instance.PushMessage_All = (checkAll) ? OptionManager.OptionToggle.On : OptionManager.OptionToggle.Off;

				// This branch runs only when LanguageType is 0 or higher, and the value is
				// narrowed to short for SetLanguage. The code read earlier from the Language
				// singleton is replaced here.
				currentLanguage = (short)inPacket.LanguageType;
				NrTSingleton<Language>.Instance.SetLanguage(currentLanguage, false, true);
				NrTSingleton<Language>.Instance.SetAutoTranslationLanguages(inPacket.TransLanguages);

				// Each of these three toggles becomes On only when its byte is exactly 1. A value
				// of 0 or any other value gives Off.
				OptionManager.Instance.OptionFixedUI = (inPacket.UIFixed == 1)? OptionManager.OptionToggle.On : OptionManager.OptionToggle.Off;
				OptionManager.Instance.OptionOpenPrivacy = (inPacket.OpenPrivacy == 1)? OptionManager.OptionToggle.On : OptionManager.OptionToggle.Off;
				OptionManager.Instance.OptionVideoRecUI = (inPacket.VideoRecUI == 1)? OptionManager.OptionToggle.On : OptionManager.OptionToggle.Off;

				OptionManager.Instance.Apply_UISetting();
			}finally{
				_GS_OPTION_GET_ACK.Dispose();
			}
		}
		#endregion // GS_OPTION_GET_ACK 
		#region GS_ACTIVE_SKILL_GET_NFY 
		/// <summary>
		/// Passes each skill in the packet's vector to SkillUpdate in vector order. An empty vector
		/// changes nothing.
		/// </summary>
		public static void GS_ACTIVE_SKILL_GET_NFY( FlatBuffers.ByteBuffer bytebuff) {
			var _GS_ACTIVE_SKILL_GET_NFY = new FlatBuffers.PacketPool<global::PROTOCOL.FLATBUFFERS.GS_ACTIVE_SKILL_GET_NFY>();
			try {
				var inPacket = global::PROTOCOL.FLATBUFFERS.GS_ACTIVE_SKILL_GET_NFY.GetRootAsGS_ACTIVE_SKILL_GET_NFY( bytebuff);

				for( int i=0; i<inPacket.SkillsLength; ++i) {

					var skillBase = inPacket.GetSkills(i);

					NrTSingleton<ActiveSkillManager>.Instance.SkillUpdate(skillBase);
				}
			}finally{
				_GS_ACTIVE_SKILL_GET_NFY.Dispose();
			}
		}
		#endregion // GS_ACTIVE_SKILL_GET_NFY 
		#region GS_ACTIVE_SKILL_SET_NFY 
		/// <summary>
		/// Handles a single skill rather than a vector and sends it through the same SkillUpdate
		/// path as the list notification above.
		/// </summary>
		public static void GS_ACTIVE_SKILL_SET_NFY( FlatBuffers.ByteBuffer bytebuff) {
			var _GS_ACTIVE_SKILL_SET_NFY = new FlatBuffers.PacketPool<global::PROTOCOL.FLATBUFFERS.GS_ACTIVE_SKILL_SET_NFY>();
			try {
				var inPacket = global::PROTOCOL.FLATBUFFERS.GS_ACTIVE_SKILL_SET_NFY.GetRootAsGS_ACTIVE_SKILL_SET_NFY( bytebuff);

				var skillBase = inPacket.Skill;

				NrTSingleton<ActiveSkillManager>.Instance.SkillUpdate(skillBase);
			}finally{
				_GS_ACTIVE_SKILL_SET_NFY.Dispose();
			}
		}
		#endregion // GS_ACTIVE_SKILL_SET_NFY 
		#region GS_SKILL_COMMAND_OF_MASTER_USE_ACK 
		/// <summary>
		/// Closes the agency dialog before checking Result, so the dialog closes even when the
		/// server reports failure. On failure no popup or skill change follows.
		/// </summary>
		public static void GS_SKILL_COMMAND_OF_MASTER_USE_ACK( FlatBuffers.ByteBuffer bytebuff) {
			var _GS_SKILL_COMMAND_OF_MASTER_USE_ACK = new FlatBuffers.PacketPool<global::PROTOCOL.FLATBUFFERS.GS_SKILL_COMMAND_OF_MASTER_USE_ACK>();
			try {
				var inPacket = global::PROTOCOL.FLATBUFFERS.GS_SKILL_COMMAND_OF_MASTER_USE_ACK.GetRootAsGS_SKILL_COMMAND_OF_MASTER_USE_ACK( bytebuff);

				UIFormManager.Instance.CloseUIForm<IntelligenceAgencyMainDlg>(string.Empty);

				if( inPacket.Result != 0 ) {
					return;
				}
				PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("TREASURE_SKILL_USE"));

				// The order is fixed: the skill record is updated first, then its buff is added by
				// kind and level, then the effect is played using the packet's WorkID.
				NrTSingleton<ActiveSkillManager>.Instance.SkillUpdate(inPacket.SkillBase);
				NrTSingleton<ActiveSkillManager>.Instance.AddBuff(inPacket.SkillBase.Kind, inPacket.SkillBase.Level);
				NrTSingleton<ActiveSkillManager>.Instance.PlayCommandOfYearEffect(inPacket.WorkID);
			}finally{
				_GS_SKILL_COMMAND_OF_MASTER_USE_ACK.Dispose();
			}
		}
		#endregion // GS_SKILL_COMMAND_OF_MASTER_USE_ACK 
        #region GS_SKILL_BUMPER_YEAR_USE_ACK 
        /// <summary>
        /// Follows the same close-then-check flow as the other skill-use acks. On success it also
        /// overwrites the user's five asset totals with the server values before updating the
        /// skill.
        /// </summary>
        public static void GS_SKILL_BUMPER_YEAR_USE_ACK( FlatBuffers.ByteBuffer bytebuff) {
			var _GS_SKILL_BUMPER_YEAR_USE_ACK = new FlatBuffers.PacketPool<global::PROTOCOL.FLATBUFFERS.GS_SKILL_BUMPER_YEAR_USE_ACK>();
			try {
				var inPacket = global::PROTOCOL.FLATBUFFERS.GS_SKILL_BUMPER_YEAR_USE_ACK.GetRootAsGS_SKILL_BUMPER_YEAR_USE_ACK( bytebuff);

				UIFormManager.Instance.CloseUIForm<IntelligenceAgencyMainDlg>(string.Empty);

				if( inPacket.Result != 0 ) {
					return;
				}
				PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("TREASURE_SKILL_USE")); 
				User user = NrTSingleton<User>.Instance;

				user.Food = inPacket.TotalAsset.Food;
				user.Oil = inPacket.TotalAsset.Oil;
				user.Iron = inPacket.TotalAsset.Iron;
				user.Silver = inPacket.TotalAsset.Silver;
                // The server's Gold value is cast to int before it is stored. The other four
                // totals are assigned without a cast.
                user.Gold = (int)inPacket.TotalAsset.Gold;

				NrTSingleton<ActiveSkillManager>.Instance.SkillUpdate(inPacket.SkillBase);
				NrTSingleton<ActiveSkillManager>.Instance.AddBuff(inPacket.SkillBase.Kind, inPacket.SkillBase.Level);
				NrTSingleton<ActiveSkillManager>.Instance.ShowEffect(inPacket.SkillBase.Kind, inPacket.SkillBase.Level);
			}finally{
				_GS_SKILL_BUMPER_YEAR_USE_ACK.Dispose();
			}
		}
		#endregion // GS_SKILL_BUMPER_YEAR_USE_ACK 
		#region GS_SKILL_SAIL_BACK_USE_ACK 
		/// <summary>
		/// Uses the same close, check, popup, update and buff sequence. It ends with the ship
		/// acceleration effect, which takes no skill parameters.
		/// </summary>
		public static void GS_SKILL_SAIL_BACK_USE_ACK( FlatBuffers.ByteBuffer bytebuff) {
			var _GS_SKILL_SAIL_BACK_USE_ACK = new FlatBuffers.PacketPool<global::PROTOCOL.FLATBUFFERS.GS_SKILL_SAIL_BACK_USE_ACK>();
			try {
				var inPacket = global::PROTOCOL.FLATBUFFERS.GS_SKILL_SAIL_BACK_USE_ACK.GetRootAsGS_SKILL_SAIL_BACK_USE_ACK( bytebuff);

				UIFormManager.Instance.CloseUIForm<IntelligenceAgencyMainDlg>(string.Empty);

				if( inPacket.Result != 0 ) {
					return;
				}
				PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("TREASURE_SKILL_USE")); 

				NrTSingleton<ActiveSkillManager>.Instance.SkillUpdate(inPacket.SkillBase);
				NrTSingleton<ActiveSkillManager>.Instance.AddBuff(inPacket.SkillBase.Kind, inPacket.SkillBase.Level);
				NrTSingleton<ActiveSkillManager>.Instance.ShowShipAccelEffect();
			}finally{
				_GS_SKILL_SAIL_BACK_USE_ACK.Dispose();
			}
		}
		#endregion // GS_SKILL_SAIL_BACK_USE_ACK 
		#region GS_SKILL_FLEET_TACTICS_USE_ACK 
		/// <summary>
		/// Uses the same sequence as the other skill-use acks and ends with the attack-up effect.
		/// </summary>
		public static void GS_SKILL_FLEET_TACTICS_USE_ACK( FlatBuffers.ByteBuffer bytebuff) {
			var _GS_SKILL_FLEET_TACTICS_USE_ACK = new FlatBuffers.PacketPool<global::PROTOCOL.FLATBUFFERS.GS_SKILL_FLEET_TACTICS_USE_ACK>();
			try {
				var inPacket = global::PROTOCOL.FLATBUFFERS.GS_SKILL_FLEET_TACTICS_USE_ACK.GetRootAsGS_SKILL_FLEET_TACTICS_USE_ACK( bytebuff);

				UIFormManager.Instance.CloseUIForm<IntelligenceAgencyMainDlg>(string.Empty);
				if( inPacket.Result != 0 ) {
					return;
				}
				PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("TREASURE_SKILL_USE")); 

				NrTSingleton<ActiveSkillManager>.Instance.SkillUpdate(inPacket.SkillBase);
				NrTSingleton<ActiveSkillManager>.Instance.AddBuff(inPacket.SkillBase.Kind, inPacket.SkillBase.Level);
				NrTSingleton<ActiveSkillManager>.Instance.ShowAttackUpEffect();
			}finally{
				_GS_SKILL_FLEET_TACTICS_USE_ACK.Dispose();
			}
		}
		#endregion // GS_SKILL_FLEET_TACTICS_USE_ACK 
		#region GS_SKILL_SURVIVAL_STRATEGY_USE_ACK 
		/// <summary>
		/// Uses the same sequence as the other skill-use acks. It updates the skill and adds its
		/// buff but plays no extra effect.
		/// </summary>
		public static void GS_SKILL_SURVIVAL_STRATEGY_USE_ACK( FlatBuffers.ByteBuffer bytebuff) {
			var _GS_SKILL_SURVIVAL_STRATEGY_USE_ACK = new FlatBuffers.PacketPool<global::PROTOCOL.FLATBUFFERS.GS_SKILL_SURVIVAL_STRATEGY_USE_ACK>();
			try {
				var inPacket = global::PROTOCOL.FLATBUFFERS.GS_SKILL_SURVIVAL_STRATEGY_USE_ACK.GetRootAsGS_SKILL_SURVIVAL_STRATEGY_USE_ACK( bytebuff);

				UIFormManager.Instance.CloseUIForm<IntelligenceAgencyMainDlg>(string.Empty);
				if( inPacket.Result != 0 ) {
					return;
				}
				PublicUIMethod.SetPopUpAlarmMsg( NTextManager.Instance.GetText("TREASURE_SKILL_USE")); 

				NrTSingleton<ActiveSkillManager>.Instance.SkillUpdate(inPacket.SkillBase);
				NrTSingleton<ActiveSkillManager>.Instance.AddBuff(inPacket.SkillBase.Kind, inPacket.SkillBase.Level);
			}finally{
				_GS_SKILL_SURVIVAL_STRATEGY_USE_ACK.Dispose();
			}
		}
		#endregion // GS_SKILL_SURVIVAL_STRATEGY_USE_ACK 
		#region GS_CHEATBUFF_SET_NFY 
		/// <summary>
		/// Drops the notification when the Uid is zero or less, or when BuffInfo has no entry for
		/// it. Only a known buff is added to the user's GM buff table with its level.
		/// </summary>
		public static void GS_CHEATBUFF_SET_NFY( FlatBuffers.ByteBuffer bytebuff) {
			var _GS_CHEATBUFF_SET_NFY = new FlatBuffers.PacketPool<global::PROTOCOL.FLATBUFFERS.GS_CHEATBUFF_SET_NFY>();
			try {
				var inPacket = global::PROTOCOL.FLATBUFFERS.GS_CHEATBUFF_SET_NFY.GetRootAsGS_CHEATBUFF_SET_NFY( bytebuff);

				if( 0 >= inPacket.Uid )
					return;

				var buffData = global::Datas.BuffInfo.Find(inPacket.Uid);
				if (buffData == null)
					return;

				NrTSingleton<User>.Instance.gmBuffTable.AddBuff(inPacket.Uid, inPacket.Level);

				localstr.Length = 0;

				// The meal-place system buff is recorded like any other buff but gets no popup.
				// Every other uid shows text such as "CheatBuff SET 12 | LV.3".
				if (inPacket.Uid != global::Datas.ConstInfo.SystembuffMealplace) {
					PublicUIMethod.AddPopUpAlarmMsg(localstr.AppendFormat("CheatBuff SET {0} | LV.{1}", inPacket.Uid.ToString(), inPacket.Level.ToString()).ToString());
				}
			}finally{
				_GS_CHEATBUFF_SET_NFY.Dispose();
			}
		}
		#endregion // GS_CHEATBUFF_SET_NFY 
		#region GS_CHEATBUFF_REMOVE_NFY 
		/// <summary>
		/// Uses the same Uid and BuffInfo checks as the set handler before removing the buff from
		/// the GM buff table by uid alone.
		/// </summary>
		public static void GS_CHEATBUFF_REMOVE_NFY( FlatBuffers.ByteBuffer bytebuff) {
			var _GS_CHEATBUFF_REMOVE_NFY = new FlatBuffers.PacketPool<global::PROTOCOL.FLATBUFFERS.GS_CHEATBUFF_REMOVE_NFY>();
			try {
				var inPacket = global::PROTOCOL.FLATBUFFERS.GS_CHEATBUFF_REMOVE_NFY.GetRootAsGS_CHEATBUFF_REMOVE_NFY( bytebuff);

				if( 0 >= inPacket.Uid )
					return;

				var buffData = global::Datas.BuffInfo.Find(inPacket.Uid);
				if (buffData == null)
					return;

				NrTSingleton<User>.Instance.gmBuffTable.DeleteBuff(inPacket.Uid);

				localstr.Length = 0;

				// The meal-place buff is removed without a popup, the same exception the set
				// handler makes.
				if (inPacket.Uid != global::Datas.ConstInfo.SystembuffMealplace) {
					PublicUIMethod.AddPopUpAlarmMsg(localstr.AppendFormat("CheatBuff {0} REMOVED.", inPacket.Uid.ToString()).ToString());
				}
			}finally{
				_GS_CHEATBUFF_REMOVE_NFY.Dispose();
			}
		}
		#endregion // GS_CHEATBUFF_REMOVE_NFY 
		#region GS_CHEATBUFF_LIST_NFY 
		/// <summary>
		/// Lists buff uids in a message box only when GetUIForm returns a dialog. If it returns
		/// null, the packet is read but nothing is shown.
		/// </summary>
		public static void GS_CHEATBUFF_LIST_NFY( FlatBuffers.ByteBuffer bytebuff) {
			var _GS_CHEATBUFF_LIST_NFY = new FlatBuffers.PacketPool<global::PROTOCOL.FLATBUFFERS.GS_CHEATBUFF_LIST_NFY>();
			try {
				var inPacket = global::PROTOCOL.FLATBUFFERS.GS_CHEATBUFF_LIST_NFY.GetRootAsGS_CHEATBUFF_LIST_NFY( bytebuff);

				MessageBoxDlg dialog = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");

				if ( dialog != null ) {
					localstr.Length = 0;

					// Each uid is followed by a space. Example: uids 5 and 9 produce "5 9 ", then
					// a new line and "Total 2 count.".
					for ( int i = 0; i < inPacket.BuffuidsLength; ++i ) {
						localstr.Append(inPacket.GetBuffuids(i).ToString()).Append(' ');
					}
					localstr.AppendLine().AppendFormat("Total {0} count.", inPacket.BuffuidsLength.ToString());

					dialog.Set("Cheat Buff List", localstr.ToString(), "OK");
					dialog.Open();
				}
			}finally{
				_GS_CHEATBUFF_LIST_NFY.Dispose();
			}
		}
		#endregion // GS_CHEATBUFF_LIST_NFY 
		#region GS_TUTORIAL_REWARD_NFY 
		public static void GS_TUTORIAL_REWARD_NFY( FlatBuffers.ByteBuffer bytebuff) {
			var _GS_TUTORIAL_REWARD_NFY = new FlatBuffers.PacketPool<global::PROTOCOL.FLATBUFFERS.GS_TUTORIAL_REWARD_NFY>();
			try {
				var inPacket = global::PROTOCOL.FLATBUFFERS.GS_TUTORIAL_REWARD_NFY.GetRootAsGS_TUTORIAL_REWARD_NFY( bytebuff);
			}finally{
				_GS_TUTORIAL_REWARD_NFY.Dispose();
			}
		}
		#endregion // GS_TUTORIAL_REWARD_NFY 
		#region GS_USERINFO_TUTORIAL_SET_ACK 
		/// <summary>
		/// Updates the inventory only when ItemKind is positive, so a kind of 0 or less leaves
		/// items unchanged.
		/// </summary>
		public static void GS_USERINFO_TUTORIAL_SET_ACK( FlatBuffers.ByteBuffer bytebuff) {
			var _GS_USERINFO_TUTORIAL_SET_ACK = new FlatBuffers.PacketPool<global::PROTOCOL.FLATBUFFERS.GS_USERINFO_TUTORIAL_SET_ACK>();
			try {
				var inPacket = global::PROTOCOL.FLATBUFFERS.GS_USERINFO_TUTORIAL_SET_ACK.GetRootAsGS_USERINFO_TUTORIAL_SET_ACK( bytebuff);

				if (inPacket.ItemKind > 0)
					NrTSingleton<Inventory>.Instance.SetItemNum(inPacket.ItemKind, inPacket.ItemCount);
				
				// The packet's status value is added to the current TutorialStatus rather than
				// replacing it.
				NrTSingleton<User>.Instance.TutorialStatus += (inPacket.TutorialStatus);
            }
            finally{
				_GS_USERINFO_TUTORIAL_SET_ACK.Dispose();
			}
		}
		#endregion // GS_USERINFO_TUTORIAL_SET_ACK 
		#region GS_TUTORIAL_RENAME_SET_ACK 
		public static void GS_TUTORIAL_RENAME_SET_ACK( FlatBuffers.ByteBuffer bytebuff) {
			var _GS_TUTORIAL_RENAME_SET_ACK = new FlatBuffers.PacketPool<global::PROTOCOL.FLATBUFFERS.GS_TUTORIAL_RENAME_SET_ACK>();
			try {
				// Parses into an object taken from the pool's NewPacket, unlike the earlier
				// handlers, which call the one-argument GetRootAs.
				var inPacket = global::PROTOCOL.FLATBUFFERS.GS_TUTORIAL_RENAME_SET_ACK.GetRootAsGS_TUTORIAL_RENAME_SET_ACK( bytebuff, _GS_TUTORIAL_RENAME_SET_ACK.NewPacket());
				// Any non-zero Result is reported as a duplicate-name warning, and the method
				// returns before the lord name or tutorial status is touched.
				if (inPacket.Result != 0)
				{
					MessageBoxDlg messageDlg = null;
					messageDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);

					messageDlg.Set(
						NTextManager.Instance.GetText("UI_COMMON_WARNING"),
						NTextManager.Instance.GetText("ERROR_LORD_DUPLICATION_CHECK_NAME"),
						NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));

					return;
				}

				string kLORD = TKString.BytesString(inPacket.GetLordNameBytes());
				// The name is compared before SetName, so the success popup appears only when the
				// confirmed name differs from the current one.
				if(NrTSingleton<User>.Instance.LORD.GetName() != kLORD)
				{
					PublicUIMethod.SetPopUpAlarmMsg(string.Format(NTextManager.Instance.GetText("UI_LORD_NAME_CHANGE_SUCCESS_MESSAGE"), kLORD));
				}

				NrTSingleton<User>.Instance.LORD.SetName(kLORD);

				// The lord's field object is looked up in the map for FieldType.None. If that map
				// is missing, the method logs and returns after setting the name. In that case the
				// tutorial status is not advanced and the rename dialogs stay open.
				GameLogic.Field.FieldType type = GameLogic.Field.FieldType.None;
				if(FieldMapManager.Get(type) == null){
					NDream.WDebug.FLogError(string.Empty);
					return;
				}
				
				FieldObject mine =
					FieldMapManager.Get(type).fManager.GetFieldObject(NrTSingleton<User>.Instance.Field_Pos_X(type),
					                                                  NrTSingleton<User>.Instance.Field_Pos_Y(type));


                // The building title is copied from LORD after SetName, so it shows the confirmed
                // name. _UpdateInfo runs only when a field object exists at the user's position.
                if(null != mine){
					mine.foBuild.title = NrTSingleton<User>.Instance.LORD.GetName();
					mine._UpdateInfo();
				}

				LordInfoDlg dlg = UIFormManager.Instance.GetUIForm<LordInfoDlg>("LordInfoDlg", "UI Root");
				if (null != dlg)
					dlg.Refresh();

				// As in the tutorial set ack, the status value is added to the current
				// TutorialStatus. The rename and portrait dialogs are then closed.
				NrTSingleton<User>.Instance.TutorialStatus += inPacket.TutorialStatus;
				UIFormManager.Instance.CloseUIForm<LordReNameDlg>("LordReNameDlg");
				UIFormManager.Instance.CloseUIForm<LordPortraitDlg>("LordPortraitDlg");
			}finally{
				_GS_TUTORIAL_RENAME_SET_ACK.Dispose();
			}
		}
		#endregion // GS_TUTORIAL_RENAME_SET_ACK 
		#region GS_SOCIAL_LOGIN_STATUS_ACK 
		/// <summary>
		/// On success, stores the Facebook status. The first-account popup is shown only when
		/// FacebookMail is exactly 1. Any other Result goes to ErrorNetworkHandler.
		/// </summary>
		public static void GS_SOCIAL_LOGIN_STATUS_ACK( FlatBuffers.ByteBuffer bytebuff) {
			var _GS_SOCIAL_LOGIN_STATUS_ACK = new FlatBuffers.PacketPool<global::PROTOCOL.FLATBUFFERS.GS_SOCIAL_LOGIN_STATUS_ACK>();
			try {
				var inPacket = global::PROTOCOL.FLATBUFFERS.GS_SOCIAL_LOGIN_STATUS_ACK.GetRootAsGS_SOCIAL_LOGIN_STATUS_ACK( bytebuff, _GS_SOCIAL_LOGIN_STATUS_ACK.NewPacket());
				
				if (inPacket.Result == 0)
				{
					NrTSingleton<User>.Instance.FacebookStatus = inPacket.Facebook;

					if (inPacket.FacebookMail == 1)
					{
						PopUpAlarmDlg popupDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
						popupDlg.Set(NTextManager.Instance.GetText("UI_FACEBOOK_GET_FIRSTACCOUNT_MESSAGE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
					}
				}
				else
				{
					ErrorNetworkHandler.OnError(inPacket.Result);
				}
			}finally{
				_GS_SOCIAL_LOGIN_STATUS_ACK.Dispose();
			}
		}
		#endregion // GS_SOCIAL_LOGIN_STATUS_ACK 
		#region GS_PLATFORM_INFO_UPDATE_ACK 
		public static void GS_PLATFORM_INFO_UPDATE_ACK( FlatBuffers.ByteBuffer bytebuff) {
			var _GS_PLATFORM_INFO_UPDATE_ACK = new FlatBuffers.PacketPool<global::PROTOCOL.FLATBUFFERS.GS_PLATFORM_INFO_UPDATE_ACK>();
			try {
				var inPacket = global::PROTOCOL.FLATBUFFERS.GS_PLATFORM_INFO_UPDATE_ACK.GetRootAsGS_PLATFORM_INFO_UPDATE_ACK( bytebuff, _GS_PLATFORM_INFO_UPDATE_ACK.NewPacket());
				
				// A successful platform update is followed by a social login status request. A
				// failure is reported to ErrorNetworkHandler and sends no request.
				if (inPacket.Result == 0)
				{
					NrTSingleton<User>.Instance.SendGS_SOCIAL_LOGIN_STATUS_REQ();
				}
				else
				{
					ErrorNetworkHandler.OnError(inPacket.Result);
				}
			}finally{
				_GS_PLATFORM_INFO_UPDATE_ACK.Dispose();
			}
		}
		#endregion // GS_PLATFORM_INFO_UPDATE_ACK 
		#region GS_PLATFORM_RECOMMEND_FRIEND_NFY 
		/// <summary>
		/// Hands the whole parsed packet to SocialManager only on success. On failure no
		/// recommendation list is stored.
		/// </summary>
		public static void GS_PLATFORM_RECOMMEND_FRIEND_NFY( FlatBuffers.ByteBuffer bytebuff) {
			var _GS_PLATFORM_RECOMMEND_FRIEND_NFY = new FlatBuffers.PacketPool<global::PROTOCOL.FLATBUFFERS.GS_PLATFORM_RECOMMEND_FRIEND_NFY>();
			try {
				var inPacket = global::PROTOCOL.FLATBUFFERS.GS_PLATFORM_RECOMMEND_FRIEND_NFY.GetRootAsGS_PLATFORM_RECOMMEND_FRIEND_NFY( bytebuff, _GS_PLATFORM_RECOMMEND_FRIEND_NFY.NewPacket());

				if (inPacket.Result == 0)
				{
					SocialManager.Instance.SetFacebookRecommendFriends(inPacket);
				}
				else
				{
					ErrorNetworkHandler.OnError(inPacket.Result);
				}
			}finally{
				_GS_PLATFORM_RECOMMEND_FRIEND_NFY.Dispose();
			}
		}
		#endregion // GS_PLATFORM_RECOMMEND_FRIEND_NFY 
		#region GS_PLATFORM_PRESENT_NFY 
		/// <summary>
		/// Has no Result check, so every present notification is added to the platform reward list.
		/// </summary>
		public static void GS_PLATFORM_PRESENT_NFY( FlatBuffers.ByteBuffer bytebuff) {
			var _GS_PLATFORM_PRESENT_NFY = new FlatBuffers.PacketPool<global::PROTOCOL.FLATBUFFERS.GS_PLATFORM_PRESENT_NFY>();
			try {
				var inPacket = global::PROTOCOL.FLATBUFFERS.GS_PLATFORM_PRESENT_NFY.GetRootAsGS_PLATFORM_PRESENT_NFY( bytebuff, _GS_PLATFORM_PRESENT_NFY.NewPacket());
				
				SocialManager.Instance.AddPlatformRewardList(inPacket);
			}finally{
				_GS_PLATFORM_PRESENT_NFY.Dispose();
			}
		}
		#endregion // GS_PLATFORM_PRESENT_NFY 
		#region GS_PLATFORM_REWARD_COUNT_NFY 
		/// <summary>
		/// Overwrites both friend reward counters with the server values. No Result is checked.
		/// </summary>
		public static void GS_PLATFORM_REWARD_COUNT_NFY( FlatBuffers.ByteBuffer bytebuff) {
			var _GS_PLATFORM_REWARD_COUNT_NFY = new FlatBuffers.PacketPool<global::PROTOCOL.FLATBUFFERS.GS_PLATFORM_REWARD_COUNT_NFY>();
			try {
				var inPacket = global::PROTOCOL.FLATBUFFERS.GS_PLATFORM_REWARD_COUNT_NFY.GetRootAsGS_PLATFORM_REWARD_COUNT_NFY( bytebuff, _GS_PLATFORM_REWARD_COUNT_NFY.NewPacket());
				NrTSingleton<User>.Instance.FriendSupportRewardCount = inPacket.FriendSupportRewardCount;
				NrTSingleton<User>.Instance.FriendActivityRewardCount = inPacket.FriendActivityRewardCount;
			}finally{
				_GS_PLATFORM_REWARD_COUNT_NFY.Dispose();
			}
		}
		#endregion // GS_PLATFORM_REWARD_COUNT_NFY 
		#region GS_PLATFORM_FRIEND_LIST_ACK 
		public static void GS_PLATFORM_FRIEND_LIST_ACK( FlatBuffers.ByteBuffer bytebuff) {
			var _GS_PLATFORM_FRIEND_LIST_ACK = new FlatBuffers.PacketPool<global::PROTOCOL.FLATBUFFERS.GS_PLATFORM_FRIEND_LIST_ACK>();
			try {
				// The loading spinner is hidden before parsing, so it is cleared even when the
				// result is an error or parsing throws.
				PublicUIMethod.ShowLoadingSpin(false);

				var inPacket = global::PROTOCOL.FLATBUFFERS.GS_PLATFORM_FRIEND_LIST_ACK.GetRootAsGS_PLATFORM_FRIEND_LIST_ACK( bytebuff, _GS_PLATFORM_FRIEND_LIST_ACK.NewPacket());

				if (inPacket.Result == 0)
				{
					SocialManager.Instance.UpdatePlatformFriendInfo(inPacket);
				}
				else
				{
					ErrorNetworkHandler.OnError(inPacket.Result);
				}
			}finally{
				_GS_PLATFORM_FRIEND_LIST_ACK.Dispose();
			}
		}
		#endregion // GS_PLATFORM_FRIEND_LIST_ACK 
		#region GS_PLATFORM_FRIEND_INFO_GET_ACK 
		/// <summary>
		/// Updates recommended-friend info only on success. A non-zero Result is ignored, with no
		/// error report.
		/// </summary>
		public static void GS_PLATFORM_FRIEND_INFO_GET_ACK( FlatBuffers.ByteBuffer bytebuff) {
			var _GS_PLATFORM_FRIEND_INFO_GET_ACK = new FlatBuffers.PacketPool<global::PROTOCOL.FLATBUFFERS.GS_PLATFORM_FRIEND_INFO_GET_ACK>();
			try {
				var inPacket = global::PROTOCOL.FLATBUFFERS.GS_PLATFORM_FRIEND_INFO_GET_ACK.GetRootAsGS_PLATFORM_FRIEND_INFO_GET_ACK( bytebuff, _GS_PLATFORM_FRIEND_INFO_GET_ACK.NewPacket());

				if (inPacket.Result == 0)
				{
					SocialManager.Instance.UpdatePlatformRecommendFriendInfo(inPacket.FriendInfo);
				}
			}finally{
				_GS_PLATFORM_FRIEND_INFO_GET_ACK.Dispose();
			}
		}
		#endregion // GS_PLATFORM_FRIEND_INFO_GET_ACK 
	}
}

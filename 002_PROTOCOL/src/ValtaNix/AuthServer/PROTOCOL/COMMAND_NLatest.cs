/*
 * Defines auth-server command numbers plus player and auth platform enums. COMMAND is
 * ushort-backed, so every code must stay within 0–65535.
 */
namespace ValtaNix.AuthServer.PROTOCOL
{
    public enum COMMAND : ushort
    {
        /// <summary>
        /// From 7001 to 7020, each REQ sits on an odd number and its same-named ACK on the next
        /// number. SU_Auth_End_NFY (7021) shifts that parity, so direction cannot be inferred from
        /// whether a code is odd or even.
        /// </summary>
        BEGIN_AU_PACKET = 7000,
        SU_Member_Insert_REQ = 7001,
        SU_Member_Insert_ACK = 7002,
        SU_Member_Auth_REQ = 7003,
        SU_Member_Auth_ACK = 7004,
        SU_AuthKey_Type1_Get_REQ = 7005,
        SU_AuthKey_Type1_Get_ACK = 7006,
        SU_AuthkeyCheck_REQ = 7007,
        SU_AuthkeyCheck_ACK = 7008,
        SU_PasswordSearchSet_REQ = 7009,
        SU_PasswordSearchSet_ACK = 7010,
        SU_Board_PGList_REQ = 7011,
        SU_Board_PGList_ACK = 7012,
        SU_Login_Bypass_Sel_List_REQ = 7013,
        SU_Login_Bypass_Sel_List_ACK = 7014,
        SU_WorldList_Get_REQ = 7015,
        SU_WorldList_Get_ACK = 7016,
        SU_ServerList_Get_REQ = 7017,
        SU_ServerList_Get_ACK = 7018,
        SU_OTP_Auth_Set_REQ = 7019,
        SU_OTP_Auth_Set_ACK = 7020,
        SU_Auth_End_NFY = 7021,
        SU_PushToken_Set_REQ = 7022,
        SU_PushToken_Set_ACK = 7023,
        SU_OTP_Region_School_Set_REQ = 7024,
        SU_OTP_Region_School_Set_ACK = 7025,
        SU_Member_Check_Get_REQ = 7026,
        SU_Member_Check_Get_ACK = 7027,
        SU_Member_Login_info_Change_REQ = 7028,
        SU_Member_Login_info_Change_ACK = 7029,
        SU_Check_APK_Patch_REQ = 7030,
        SU_Check_APK_Patch_ACK = 7031,
        SU_EXTRA_DATA_REQ = 7032,
        SU_EXTRA_DATA_ACK = 7033,
        SU_MANUAL_LOGIN_REQ = 7034,
        SU_AUTO_LOGIN_REQ = 7035,
        /// <summary>
        /// Follows two REQ codes, 7034 and 7035; no member here is named SU_MANUAL_LOGIN_ACK or
        /// SU_AUTO_LOGIN_ACK.
        /// </summary>
        SU_LOGIN_ACK = 7036,
        SU_SERVERINFO_REQ = 7037,
        SU_SERVERINFO_ACK = 7038,
        SU_OUT_MEMBER_RESET_REQ = 7039,
        SU_OUT_MEMBER_RESET_ACK = 7040,
        SU_SERVER_MAINTENANCE_TIME_REQ = 7041,
        SU_SERVER_MAINTENANCE_TIME_ACK = 7042,
        /// <summary>
        /// No SU_LOGIN_CHANGE_INFO_ACK member is declared after this request.
        /// </summary>
        SU_LOGIN_CHANGE_INFO_REQ = 7043,
        /// <summary>
        /// END_AU_PACKET (7044) is one above the last command code, 7043.
        /// </summary>
        END_AU_PACKET = 7044,
        /// <summary>
        /// NONE (0) is declared last but lies outside the 7000–7044 block; it is still the default
        /// value.
        /// </summary>
        NONE = 0,
    };
    public enum ePlayerPlatformType : int
    {
        PLAYER_PLATFORMTYPE_NONE = 0,
        PLAYER_PLATFORMTYPE_WEBPLAYER = 1,
        PLAYER_PLATFORMTYPE_AND = 2,
        PLAYER_PLATFORMTYPE_IOS = 3,
        PLAYER_PLATFORMTYPE_IOS_ZHO = 4,
        PLAYER_PLATFORMTYPE_AND_ONESTORE = 5,
        /// <summary>
        /// PLAYER_PLATFORMTYPE_MAX (6) is one above the highest platform value.
        /// </summary>
        PLAYER_PLATFORMTYPE_MAX = 6,
    };
    public enum eAuthPlatformType : int
    {
        AUTH_PLATFORMTYPE_NONE = 0,
        AUTH_PLATFORMTYPE_SOLMEVIO = 1,
        AUTH_PLATFORMTYPE_DRADEVO = 2,
        /// <summary>
        /// AUTH_PLATFORMTYPE_MAX (3) is one above the highest auth platform value.
        /// </summary>
        AUTH_PLATFORMTYPE_MAX = 3,
    };
}

/*
 * Gathers the game's shared constants and numeric code tables in one static class: text and buffer
 * limits, ownership and count caps, kind-number ranges, time spans in seconds, bit masks, and the
 * numbers behind dozens of enums. Nothing here runs. The only state is VERSION, a static int
 * rather than a const, so code can reassign it at runtime and it cannot serve as a case label.
 * Many enums start with a block of implicitly numbered members, then add members that either alias
 * an earlier value or take an explicit number past that block, so one number often carries several
 * names. Several tables are built from others (building kinds, command types, buff stats), so
 * editing one value can quietly shift another.
 */
using UnityEngine;

namespace DEFINE
{
    /// <summary>
    /// Because GameDefine is static, it can't be instantiated or derived from. Each const member is
    /// copied into every compiled caller, so an assembly built against an older copy keeps the old
    /// numbers until it is rebuilt. VERSION is a field, so callers read it at runtime instead.
    /// </summary>
    public static class GameDefine
    {
        #region <상수값 정의>

        // 버전
        public static int VERSION = 100000;
        
        // 디바이스 코드
        public const short DEVICE_PRODUCT_CODE_LEN = 64;
        /// <summary>
        /// Each _NUL or _NULL constant in this class is its limit plus one; here 64 + 1 = 65. The
        /// sum is worked out while compiling. As a short it may reach 32767, and a larger result
        /// stops the build rather than wrapping.
        /// </summary>
        public const short DEVICE_PRODUCT_CODE_LEN_NUL = DEVICE_PRODUCT_CODE_LEN + 1;
        // 디바이스 OS
        public const short DEVICE_OS_VERSION_LEN = 64;
        /// <summary>
        /// The OS version has the same 64-character limit as the product code, so this pair is also
        /// 64 and 65. The two pairs are separate constants, and changing one leaves the other as it
        /// was.
        /// </summary>
        public const short DEVICE_OS_VERSION_LEN_NUL = DEVICE_OS_VERSION_LEN + 1;
        
        // 배틀 리플레이 버전.
        public const short BATTLE_REPLAY_VERSION = 2;

        // 아디
        public const sbyte ACCOUNT_LEN = 64;
        /// <summary>
        /// ACCOUNT_LEN + 1 is computed as an int and narrowed back to sbyte only because it is a
        /// constant inside -128..127. With 64 that gives 65. A limit of 127 or more would make this
        /// line fail to compile.
        /// </summary>
        public const sbyte ACCOUNT_LEN_NUL = ACCOUNT_LEN + 1;
        // Authkey Length
        public const sbyte AUTHKEY_LEN = 36;
        /// <summary>
        /// The 36-character auth key gives a size of 37. This pair ends in _NULL while most of its
        /// neighbours end in _NUL, so a search on one spelling misses the other.
        /// </summary>
        public const sbyte AUTHKEY_LEN_NULL = AUTHKEY_LEN + 1;
        // 비밀번호
        public const sbyte PASSWORD_LEN = 20;
        /// <summary>
        /// The password limit is 20 and its size 21. As an sbyte pair it has the same 127 ceiling
        /// described for the account pair.
        /// </summary>
        public const sbyte PASSWORD_LEN_NUL = PASSWORD_LEN + 1;
        // 하드웨어 코드
        public const sbyte HARDWARE_CODE_NAME = 64;
        /// <summary>
        /// HARDWARE_CODE_NAME has no _LEN suffix, but it is used in the same limit-plus-one
        /// pairing: 64 and 65.
        /// </summary>
        public const sbyte HARDWARE_CODE_NAME_NUL = HARDWARE_CODE_NAME + 1;
        // 2차 비밀번호
        public const sbyte SECONDPASS_LEN = 64;
        /// <summary>
        /// The second password pair is 64 and 65, again sbyte, so neither value may pass 127.
        /// </summary>
        public const sbyte SECONDPASS_LEN_NUL = SECONDPASS_LEN + 1;
        // GM 명령어 결과 스트링
        public const int GMSTRING_RESULT = 4096;

        // SOAP 서비스 코드
        public const int CYLETIX_SOAP_SERVICECODE = 5069;
        // SOAP 액세스 코드
        public const int CYLETIX_SOAP_ACCESSCODE = 67;

        // 유저 아이디
        public const long INVALID_UID = -1;
        // 캐릭터 아이디
        public const long INVALID_CID = -1;
        // ISCharacter.CharUnique 0이 Default
        public const short INVALID_CHARUNIQUE = -1;
        /// <summary>
        /// Unlike the -1 sentinels just above it, the invalid code is the positive number 99999. A
        /// test written as "code &lt; 0" would not catch it, so compare with INVALID_CODE by name.
        /// </summary>
        public const int INVALID_CODE = 99999;

        // 보물 최대 레벨
        public const short TREASURE_MAX_LEVEL = 8;

        //아이디, 닉넴 길이
        public const short ID_LEN = 128;
        /// <summary>
        /// ID_LEN is a short rather than an sbyte because 128 + 1 = 129 lies outside the sbyte
        /// range -128..127. As a short, the pair is 128 and 129.
        /// </summary>
        public const short ID_LEN_NULL = ID_LEN + 1;

        // 함선그룹 보유 그룹 수
        public const int SHIPGROUP_SHIP_NUM_MAX = 5;
        // 화물선 유닛 수 kind 최대수 제한
        public const int SHIP_FREIGHT_KIND_MAX = 5;
        // 함선그룹 보유 스쿼드론 그룹 수
        public const int SHIPGROUP_SQUADRON_NUM_MAX = 3;
        // 최대 탑재 가능 스쿼드론(인) 수
        public const int MAX_LOAD_SQUADRON_NUM = 7;
        // 함선그룹 보유 육군 그룹 수
        public const int SHIPGROUP_ARMY_NUM_MAX = 11;
        // 함선그룹 보유 차량 그룹 수
        public const int SHIPGROUP_VEHICLE_NUM_MAX = 3;

        // 같은 종류의 군대(dwID%1000)를 언제나 같은 index 위치에 넣기 위해
        public const int ARMY_KIND_OFFSET = 3000;

        /// <summary>
        /// Character names, nicknames and guild names all have a 20-character limit, but each is
        /// declared on its own (sbyte here, int for nicknames). Changing one limit does not change
        /// the others.
        /// </summary>
        public const sbyte CHAR_NAME_LEN = 20;
        /// <summary>
        /// 20 + 1 = 21, within sbyte.
        /// </summary>
        public const sbyte CHAR_NAME_LEN_NUL = CHAR_NAME_LEN + 1;

        /// <summary>
        /// Declared int rather than sbyte, so NICKNAME_LEN_NUL and the guild member name size built
        /// from it use int arithmetic, with no 127 ceiling.
        /// </summary>
        public const int NICKNAME_LEN = 20;
        /// <summary>
        /// 21. GUILDMEMBER_NAME_LEN_NULL further down repeats this same NICKNAME_LEN + 1, so it
        /// follows any change to NICKNAME_LEN.
        /// </summary>
        public const int NICKNAME_LEN_NUL = NICKNAME_LEN + 1;

        // #3955 :: 루아 스크립트에서 사용하던 글자수 제한을 C++로 변경.
        public const sbyte GUILD_NAME_LEN = 20;
        /// <summary>
        /// The guild name pair is 20 and 21, both sbyte.
        /// </summary>
        public const sbyte GUILD_NAME_LEN_NUL = GUILD_NAME_LEN + 1;
        /// <summary>
        /// The guild nick is limited to three characters; with the extra slot its size is 4.
        /// </summary>
        public const sbyte GUILD_NICK_NAME_LEN = 3;
        public const sbyte GUILD_NICK_NAME_LEN_NUL = GUILD_NICK_NAME_LEN + 1;

        /// <summary>
        /// AI guild ids run from GUILD_AI_ID_MIN to GUILD_AI_ID_MAX; counting both ends, that is
        /// 2000 ids (1..2000). Both are long, like INVALID_UID and INVALID_CID above.
        /// </summary>
        public const long GUILD_AI_ID_MIN = 1;
        public const long GUILD_AI_ID_MAX = 2000;
        /// <summary>
        /// Built from NICKNAME_LEN rather than from a separate guild member length, so it is 20 + 1
        /// = 21 and moves with the nickname limit. The int sum is narrowed to short because it is a
        /// constant in range.
        /// </summary>
        public const short GUILDMEMBER_NAME_LEN_NULL = NICKNAME_LEN + 1;

        // #3955 :: 루아 스크립트에서 사용하던 글자수 제한을 C++로 변경.
        public const short GUILD_INFOMATION_MESSAGE = 50;

        // #3955 :: 루아 스크립트에서 사용하던 글자수 제한을 C++로 변경.
        public const short GUILD_RECRUIT_MESSAGE = 50;

        // 길드 신청, 가입 리스트 페이지 요청 단위
        public const short GUILD_LIST_PAGE_MAX = 6;
        /// <summary>
        /// A short holding 200. It is a separate constant from the int 200 of
        /// GUILD_RELOCATIONPOINT_INIT below, and neither is derived from the other.
        /// </summary>
        public const short MASTER_GUILD_MAX = 200;

        /// <summary>
        /// Member news text allows 127 characters, so with the extra slot the size is 128.
        /// </summary>
        public const int GUILD_MEMBER_NEWS_LEN = 127;
        public const int GUILD_MEMBER_NEWS_LEN_NULL = GUILD_MEMBER_NEWS_LEN + 1;
        // 길드원 기본 max
        public const int MAX_GUILD_MEMBER_DEFAULT = 30;

        /// <summary>
        /// A starting value of 200, paired by name with the 180-second refresh on the next line.
        /// Neither number is computed from the other.
        /// </summary>
        public const int GUILD_RELOCATIONPOINT_INIT = 200;
        /// <summary>
        /// Three minutes, written directly in seconds rather than as 3 * 60.
        /// </summary>
        public const int GUILD_RELOCATIONPOINT_REFRESH_TIME = 180; // 180초

        // 외교 페널티 불회복 시간
        public const int GUILD_SUPPORT_LIMIT_TIME = 4 * 3600;

        // 포대 건설 가능 수
        public const int MAX_GUILD_BUILD_CANNON = 2;

        // 부표 건설 가능 수
        public const int MAX_GUILD_BUILD_BUOY = 7;

        // 보급 창고 건설 가능 수
        public const int MAX_GUILD_BUILD_DEPOT = 5;

        // 방벽 건설 가능 수
        public const int MAX_GUILD_BUILD_FENCE = 100;

        // 광산 건설 가능 수
        public const int MAX_GUILD_BUILD_MINE = 2;

        // 레이더 건설 가능 수
        public const int MAX_GUILD_BUILD_RADAR = 2;

        //길드원 개별 소식
        public const int GUILD_MEMBER_NEWS_WORKER_MAX = 100; //길드원 소식 최대 할당 값

        //스킬레벨업시 요구 자원 최대값
        public const int GUILD_SKILL_NEED_RESOURCE_MAX = 4;

        // 길드전 보고서 페이지 당 표시 개수
        public const int GUILD_BATTLE_REPORT_PAGER_MAX = 20;

        // #3955 :: 루아 스크립트에서 사용하던 글자수 제한을 C++로 변경.
        public const short GUILD_NOTIC_BOARD_MAX = 10;

        /// <summary>
        /// An sbyte count, so this cap cannot go past 127.
        /// </summary>
        public const sbyte MAX_FARM_COUNT = 10;

        /// <summary>
        /// Lobby rooms and matched uids both cap at 20000, within the short maximum of 32767.
        /// Doubling either would no longer fit.
        /// </summary>
        public const short MAX_BATTLE_LOBBYROOMS = 20000;

        public const short MAX_MATCHED_UIDS = 20000;

        /// <summary>
        /// Comment text allows 50 characters, with a size of 51, both sbyte.
        /// </summary>
        public const sbyte COMMENT_LEN = 50;
        public const sbyte COMMENT_LEN_NUL = COMMENT_LEN + 1;

        // #5076 :: 다국어 문구 40자 Trim 관련 변경 사항들...
        public const short CHAT_MSG_LEN = 200;
        /// <summary>
        /// The chat message size is 200 + 1 = 201. MAX_CHAT_LEN further down is a separate 128
        /// limit with its own 129, so check which of the two a given buffer is sized by.
        /// </summary>
        public const short CHAT_MSG_LEN_NUL = CHAT_MSG_LEN + 1;
        /// <summary>
        /// The chat language code length is 3, giving a size of 4.
        /// </summary>
        public const short CHAT_LANGUAGE_LEN = 3;
        public const short CHAT_LANGUAGE_LEN_NUL = CHAT_LANGUAGE_LEN + 1;

        /// <summary>
        /// Story comments have the same 50/51 sizes as COMMENT_LEN, but declared as short instead
        /// of sbyte.
        /// </summary>
        public const short STORYCOMMENT_MSG_LEN = 50;
        public const short STORYCOMMENT_MSG_LEN_NUL = STORYCOMMENT_MSG_LEN + 1;

        /// <summary>
        /// A long holding 20; it is a count and has no extra-slot partner.
        /// </summary>
        public const long MAX_PARAM_LENGTH = 20;

        /// <summary>
        /// Evaluated while compiling as (10 + 40) * 10 = 500, an int result widened to long.
        /// </summary>
        public const long MAX_TEXT_MANAGER_DATA = (10 + 40) * 10;

        /// <summary>
        /// Territory names are 30 and 31, sbyte.
        /// </summary>
        public const sbyte TERRITORY_NAME_LEN = 30;
        public const sbyte TERRITORY_NAME_LEN_NUL = TERRITORY_NAME_LEN + 1;

        /// <summary>
        /// Mailbox comments allow 256 characters, sized 257. MAIL_MESSAGE_LEN further down also
        /// uses 256, but as an int pair.
        /// </summary>
        public const short MAILBOX_COMMENT_LEN = 256;
        public const short MAILBOX_COMMENT_LEN_NUL = MAILBOX_COMMENT_LEN + 1;
        /// <summary>
        /// Sender object names are 64 and 65, as short.
        /// </summary>
        public const short MAILBOX_SENDOBJECTNAME_LEN = 64;
        public const short MAILBOX_SENDOBJECTNAME_LEN_NUL = MAILBOX_SENDOBJECTNAME_LEN + 1;

        /// <summary>
        /// A plain size of 200 with no _NUL partner, unlike the text lengths around it.
        /// </summary>
        public const short MAILBOX_BINARY_DATA_SIZE = 200;

        // 한국서버에 있는 DB 사이즈와 같게
        public const sbyte RESOURCE_NAME_LEN = 20;
        /// <summary>
        /// Resource names are 20 and 21 as sbyte.
        /// </summary>
        public const sbyte RESOURCE_NAME_LEN_NUL = RESOURCE_NAME_LEN + 1;

        /// <summary>
        /// An sbyte 50; AD_CHATBUF_LEN on the next line doubles it.
        /// </summary>
        public const sbyte MAX_AD_CHAT_LEN = 50;
        /// <summary>
        /// MAX_AD_CHAT_LEN is promoted to int for the multiplication, so 50 * 2 = 100 is stored as
        /// an int with no sbyte limit.
        /// </summary>
        public const int AD_CHATBUF_LEN = MAX_AD_CHAT_LEN * 2;

        /// <summary>
        /// 128 and 129, as int; these are separate from CHAT_MSG_LEN's 200 and 201.
        /// </summary>
        public const int MAX_CHAT_LEN = 128;
        public const int MAX_CHAT_LEN_NUL = MAX_CHAT_LEN + 1;

        /// <summary>
        /// Notice text is 256 and 257, as short.
        /// </summary>
        public const short MAX_NOTICE_LEN = 256;
        public const short MAX_NOTICE_LEN_NULL = MAX_NOTICE_LEN + 1;

        /// <summary>
        /// A width of 128 with no extra-slot partner.
        /// </summary>
        public const int COMMON_CHAR_LENGTH = 128;

        /// <summary>
        /// At most 20 reserved slots, as sbyte.
        /// </summary>
        public const sbyte RESERVED_SLOT_MAX = 20;

        //메시지 길이
        public const short MESSAGE_LEN = 200;

        /// <summary>
        /// 1023 + 1 = 1024. URL_LEN below instead starts at 1024 and gives 1025, so the two sizes
        /// differ by one.
        /// </summary>
        public const short SSO_KEY_LEN = 1023;
        public const short SSO_KEY_LEN_NUL = SSO_KEY_LEN + 1;

        /// <summary>
        /// Here the limit itself is 1024, so the size is 1025, one more than the SSO key size
        /// above.
        /// </summary>
        public const int URL_LEN = 1024; // 복호화시 URL 길이가 1024 를 넘지 않음
        public const int URL_LEN_NUL = URL_LEN + 1;

        /// <summary>
        /// OTP URLs are 256 and 257.
        /// </summary>
        public const int URL_OTP_LEN = 256;
        public const int URL_OTP_LEN_NUL = URL_OTP_LEN + 1;

        // 개인 소유 1000 단위 군대의 유한 수량 설정용 
        public const short SOLDIER_ONE = 1000;

        /// <summary>
        /// Difficulty runs from 1 to 5 inclusive, five levels. 0 lies below MIN_DIFFICULT.
        /// </summary>
        public const sbyte MIN_DIFFICULT = 1;
        public const sbyte MAX_DIFFICULT = 5;

        // 최대 범주
        public const int MAX_USER_CHARKIND_NUM = 20;

        /// <summary>
        /// Five, the same count as eRESOURCE_TYPE's eFOOD through eGOLDMINE (1..5).
        /// </summary>
        public const int USER_RESOURCES_TYPE_MAX_COUNT = 5;

        // #1605 :: 캐릭터 생성시 지원하는 최대 종족수, 캐릭터 선택시에 fix.
        public const sbyte CREATE_CHAR_MAX = 3;
        
        // 게스트 아이디는 1명으로 제한.
        public const sbyte CREATE_CHAR_MAX_GUESTID = 1;

        // 생산스킬 리스트에 저장되는 최대 인원
        public const sbyte PRODUCT_SKILL_OWN_MAX = 30;

        // 작전에 참가하는 일반 부대의 소유할 수 있는 최대 수량
        public const sbyte BATTLE_GENERAL_MAX = 5;

        // 우편함에 보관할 수 있는 최대 우편 개수
        public const short RECEIVE_MAIL_MAX = 32;

        /// <summary>
        /// Both default counts are 15, declared separately so one can change without the other.
        /// </summary>
        public const sbyte N_NORMARL_AND_MATERIAL_DEFAULT = 15;
        public const sbyte N_EQUIP_DEFAULT = 15;

        // 아이템 보유 개수 최대값
        public const int ITEM_OWN_MAX = 1500;

        // #3955 :: 번들패키지 릴리즈. 모든 상품 관련 로직은 서버에 있는 쇼핑몰 데이터를 참조.
        public const int MAX_GIVE_PACKAGE_ITEM = 10;

        //보물 패키지 내 지급 가능한 최대 보물 개수
        public const int MAX_GIVE_TREASURE_ITEM = 5;

        // #2474 :: 공통 AdminTool(ItemProto::itemID)과 Editor(km_item::nid)에서 로직상 관련 item 범위.
        public const int TREASURE_ITEM_START_KIND = 100000;
        /// <summary>
        /// The three start kinds rise from 100000 to 200000 to 210000. A kind from 200000 up to
        /// 209999 is at or above TREASURE_START_KIND but below TREASURE_USE_ITEM_START_KIND, which
        /// leaves 10000 numbers between the last two starts.
        /// </summary>
        public const int TREASURE_START_KIND = 200000;
        public const int TREASURE_USE_ITEM_START_KIND = 210000;

        /// <summary>
        /// Equipment is capped at 400 pieces. Each piece has at most EQUIPMENT_OPTION_MAX options.
        /// </summary>
        public const int EQUIPMENT_MAX = 400;
        /// <summary>
        /// Six, the same number as the CRAFT_EQUIPMENTTYPE codes (1..6), MAX_CRAFT_MATERIAL and
        /// CHARACTER_ITEM_SLOT_MAX.
        /// </summary>
        public const int EQUIPMENT_OPTION_MAX = 6;

        /// <summary>
        /// Ten building slots; the int is compared directly against slot counts.
        /// </summary>
        public const int FIRST_BUILDING_MAX = 10;// #2115 - 건물 슬롯 10칸으로 증가

        // #3100 :: 함선 제작 가능 함수
        public const int MAX_SHIP_GROUP_PER_COUNT = 10;

        // 무역 수행 가능한 수
        public const int MAX_SHIP_GROUP_TRADE_COUNT = 1000;
        // 판매 가능 품목 갯수
        public const int MAX_BUY_TRADE_COUNT = 8;
        // #3183 :: Climax - 빛과 어둠의 여신상
        public const int TRADING_CITY_ITEMNUM_MAX = 8;
        /// <summary>
        /// Trading cities are capped at 60. Each has up to TRADING_CITY_ITEMNUM_MAX (8) items, the
        /// same 8 as MAX_BUY_TRADE_COUNT.
        /// </summary>
        public const int TRADING_CITY_MAX = 60;

        // 스카우터 개인 스킬 그룹 
        public const short SCOUT_VALUE_UNKNOWN = -9999;
        // 스카우터 길드 스킬 그룹
        public const short BUFF_ELEM_MAX = 32;

        // 스틸 아이템 최대개수
        public const int BATTLE_ITEM_STEAL_MAX = 3;

        // 유닛 기본 체력
        public const int UNIT_HP_DEFAULT = 100;
        // 보급창고 유아이 체력
        public const int BUILD_HP_DEFAULT = 500;

        //  보급창고에 제공할 수 있는 최대량.
        public const long MAX_STORAGE_ACQUIRE_RESOURCE = 200000 * 2;
        //  일반 유닛에서 획득 할 수 있는 최대량.
        public const long MAX_ACQUIRE_RESOURCE = 300000;

        // #3955 :: 플레이어의 지원 가능군 수. 
        public const int QUEST_SUPPORT_UNIT_MAX = 3;
        // #3955 :: 플레이어의 지원 가능 아이템 수. 
        public const int QUEST_SUPPORT_ITEM_MAX = 3;

        // #6287 :: 기존에 장착 최대치는 6개의 장비이나 빈속이 앞에 올수 없으므로, 기존 7개에서 6개로 변경
        public const short CHARACTER_ITEM_SLOT_MAX = 6;

        // 군주특성스킬
        public const short CHARACTER_SKILL_POINT_TYPE_MAX = 1;
        /// <summary>
        /// This is a count, not a top index. The categories named in its note run 0..2, so a loop
        /// over them uses i &lt; LORD_SKILL_CATEGORY_MAX.
        /// </summary>
        public const short LORD_SKILL_CATEGORY_MAX = 3;                 // 스킬 종류 번호(0 용맹, 1 탐험, 2 군수)

        /// <summary>
        /// Sixty points per category, as a short.
        /// </summary>
        public const short NEED_SKILL_POINTS_BY_CATEGORY = 60;       // 카테고리별 기준 포인트 치 ( 이 치의 x배를 소모 )

        // Gamble에서 주사위 게임 
        public const int GAMBLE_DICE_FREE_GET_TIME = 7200; //한번 다이스 아이템을 획득 한 후 남은시간 2시간으로 표시.


        /// <summary>
        /// Gamble types start at 1. The free dice and dart items (4006, 4007) and the tickets
        /// TICKET_DICE 10 and TICKET_DART 11 keep the same dice-then-dart order.
        /// </summary>
        public const short GAMBLE_TYPE_DICE = 1;
        public const short GAMBLE_TYPE_DART = 2;
        /// <summary>
        /// GAMBLE_TYPE_MAX names the highest type rather than one past it, so iterating over all
        /// types runs from 1 through GAMBLE_TYPE_MAX inclusive: 1, then 2.
        /// </summary>
        public const short GAMBLE_TYPE_MAX = 2; //맥스는 0을 제외하니까 2로 해놓음. 숫자는 DB랑 같이 가기 때문에 0은 없고 숫자 번호대로 추가해나가는 방식임.

        // 캐릭 주사위 개수
        public const short GAMBLE_DICE_MAX = 2;

        // 주사위 슬롯 사이즈
        public const short GAMBLE_DICE_SLOT_MAX = 5;
        /// <summary>
        /// Four resource types, the same count as eDICE_CARD_SLOT_STATE's food, iron, oil and
        /// silver slots (1..4).
        /// </summary>
        public const short GAMBLE_DICE_RESOURCE_TYPE_MAX = 4;
        /// <summary>
        /// Up to three jackpots.
        /// </summary>
        public const short GAMBLE_JACKPOT_MAX = 3;

        // 스킬 장비 종류는 kind 10001 ~ 10999, 스킬 길드 종류는 20001 ~ 20999
        public const int SKILL_LORDSKILL_KIND = 10000;
        /// <summary>
        /// These are base numbers for skill kinds. Subtracting the base gives the position inside
        /// its range, e.g. lord skill kind 10005 - 10000 = 5. KIND_UNIT_EMPTY further down is also
        /// 10000, as a separate constant.
        /// </summary>
        public const int SKILL_GUILDSKILL_KIND = 20000;

        #region Define From CM_master.h(C++)

        // 마스터에서 가질 수 있는 최대 장비부위 크래프트
        public const int MAX_CRAFT_MATERIAL = 6;
        // 마스터레벨에서 달성이 가능한 장비 최대 등급
        public const int MAX_EQUIP_GRADE = 6;
        #endregion Define From CM_master.h(C++)

        /// <summary>
        /// The mail body is 256 and 257, as int.
        /// </summary>
        public const int MAIL_MESSAGE_LEN = 256;
        public const int MAIL_MESSAGE_LEN_NUL = MAIL_MESSAGE_LEN + 1;
        /// <summary>
        /// The mail title is 64 and 65.
        /// </summary>
        public const int MAIL_TITLE_LEN = 64;
        public const int MAIL_TITLE_LEN_NUL = MAIL_TITLE_LEN + 1;
        /// <summary>
        /// A short cap of 100 mails in one selection.
        /// </summary>
        public const short MAIL_SELECT_MAX = 100;
        /// <summary>
        /// Appending text reuses the title sizes. The int constants 64 and 65 narrow to short
        /// because they are constants in range.
        /// </summary>
        public const short MAIL_APPENDING_CHAR_LEN = MAIL_TITLE_LEN;
        public const short MAIL_APPENDING_CHAR_LEN_NUL = MAIL_TITLE_LEN_NUL;
        /// <summary>
        /// Battle mail text is 4000 and 4001, well inside the short range.
        /// </summary>
        public const short MAIL_BATTLE_CHAR_LEN = 4000;
        public const short MAIL_BATTLE_CHAR_LEN_NUL = MAIL_BATTLE_CHAR_LEN + 1;
        
        // 장비 종류
        public const int CRAFT_EQUIPMENTTYPE_HEAD = 1;
        /// <summary>
        /// The six types are numbered 1..6 in the order head, body, hand, foot, weapon, accessory.
        /// The same order recurs in eBUFF_STAT_KIND's AMOUNT_CRAFT_MAXOPTIONSLOTS_* (3090..3095)
        /// and in eEVENTCONDITION_TYPE's CRAFT_EQUIP_* (213..218) and EQUIP_* (500..505). For
        /// example, WEAPON 5 lines up with 3094, 217 and 504.
        /// </summary>
        public const int CRAFT_EQUIPMENTTYPE_BODY = 2;
        public const int CRAFT_EQUIPMENTTYPE_HAND = 3;
        public const int CRAFT_EQUIPMENTTYPE_FOOT = 4;
        public const int CRAFT_EQUIPMENTTYPE_WEAPON = 5;
        public const int CRAFT_EQUIPMENTTYPE_ACCESSORY = 6;

        // 장비 등급 (마스터 리포지터리에서 먼저 적용.)
        public const short EQUIPMENT_GRADE_DEFAULT = 0;    // 정의되지 않은 값
        /// <summary>
        /// Grades 1..9 follow the 0 default. MAX_EQUIP_GRADE above is 6, the grade its note marks
        /// as legendary; 7..9 exist beyond it.
        /// </summary>
        public const short EQUIPMENT_GRADE_1 = 1;    // 진급
        public const short EQUIPMENT_GRADE_2 = 2;
        public const short EQUIPMENT_GRADE_3 = 3;
        public const short EQUIPMENT_GRADE_4 = 4;
        public const short EQUIPMENT_GRADE_5 = 5;
        public const short EQUIPMENT_GRADE_6 = 6;    // 전설 (이후로 추가가 필요할 수도 있으므로. 여유를 둠.)
        public const short EQUIPMENT_GRADE_7 = 7;
        public const short EQUIPMENT_GRADE_8 = 8;
        public const short EQUIPMENT_GRADE_9 = 9;

        // 마스터 레벨별 제작 슬롯
        public const int CRAFT_BASE_SLOT_COUNT = 1;
        // 아래 슬롯 오픈 정보는 Excel 에서 수정 가능.
        public const int CRAFT_SLOT_5_OPEN_BY_USER_LEVEL = 20;  // 유저 레벨 20
        /// <summary>
        /// Slot 5 opens at user level 20 and slot 6 at VIP level 30. These are two different level
        /// scales, not one ordered pair.
        /// </summary>
        public const int CRAFT_SLOT_6_OPEN_BY_VIP_LEVEL = 30;   // vip 레벨 30

        // 장비 생성 타입
        public const int EQUIPMENT_CREATE_TYPE_CRAFT = 1;     // 제작소에서 장비 제작

        // 장비 분해
        public const float EQUIPMENT_DISASSEMBLING_VALUE = -1.0f;  // 분해의 경우.

        // 퀘스트
        public const byte QUEST_CHALLENGE_TARGET_MAX = 30;
        
        // 지형 및 배틀 장애물에 대한 정보
        public const short BATTLE_CELL_SIZE_X = 128;
        /// <summary>
        /// A 128 by 128 grid, 16384 cells in all.
        /// </summary>
        public const short BATTLE_CELL_SIZE_Y = 128;
        /// <summary>
        /// Five cells per unit, as sbyte.
        /// </summary>
        public const sbyte BATTLE_CELL_PER_UNIT = 5;
        // 건물 종류
        public const int KIND_BUILD_EMPTY = 0;
        /// <summary>
        /// Building kind numbers. 8 has no name, and neither do 27..51, 55, 57..62 or 65..71.
        /// eBUILDING_KIND, eBUILDING_TYPE, BUILDINGINDEX and other enums further down reuse several
        /// of these numbers directly.
        /// </summary>
        public const int KIND_BUILD_CASTLE = 1;
        public const int KIND_BUILD_FARM = 2;
        public const int KIND_BUILD_IRON = 3;
        public const int KIND_BUILD_OIL = 4;
        public const int KIND_BUILD_SILVERMINE = 5;
        public const int KIND_BUILD_BARRACK = 6;
        public const int KIND_BUILD_SHIPYARD = 7;
        public const int KIND_BUILD_DEPOT = 9;
        public const int KIND_BUILD_MOTHERSHIP = 10;
        public const int KIND_BUILD_EMBASSY = 10;
        public const int KIND_BUILD_POWDERKEG = 11;
        public const int KIND_BUILD_INN = 12; // 영웅 주점
        public const int KIND_BUILD_WAREHOUSE = 13;
        public const int KIND_BUILD_REPOSITORIUM = 14;
        public const int KIND_BUILD_WATCHTOWER = 15;
        public const int KIND_BUILD_RAMPART = 16;
        public const int KIND_BUILD_ROYALSOCIETY = 17;
        public const int KIND_BUILD_POWCAMP = 18; // 포로수용소
        public const int KIND_BUILD_HOSPITAL = 19;
        public const int KIND_BUILD_GAMBLINGHOUSE = 20;
        public const int KIND_BUILD_AIRFACTORY = 21;
        public const int KIND_BUILD_HANGAR = 22;
        public const int KIND_BUILD_WORKSHOP = 23;
        public const int KIND_BUILD_MISSILEFACTORY = 24;
        public const int KIND_BUILD_MEALPLACE = 25;
        public const int KIND_BUILD_AIRPORT_APRON = 26;
        /// <summary>
        /// The kinds jump here from 26 to 52.
        /// </summary>
        public const int KIND_BUILD_SECONDBAGGAGE = 52;
        public const int KIND_BUILD_TRADING_DELEGATION = 53;
        public const int KIND_BUILD_NOTICEBOARD = 54;
        public const int KIND_BUILD_MARIGOLD = 56;
        /// <summary>
        /// 63, the same number that eBUILDING_KIND.BUNKER, eBUILDING.CAVE, eTER_KIND.BUNKER,
        /// eSTRUCTURE_KIND.STRUCTURE_KIND_BUNKER and eBUILDING_TYPE.TERRITORY_BUNKER carry.
        /// </summary>
        public const int KIND_BUILD_UNDERBUNKER = 63;
        public const int KIND_BUILD_CARRIERSSHIPYARD = 64;
        public const int KIND_BUILD_CHALLENGEGATE = 72;
        /// <summary>
        /// KIND_BUILD_END equals the last kind, 72, not one past it, so a range check that should
        /// include the challenge gate uses &lt;=.
        /// </summary>
        public const int KIND_BUILD_END = 72;

        /// <summary>
        /// Guild field buildings use a separate block that steps by ten: fortress 1401, depot 1411,
        /// cannon tower 1421, buoy 1431 and fence 1441. Mine and radar start new hundreds at 1601
        /// and 1701. The MAX_GUILD_BUILD_* caps above give how many of each a guild may build.
        /// </summary>
        public const int KIND_BUILD_GUILD_FORTRESS = 1401;
        public const int KIND_BUILD_GUILD_DEPOT = 1411;
        public const int KIND_BUILD_GUILD_CANNON_TOWER = 1421;
        public const int KIND_BUILD_GUILD_BUOY = 1431;
        public const int KIND_BUILD_GUILD_FENCE = 1441;

        public const int KIND_BUILD_GUILD_MINE = 1601;
        
        public const int KIND_BUILD_GUILD_RADAR = 1701;

        // 유닛 종류
        public const int KIND_UNIT_EMPTY = 10000;
        /// <summary>
        /// Unit kinds 10001..10010 sit just above KIND_UNIT_EMPTY (10000).
        /// </summary>
        public const int KIND_UNIT_SALTYDOG = 10001;
        public const int KIND_UNIT_SWORDSMAN = 10002;
        public const int KIND_UNIT_GUNBIRD = 10003;
        public const int KIND_UNIT_SHIELDER = 10004;
        public const int KIND_UNIT_AMAZON = 10005;
        public const int KIND_UNIT_MUSKETIER = 10006;
        public const int KIND_UNIT_PAULDRON = 10007;
        public const int KIND_UNIT_BERSERKER = 10008;
        public const int KIND_UNIT_HAWKSEYE = 10009;
        public const int KIND_UNIT_IRONSKILL = 10010;

        /// <summary>
        /// A second block starts at 10100. KIND_UNIT_END equals its last member, 10103, so a range
        /// check over it is inclusive.
        /// </summary>
        public const int KIND_UNIT_MYLORD = 10100;
        public const int KIND_UNIT_GUILDMASTER = 10101;
        public const int KIND_UNIT_GUILDMEMBER = 10102;
        public const int KIND_UNIT_DROPBOX = 10103;
        public const int KIND_UNIT_END = 10103;


        // 건물 최대 레벨
        public const int BUILD_LEVEL_MAX = 24;

        // 최대 보유 성관문
        public const sbyte CASTLEGATE_MAX = 4;

        // #2228 :: 일반유저의 건물 제한.
        public const int BUILDING_OWN_MAX = 250;
        /// <summary>
        /// The general cap is 250 and the per-user cap 150. They are independent constants; neither
        /// is computed from the other.
        /// </summary>
        public const int BUILDING_OWN_USER_MAX = 150;

        // 연합 최대값.
        public const sbyte TEAM_ALLY_MAX = 4;

        // 수용소에 보유 가능한 부대 최대 수
        public const sbyte BARRACK_OWN_MAX = 10;

        // 최대보유 인원
        public const sbyte SKILL_DEVELOP_OWN_MAX = 30;

        // 보유가능 부대
        public const short UNIT_OWN_MAX = 12;

        // 보유가능 미사일 종류 x 가능 차수
        public const short MISSILE_OWN_MAX = 9;

        // 보유가능 포대 종류 x 가능 차수
        public const short TURRET_OWN_MAX = 9;

        //  최대 보유 전투유닛 수
        public const short BATTLE_UNIT_OWN_MAX = 1500;

        // 최대 보유 자원
        public const sbyte RESOURCE_OWN_MAX = 20;

        // 최대 보유 장수
        public const sbyte GENERAL_OWN_MAX = 30;
        // 최대 노역 장수
        public const sbyte WORK_OWN_MAX = 30;

        // 지형 및 지물의 종류의 최대치
        public const sbyte GROUNDKIND_MAX = 100;

        //  유닛 계열 종류
        public const sbyte UNIT_KIND_RANGE = 30;


        // 건물 생산 대기 큐
        public const sbyte UNITWAITQUE_MAX = 10;

        // 아이템 생산 대기 큐
        public const sbyte ITEMWAITQUE_MAX = 10;


        #region Observer
        // 유닛종류 시작 값
        public const int UNITKIND_START_RANGE = (1000);
        #endregion

        // 보유가능 1회용 공격 유닛
        public const int DISPOSABLEUNIT_OWN_MAX = 11;

        //함선 정보 
        //보유가능 함선 전체수
        public const int SHIP_OWN_MAX = 10;

        //함선 그룹기능 
        // 유저 최대 함선 그룹 갯수
        public const int SHIP_GROUP_MAX = 100;

        //함선 최대 업그레이드 단계
        public const int SHIP_MAX_UPGRADE_COUNT = 16;

        //함선 버서 단계
        public const int SHIP_MAX_TIER = 12;

        //함선 착용가능한 전용 스킬 수
        public const int SHIP_SKILL_OWN_MAX = 2;

        // 항모 시스템
        // 항공모함 갯수
        public const int CARRIER_OWN_MAX = 6;
        // 최초 항공모함 구매 시 가능 레벨
        public const int CARRIER_LEVEL_MAX = 4;
        // 항공모함 잠금해제 가능 본성레벨
        public const int CARRIER_UNLOCK_CASTLE_LEVEL = 2;

        // 무기 최종 업그레이드 가능 적용 차수.
        public const int WEAPON_MAX_TIER = 10;

        // 포대 최종 업그레이드 가능 적용 차수.
        public const int CANNON_MAX_TIER = 12;

        // 미사일 차수.
        public const int MISSILE_MAX_TIER = 9;
        #endregion // </상수값 정의>

        #region <데이터베이스 관련 초기값 정의>

        /// <summary>
        /// Five, as a short.
        /// </summary>
        public const short TRRRITORY_MOVE_ITEM_CNT = 5; // 간단 영역 이동 후 풀리는 소프트 벽 개수
        /// <summary>
        /// The beginner castle id is 100, one below BASIC_TERRITORY_CASTLE_ID (101) further down.
        /// </summary>
        public const int BEGINNER_TERRITORY_CASTLE_ID = 100;

        /// <summary>
        /// Up to 20 collection items, of which DB_MAX_COLLECT_CNT (14) are stored, a gap of 6.
        /// </summary>
        public const sbyte MAX_COLLECT_CNT = 20; // 보석함 퀘스트 아이템의 최대값

        public const sbyte DB_MAX_COLLECT_CNT = 14; // 보석함 퀘스트 아이템 저장되는 갯수

        /// <summary>
        /// Ten wounded generals, as sbyte.
        /// </summary>
        public const sbyte WOUND_GENERAL_COUNT_MAX = 10;    // 부상병 장수 갯수


        // 퀘스트 보상 수량
        public const sbyte QUEST_REWARD_UNIT_MAX = 5;
        /// <summary>
        /// Quest rewards allow up to 5 units and 3 items. The quest support caps above are 3 and 3.
        /// </summary>
        public const sbyte QUEST_REWARD_ITEM_MAX = 3;

        // userprofile 연결 보상
        public const long CONNECT_REWARD_PER_SEC = 140;

        // 장수 정보에 부여된 업글 정보 변경 주기
        public const long GENERAL_UPGRADE_ITEM_CHANGE_SEC = 1800;

        // #1605 :: 캐릭터 생성시 최초 시작 영역에 대한 정보들.
        public const int BASIC_TERRITORY_CASTLE_ID = 101;

        // 자원채굴시설
        public const int GUILD_OIL_VOLUME_VAL = 6;
        /// <summary>
        /// The silver volume of 24 is four times the oil volume of 6.
        /// </summary>
        public const int GUILD_SILVER_VOLUME_VAL = 24;

        #endregion

        #region Legacy Game Data

        /// <summary>
        /// The literal has more digits than a float keeps. Stored as a float it rounds to
        /// 3.1415927, the same value as UnityEngine.Mathf.PI.
        /// </summary>
        public const float PI = 3.1415926535897932f;        // π

        /// <summary>
        /// The sentinels differ by field: monster ids and battle-field ids use 0, while positions
        /// and lobby ids use -1. Compare each value with its own constant.
        /// </summary>
        public const short INVALID_MON_ID = 0;
        public const sbyte INVALID_MON_POS = -1;
        public const short INVALID_BFID = 0;
        public const short INVALID_BFLB_ID = -1;

        /// <summary>
        /// A battle position of -1 and a grid of 0 mark invalid values, while DEFAULT_BATTLE_GRID
        /// is 103.
        /// </summary>
        public const sbyte INVALID_BATTLE_POS = -1;
        public const short INVALID_BATTLE_GRID = 0;
        public const short DEFAULT_BATTLE_GRID = 103;

        /// <summary>
        /// Three recipe items and ten order items, both sbyte.
        /// </summary>
        public const sbyte MAX_RECIPE_ITEM = 3;

        public const sbyte MAX_ORDER_ITEM = 10;


        // 밸런스 테이블 기초화
        public const sbyte MAX_PUSH_TYPE = 6;
        #endregion

        #region Legacy Game Define

        // 존에서 사용할 상태값들
        public const long ATB_USER = 0x00001;				// 영웅
        /// <summary>
        /// Each ATB_ zone state is a distinct bit in a long, so states combine with | and are
        /// tested with &amp;. For example, ATB_USER | ATB_MOVE = 0x10001.
        /// </summary>
        public const long ATB_GENERAL = 0x00002;				// 장수
        public const long ATB_MONSTER = 0x00004;				// 몬스터
        public const long ATB_NPC = 0x00008;				// NPC
        public const long ATB_BLACKSMITH = 0x00010;				// 대장간

        /// <summary>
        /// From here the hex is written with eight digits. The width changes nothing: 0x00000020 is
        /// bit 5.
        /// </summary>
        public const long ATB_QUEST = 0x00000020;				// 퀘스트
        /// <summary>
        /// Bit 6 (0x40) has no name between ATB_QUEST and ATB_RESOURCE.
        /// </summary>
        public const long ATB_RESOURCE = 0x00000080;				// 채집물
        public const long ATB_OBJECT = 0x00000100;				// 오브젝트
        public const long ATB_BATTLE = 0x00000200;				// 명예의 전장
        public const long ATB_WIDECOLL = 0x00000400;				// 광역 콜리전
        public const long ATB_TALK = 0x00000800;				// 말풍선
        public const long ATB_FINDGOAL = 0x00001000;				// FindGoal
        public const long ATB_INTERACTION = 0x00002000;				// 인터랙션

        public const long ATB_GOAL = 0x00004000;				// 일정 거리 이상 갔을 때 한번 보내지는 정보.

        /// <summary>
        /// DONTMOVE (bit 15) and MOVE (bit 16) are separate bits, so setting one leaves the other
        /// as it was.
        /// </summary>
        public const long ATB_DONTMOVE = 0x00008000;				// 이동 불가	
        public const long ATB_MOVE = 0x00010000;				// 이동
        public const long ATB_WARNING = 0x00020000;				// 경계중
        public const long ATB_INTRUSION = 0x00040000;				// 침입
        public const long ATB_FIRSTSTRIKE = 0x00080000;				// 선공
        public const long ATB_RUN = 0x00100000;				// 도망가려함
        public const long ATB_RUNAWAY = 0x00200000;				// 도망중
        public const long ATB_TALKTOUSER = 0x00400000;				// 유저말하기
        public const long ATB_FLY = 0x00800000;				// 날기
        public const long ATB_FOLLOWUSER = 0x01000000;				// 유저 따라다님
        public const long ATB_NOSHADOW = 0x02000000;				// 쉐도우 값 안 넣음
        public const long ATB_COLLECT = 0x04000000;				// 파밍시스템
        public const long ATB_TRAININGMELEE = 0x08000000;				// 훈련소 장수 근접
        public const long ATB_TRAININGRANGE = 0x10000000;				// 훈련소 장수 원거리
        public const long ATB_SLOWSUBCHAR = 0x20000000;				// 함선에 장착된 캐릭터 - 인식 느리게
        public const long ATB_SCOUTER = 0x40000000;				// #656 #658 :: 목표에 도달했을 때 돌아가는 속성
        /// <summary>
        /// 0x80000000 is bit 31. The literal is a uint, widened to long here, so the constant stays
        /// positive. An int could not hold it, and (int)ATB_STOPINTALK in a constant context would
        /// not compile.
        /// </summary>
        public const long ATB_STOPINTALK = 0x80000000;				// #1025 :: 정박시 NPC가 멈추도록 한다.

        /// <summary>
        /// Bit 32 and above exist only because these constants are long. A mask built in an int
        /// would lose them.
        /// </summary>
        public const long ATB_FUNCIONNPC = 0x100000000;			// 기능형 npc.
        /// <summary>
        /// This is bit 34; bit 33 (0x200000000) has no name here.
        /// </summary>
        public const long ATB_GHOST = 0x0000000400000000;			// 캐릭터가 사망함
        public const long ATB_MAKECHAR = 0x0000000800000000;			// 제작
        public const long ATB_COLLECTMONSTER = 0x0000001000000000;			// 가둔다? 수집 몬스터
        public const long ATB_NONECLICK = 0x0000002000000000;			// #2011 - 클릭할 수 없다.

        public const long ATB_FISH = 0x0000004000000000;			// 낚시용 NPC
        public const long ATB_MAKESPECIALCHAR = 0x0000008000000000;			// 이벤트용
        /// <summary>
        /// Bit 40, the highest flag in this set.
        /// </summary>
        public const long ATB_MOBILEOFF = 0x0000010000000000;           // 모바일에서 보이지 않게 하려면 이값

        /// <summary>
        /// A plain monster type number, not a bit, so it does not belong in an ATB_ mask.
        /// </summary>
        public const int MON_TYPE_BOSS = 109;                          //  mon_type_boss

        #region Resource flag

        /// <summary>
        /// Five select boxes, as sbyte.
        /// </summary>
        public const sbyte SELECT_BOX_MAX = 5;

        #endregion
        #endregion // Legacy Game Define

        // 엔진에서 맵구조 읽을 때 필요한 정의
        public const sbyte MAPTYPE_WORLD = 0;
        /// <summary>
        /// Map types run 0..3 as sbyte, with world first.
        /// </summary>
        public const sbyte MAPTYPE_CASTLE = 1;
        public const sbyte MAPTYPE_DUNGEON = 2;
        public const sbyte MAPTYPE_GUAN = 3;


        public const int HASHLOG_MASTERLEVEL = 98;

      
        #region AIRCRAFT_1_0 : 해외 서버 진행 함선 스쿼드론 개편

        //[#4294]항공모함 슬롯에 장착가능한 스쿼드론 대수
        public const int SQUADRON_OWN_MAX = 6;

        // #4254 항공모함시스템
        //최대 장착 가능 Aircraft 수
        public const short SQUADRON_PER_AIRCRAFT_MAX = 4;

        // 스쿼드론 탑재갯수 #4294 #4257
        public const int SQUADRON_LOAD_CARRIER_MAX = 7;
        /// <summary>
        /// Five ships and seven squadrons per carrier, the same figures as SHIPGROUP_SHIP_NUM_MAX
        /// and MAX_LOAD_SQUADRON_NUM above.
        /// </summary>
        public const int SHIP_LOAD_CARRIER_MAX = 5;
        // 항공기 최대 차수
        public const int AIRCRAFT_MAX_TIER = 18;
        
        //스쿼드론 최대 레벨
        public const int SQUADRON_MAX_LEVEL = 5;


        #endregion

        #region // 경제관련정보 (#5467)

        /// <summary>
        /// The economy flags are bits 0..12 in a long mask separate from the zone flags, though
        /// both use the ATB_ prefix. For example, ATB_ECO_RANK | ATB_ECO_PARTY = 0x801. Their low
        /// bits have the same numbers as ATB_USER and its neighbours, so keep the two masks apart.
        /// </summary>
        public const long ATB_ECO_RANK = 0x01L;  // 계급
        public const long ATB_ECO_MOVINGRANK = 0x02L; // 단계
        public const long ATB_ECO_RENEW = 0x04L;  // 개신교
        public const long ATB_ECO_INTRUSION1 = 0x08L;  // 침입1
        public const long ATB_ECO_INTRUSION2 = 0x10L;  // 침입2
        public const long ATB_ECO_INTRUSIONP = 0x20L;  // 침입양
        public const long ATB_ECO_RANDOMTIMEREGEN = 0x40L;  // 랜덤타임리젠
        public const long ATB_ECO_UNIONSERVER = 0x80L;  // 연합서버
        public const long ATB_ECO_SAFETYLEVEL = 0x100L; // 안전레벨
        public const long ATB_ECO_MILITARY = 0x200L; // 군사
        public const long ATB_ECO_ALLSERVER = 0x400L; // 모든서버
        public const long ATB_ECO_PARTY = 0x800L; // 파티
        public const long ATB_ECO_SPECIALGROUP = 0x1000L; // 특정길드
        #endregion

        // 이벤트 진행시 식량으로 보내줄 아이템 개수
        // 즉 이벤트 내의 아이템을 식량으로 보내주는 기능
        public const int SEND_EVENTITEM_NUM = 30;

        // 모바일 이벤트에 쓰는 아이템을 식량으로 보내줄 아이템 (#7606)
        public const long MOBILE_EVENT_ITEM = 900059;
        public const long MOBILE_EVENT_PRIEZE_ITEM = 900050;

        public const long MOBILE_EVENT_FIRSTPRIEZE_ITEM = 900050;
        /// <summary>
        /// A count of 100 for the first-prize item.
        /// </summary>
        public const long MOBILE_EVENT_FIRSTPRIEZE_ITEM_COUNT = 100;

        //드레곤 사용 아이템 체인지 배틀시 최대값
        public const sbyte MAX_USEDRAGONBALLMATERIAL_CHANGEITEM = 10;

        // PC방 프리미엄서비스 버프 타입
        public const sbyte PCROOM_BUFF_TYPE = 11;
        /// <summary>
        /// -1 marks no PC-room buff. It is an int, beside the sbyte buff type 11.
        /// </summary>
        public const int INVALID_PCROOM_BUFFUNIQUE = -1;

        // Large Group 배틀 고유번호 초기화 용 #6585
        public const int LGSTARTTEAMUNIQUE = 100000000;
        /// <summary>
        /// Team and match uniques both start at 100000000, well within int's maximum of 2147483647.
        /// </summary>
        public const int LGSTARTMATCHUNIQUE = 100000000;

        // 이벤트 체크에 사용되는 변수 #8224
        public const int HIDEATTACKUSER_MAX_DAY = 1;

        // 동맹 상점 초기지급량 지급량 수치
        public const int INITIALIZE_INTIMACY_TRADE_MONEY = 6;

        // 강화 대박 확률 상수 값 (#8557)
        public const int ITEM_HUGESUCCESS_PROB_MIN = 50;
        /// <summary>
        /// Four separate probability bounds. None is derived from another, so each one is edited on
        /// its own.
        /// </summary>
        public const int ITEM_HUGESUCCESS_PROB_MAX_2 = 5000;
        public const int ITEM_HUGESUCCESS_PROB_MAX_3 = 500;
        public const int ITEM_HUGESUCCESS_PROB_MAX_4 = 100;

        // 우편 보관기간 #9285 (기존 30일 -> 90일 변경이므로 최대기간도 바꿔준다)
        public const long MAIL_EXPIRED_TIME = (30 * 3) * 24 * 60 * 60;  // 30일 *3 * 24 시간 * 60분 * 60초

        // 보상 공식(국가 기여도) (#9301)
        public const short MAX_MINIGAME_RANK = 10;

        // 프리미엄머천트 비활성 -> 활성 되었을 때 초기 지급량 #9788
        public const int INITIALIZE_TITLEBUFF_TIME = 6;

        // Login시에 DB Update 를 위해 최소 경과 시간.
        public const int UpdateDB_MINDBLatencyMS = 10000;

        #region Constants from ooDEV rev. 8216

        // #1627 :: 퀘스트 이전 진행 리스트, 이후 진행 리스트
        public const byte MAX_PRE_QUEST = 2;
        /// <summary>
        /// At most two earlier and two later quests, as byte.
        /// </summary>
        public const byte MAX_NEXT_QUEST = 2;
        public const int WORKER_NUM_MAX = 2;
        /// <summary>
        /// Two workers and two plunder workers.
        /// </summary>
        public const int WORKER_PLUNDER_NUM = 2;

        /// <summary>
        /// Fifty barricade lines, as short.
        /// </summary>
        public const short MAX_BARRICADELINE = 50;

        /// <summary>
        /// Ten achievement steps.
        /// </summary>
        public const int MAX_ACHIEVEMENT_STEP = 10;

        // 업적 해금 설명 길이
        public const int INTRODUCTION_LEN = 134;
        /// <summary>
        /// 134 + 1 = 135.
        /// </summary>
        public const int INTRODUCTION_LEN_NUL = INTRODUCTION_LEN + 1;

        // 숫자 값의 출력 단위를 표시해준다
        public const string COMMA_NUM_FORMAT = "#,0";

        /// <summary>
        /// 1800 seconds, half an hour, the same figure as GENERAL_UPGRADE_ITEM_CHANGE_SEC.
        /// </summary>
        public const int SCOUT_REFRESH_SEC = 1800;


        // 플랫폼 선물 혜택 쿨타임시간 => 24시간 (= 60 * 60 * 24 sec)
        public const int PLATFORM_PRESENT_COOLTIME_SEC = 60 * 60 * 24;


        // TDSHOP 관련 #11314
        public const short MAX_TDSHOP_ITEM_LIST = 5;
        /// <summary>
        /// Three free refreshes. Each refresh past those costs TDSHOP_REFRESH_COST, 5.
        /// </summary>
        public const short FREE_TDSHOP_REFRESH_COUNT = 3;
        public const short TDSHOP_REFRESH_COST = 5;

        // 길찾기 관련
        public const short MAX_PATHS = 100;

        // push 보내는 최소 시간 #12147
        public const short SEND_PUSH_MSG_MIN_SEC = 10 * 60;

        // 문자열을 클라이언트에 보낼 때 숫자형 이벤트타입을 강제 변경해주기 위해서 넣은 값. #12800
        public const long FORCE_RETURN_VALUE = 999999;

        //--------------------------------------------------------------------------------------------------------------
        // #12485 [출사표] [TF] (2차개발) 마리골드 을 달성하는 튜토리얼
        public const int MARIGOLD_TUTORIAL_TOTAL_VALUE = 8; // MARIGOLD_TUTORIAL_INTRO ~ MARIGOLD_TUTORIAL_RELORDNAME, MARIGOLD_TUTORIAL_TRADECITY 까지 필수 8개 중 달성하면 마리골드 받음

        /// <summary>
        /// Fifty platform rewards.
        /// </summary>
        public const int PLATFORM_REWARD_MAX_COUNT = 50;
        
        #endregion

        #region 출정 #13811 튜토리얼과 신규유저 보호

        // #13811 튜토리얼과 신규유저 보호
        public const int SAILING_BEGINNER_PROTECT_LEVEL = 6;
        /// <summary>
        /// 259200 is 3 * SECOND_DAY (86400): three days.
        /// </summary>
        public const int SAILING_BEGINNER_PROTECT_TIME = 259200; // 3 * 24 * 60 * 60

        #endregion

        #region 제련소

        /// <summary>
        /// Food, iron, oil and silver are 1..4, the same numbers as eRESOURCE_TYPE's eFOOD, eIRON,
        /// eOIL and eSILVERMINE and eEXCHANGE_GOLD_TO's FOOD..SILVER.
        /// </summary>
        public const int ITEM_FOOD_KIND = 1;
        public const int ITEM_IRON_KIND = 2;
        public const int ITEM_OIL_KIND = 3;
        public const int ITEM_SILVER_KIND = 4;

        /// <summary>
        /// These sit right after ITEM_LORD_SKILL_INIT (4005): 4005, 4006, 4007.
        /// </summary>
        public const int GAMBLING_FREE_DICEITEM_KIND = 4006;
        public const int GAMBLING_FREE_DARTITEM_KIND = 4007;

        #endregion // 제련소

        // 출정위치변경(위성지도) #17170
        public const int GUILD_REGION_MOVE_ITEM_KIND = 32012;

        // 선박전장 도색정보 갯수
        public const int SHIP_SAILPAINTING_GRID_MAX = 5;
        // 선박전장 도색 패턴 갯수
        public const int SHIP_SAILPAINTING_PATTERN_MAX = 16;
        // 선박전장 도색 이모티콘 갯수
        public const int SHIP_SAILPAINTING_SYMBOL_MAX = 17;
        // 선박전장 색상 각인 수
        public const int SHIP_SAILPAINTING_COLOR_INDEX_MAX = 16;

        // DEV #18874 :: HIS__중__Skill ITEM리스트 알림팝업기능 추가
        public const int ITEM_WEAPON_LIST_COUNT = 9;
        /// <summary>
        /// The weapon list holds 9 entries and the cannon list 11.
        /// </summary>
        public const int ITEM_CANNON_LIST_COUNT = 11;

        // - 돈으로 군주스킬 초기화
        public const int ITEM_LORD_SKILL_INIT = 4005;

        // 초상화 변경 리스트 갯수
        public const int MAX_LORD_PORTRAIT_COUNT = 14;

        // [함대전 이벤트] 보상 정보 최대 개수
        public const int EMPIRE_FLEET_EVENT_REWARD_MAX_COUNT = 5;
        /// <summary>
        /// Up to 30 guild member event rewards, against 5 for the fleet event above.
        /// </summary>
        public const int GUILD_MEMBER_EVENT_REWARD_MAX_COUNT = 30;

        public const long MINUTE_PER_SCE = 60; // 60분이 1시간

        // dev #19524 :: HA__Multi__출정 Daily 이벤트 메뉴 구현
        public const short DAILY_EVENT_LOAD_PAGE_PER_MAX = 100;
        /// <summary>
        /// Five missions and six accumulated rewards per daily event.
        /// </summary>
        public const short DAILY_EVENT_MISSION_COUNT = 5; // 일일미션 갯수
        public const short DAILY_EVENT_REWARDSET_COUNT = 6; // 누적 보상 갯수.
        /// <summary>
        /// Missions allow up to 3 set, 5 grades, 30 conditions and 30 sub-conditions.
        /// </summary>
        public const short DAILY_EVENT_MISSION_SETNUM_MAX = 3; //일일미션 최대 세팅가능 갯수
        public const short DAILY_EVENT_MISSION_GRADE_MAX = 5; //일일미션 최대 등급 갯수
        public const short DAILY_EVENT_MISSION_CONDITION_MAX = 30; //일일미션 최대 갯수
        public const short DAILY_EVENT_MISSION_SUB_CONDITION_MAX = 30; //일일미션 최대 갯수
        /// <summary>
        /// 19 ranking rewards, beside a separate count cap of 5.
        /// </summary>
        public const short DAILY_EVENT_RANKING_REWARD_MAX = 19; // 일일 이벤트 최대 보상 갯수임
        public const short DAILY_EVENT_RANKING_REWARD_MAX_COUNT = 5;

        // dev #20194 :: HIS__중__HA개발분__city테이블에 쌓여있는 모든 갱신처리 추적
        public const int CASTLE_DURABILITIY_REPAIR = 1000;
        /// <summary>
        /// A repair amount of 1000. Fire damage is 1 and big-fire damage 100, a factor of 100
        /// between them.
        /// </summary>
        public const int CASTLE_FIRE_DEMAGE = 1;
        public const int CASTLE_BIGFIRE_DEMAGE = 100;
        /// <summary>
        /// 60 * 60 * 24 = 86400, the same as SECOND_DAY.
        /// </summary>
        public const int SACK_LIMIT_SECOND = 60 * 60 * 24;

        // dev #20454 :: [길드기여도정책] 크레딧 구매 메시지 삽입.
        public const int GUILD_LOG_SKILL_MAXLEVEL = 50;

        // dev #21227 [출사표Art.] 출사표 출석부 gui 중 원화 구현
        public const int KIND_DAILY_BONUS_ATTENDANCE = 2;

        // dev #22405 :: 보물상자 구입 제한 UI 관련 레벨 정보
        public const int TREASURE_RESTRICTION_POPUP_LEVEL = 30;

        // dev #23816 :: [출정3.0] 견적의뢰서
        // #23992 [출정3.0] 견적의뢰서 조건_2차 (특정 문서 ID 사용자만 획득 가능)
        public const int KIND_QUOTESINFO_ITEM = 41101;
        /// <summary>
        /// One quotes item of kind 41101 is needed.
        /// </summary>
        public const int NEED_QUOTESINFO_ITEM_CNT = 1;

        // dev #23816 :: [출정3.0] 견적의뢰서
        // 튜토리얼중 강제로 변경한 도시키를 보관할 playerprefs 키
        public const string PLAYERPREFS_KEY_TUTORIAL_BUYBACK_CITYKIND = "PLAYERPREFS_KEY_TUTORIAL_BUYBACK_CITYKIND";
        /// <summary>
        /// Splits the text key and its arguments in a shared dungeon success chat, with the same
        /// separator as the other chat parameters (PublicMethod.STR_PREFEX_PARAM_CHAT).
        /// </summary>
        public const char STR_PREFEX_PARAM_GACHA_DUNGEON_SUCCESS = '|';
        // 국가 스킬 관련 DEV #23092
        public const int CATEGORY_GUILD_SKILL_COMMON = 500;
        /// <summary>
        /// Guild skill categories 500 and 600.
        /// </summary>
        public const int CATEGORY_GUILD_SKILL_SUMMONEMPIRE = 600;

        /// <summary>
        /// The summon-empire buff kinds step by ten: 300, 310, 320.
        /// </summary>
        public const int KIND_GUILD_SKILL_BUFF_SUMMON_EMPIRE_DURATION = 300; // [스킬] 제국군 소환 지속시간
        public const int KIND_GUILD_SKILL_BUFF_SUMMON_EMPIRE_COOLTIME = 310; // [스킬] 제국군 소환 쿨타임
        public const int KIND_GUILD_SKILL_BUFF_INCREASE_SUMMON_EMPIRE = 320; // [스킬] 제국군 소환 숫자 증가

        /// <summary>
        /// Five drop box rewards.
        /// </summary>
        public const int DROP_BOX_REWARD_MAX_COUNT = 5;

        #region ooDEV - dev #26814 챕터연동 콘텐츠 개발요청 (HoN) - 사본(#26901) / 수정(#27637)

        /// <summary>
        /// Three carrier fire effects.
        /// </summary>
        public const short CARRIER_FIRE_EFFECT_MAX = 3;

        // 스킬 패시브 중 적용할 스킬
        public const int RADAR_SKILL_ACTIVE_KIND = 23018; // 레이더 스킬

        /// <summary>
        /// [24.06.25] #29585 appbar 이벤트 관련 VIP 혜택 포맷 수치가 버프 형태로 나가는 버그를 수정합니다.
        /// </summary>
        public const int BUFF_VIP_SLOT = 1309010001;

        #endregion // dev #26814 챕터연동 콘텐츠 개발요청 (HoN) - 사본(#26901) / 수정(#27637)

        #region dev #27022 [신규 컨텐츠_해외 선행 적용] (HA) 이벤트 패키지 UI 신규 개발 (우편 패키지 구매)

        public const float DISTANCE_CONVERSION = 6.0f;

        #endregion // dev #27022 [신규 컨텐츠_해외 선행 적용] (HA) 이벤트 패키지 UI 신규 개발 (우편 패키지 구매)

        /// <summary>
        /// [25.06.06] 위키백과 기능 변경.
        /// </summary>
        public const int ITEM_GUIDE_KIND_NEOPOLYMER = 1002;
        /// <summary>
        /// Guide kinds 1002 and 1003 are consecutive.
        /// </summary>
        public const int ITEM_GUIDE_KIND_HONOR_POINT = 1003;

        /// <summary>
        /// The values 0..3 count up implicitly. NONE comes last at 4, so an array of four covers
        /// the real kinds.
        /// </summary>
        public enum CAMO_IMAGE_KIND
        {
            CAMO_NOR_PATTERN = 0,
            CAMO_NOR_COLOR,
            CAMO_CUS_PATTERN,
            CAMO_MASK_PATTERN,
            NONE,
        }

        /// <summary>
        /// There are four real steps, AirFight 0, SeaFireFight 1, LandingFight 2 and ManualBattle
        /// 3, plus Invalid at -1. Every other member aliases one of these, so casting a step number
        /// back and calling ToString may give any of its names.
        /// </summary>
        public enum ReplayStep
        {
            Invalid = -1,
            AirFight = 0,
            SeaFireFight,
            LandingFight,
            ManualBattle,
            AFTER_BATTLE = LandingFight,
            AirDirectFighting = AirFight,
            BATTLE = SeaFireFight,
            BATTLEINFO = AirFight,
            LANDING = LandingFight,
            LandingFireFighting = LandingFight,
            PHASE_1 = AirFight,
            PHASE_2 = SeaFireFight,
            PHASE_3 = LandingFight,
            PHASE_4 = ManualBattle,
            READY = AirFight,
            REPLAY_FLEET_MONSTER = ManualBattle,
            REPLAY_FLEET_OWNSHIP = SeaFireFight,
            REPLAY_FLIGHT_OWNSHIP = AirFight,
            REPLAY_LAND_COMBAT = LandingFight,
            REPLAY_ROUND_1_PHASE_2_MANUAL = SeaFireFight,
            REPLAY_UNIT = LandingFight,
            SeaFireDirectFighting = SeaFireFight,
            Step02_Radar = SeaFireFight,
            kSTEP_END = SeaFireFight,
        }

        /// <summary>
        /// NONE is 0 and the three target classes take 1..3 by implicit numbering. The two plane
        /// kinds are set explicitly to 4 and 5.
        /// </summary>
        public enum eAIRCRAFT_CLASS_TYPE
        {
            eAIRCRAFT_CLASS_TYPE_NONE = 0,
            eAIRCRAFT_CLASS_TYPE_TO_AIRCRAFT,
            eAIRCRAFT_CLASS_TYPE_TO_SHIP,
            eAIRCRAFT_CLASS_TYPE_TO_TROOP,
            NOT_SHIP_PLANE = 4,
            SHIP_PLANE = 5,
        }

        /// <summary>
        /// These grades run 1..4, one higher than the same grades in eAIRCRAFT_GRADE and
        /// eMAKE_GRADE_TYPE (0..3); LEGEND is 4 where LEGENDARY is 3. Convert by subtracting one
        /// rather than by a plain cast.
        /// </summary>
        public enum eAIRCRAFT_GRADE_TYPE
        {
            eAIRCRAFT_GRADE_TYPE_NORMAL = 1,
            eAIRCRAFT_GRADE_TYPE_RARE,
            eAIRCRAFT_GRADE_TYPE_EPIC,
            eAIRCRAFT_GRADE_TYPE_LEGEND,
        }

        /// <summary>
        /// The implicit run numbers CITY_ATTACK 0 through BATTLE_END 29. From
        /// AIRSTRIKE_CASTLE_TEAM_ATTACK onward the numbers are explicit, starting at 30.
        /// </summary>
        public enum eBATTLE_TYPE
        {
            CITY_ATTACK = 0,
            CITY_DEFENCE,
            RESOURCE_ATTACK,
            RESOURCE_DEFENCE,
            CITY_RECON_USER,
            CITY_RECON_TARGET,
            RESOURCE_RECON_USER,
            RESOURCE_RECON_TARGET,
            TRADECITY_ATTACK,
            TRADECITY_DEFENCE,
            CARRIER_ATTACK,
            CARRIER_DEFENCE,
            GUILD_BUILDING_ATTACK,
            GUILD_BUILDING_DEFENCE,
            CITY_RECON_FORTRESS,
            TRADECITY_STRIKE_ATTACK,
            TRADECITY_STRIKE_DEFENCE,
            TRADECITY_STRIKE_RAID_ATTACK,
            TRADECITY_STRIKE_RAID_DEFENCE,
            CITY_STRIKE_ATTACK,
            CITY_STRIKE_DEFENCE,
            CITY_STRIKE_RAID_ATTACK,
            CITY_STRIKE_RAID_DEFENCE,
            CARRIER_STRIKE_ATTACK,
            CARRIER_STRIKE_DEFENCE,
            CARRIER_STRIKE_RAID_ATTACK,
            CARRIER_STRIKE_RAID_DEFENCE,
            CARRIER_RECON_USER,
            CARRIER_RECON_TARGET,
            /// <summary>
            /// BATTLE_END is 29. It ends the implicit block, not the whole enum, which goes on up
            /// to 134.
            /// </summary>
            BATTLE_END,
            AIRSTRIKE_CASTLE_TEAM_ATTACK = 30,
            AIRSTRIKE_CASTLE_TEAM_RECON = 31,
            AIRSTRIKE_STRONGHOLD_ATTACK = 32,
            AIRSTRIKE_STRONGHOLD_RECON = 33,
            AIRSTRIKE_TRADECITY_ATTACK = 34,
            AIRSTRIKE_TRADECITY_RECON = 35,
            CASTLE_ATTACK = 36,
            COUNTRY_ASSAULT = 37,
            COUNTRY_TEAM_AID = 38,
            COUNTRY_TEAM_CAMP = 39,
            COUNTRY_TEAM_KILL = 40,
            COUNTRY_TEAM_SIEGE = 41,
            ECONOMY_ATTACK = 42,
            EVENT_BOSSHUNT_ATTACK = 43,
            HOLYWAR_ASSAULT_RECON = 44,
            HOLYWAR_FORT_RECON = 45,
            HOLYWAR_TOWER1_RECON = 46,
            HOLYWAR_TOWER2_RECON = 47,
            STARTERMISSION_ATTACK = 48,
            STRONGHOLD_ATTACK = 49,
            TROOP_MASTER_RECON = 50,
            TROOP_SUB_RECON = 51,
            AIRSTRIKE_CASTLE_TEAM_DEFEND = 52,
            AIRSTRIKE_STRONGHOLD_DEFEND = 53,
            AIRSTRIKE_TRADECITY_DEFEND = 54,
            CASTLE_DEFEND = 55,
            ECONOMY_DEFEND = 56,
            EVENT_BOSSHUNT_DEFEND = 57,
            STARTERMISSION_DEFEND = 58,
            STRONGHOLD_DEFEND = 59,
            TRADECITY_DEFEND = 60,
            ATTACK_GUILD_BUILDING = 61,
            /// <summary>
            /// ATTACK_RESOURCE takes RESOURCE_ATTACK's 2 instead of the 62 between its neighbours,
            /// so 62 has no name. The same happens to 78 (DEFENCE_RESOURCE is 3) and to 116 and 117
            /// (ResourceDefense and ResourceOccupy).
            /// </summary>
            ATTACK_RESOURCE = RESOURCE_ATTACK,
            ATTACK_TO_CARRIER_TROOP = 63,
            ATTACK_TO_CASTLE_BY_TROOP = 64,
            ATTACK_TRADE = 65,
            AssaultCarrier = 66,
            AssaultCarrier2 = 67,
            AssaultCarrierAirstrike = 68,
            AssaultCarrierAirstrikeDefense = 69,
            AssaultCarrierAirstrikeDefense_2 = 70,
            AssaultCarrierAirstrike_2 = 71,
            AssaultCarrierConnect = 72,
            CARRIER_BATTLE_ATTACK = 73,
            CASTLE_STRIKE_ATTACK = 74,
            CASTLE_STRIKE_DEFENCE = 75,
            CONTINENT_BATTLE_ATTACK = 76,
            DEFENCE_GUILD_BUILDING = 77,
            DEFENCE_RESOURCE = RESOURCE_DEFENCE,
            DEFENCE_TO_CARRIER_TROOP = 79,
            DEFENCE_TO_CASTLE_TROOP = 80,
            DEFENCE_TRADE = 81,
            EVENT_BATTLE_ATTACK = 82,
            EVENT_BATTLE_DECLARATION_ATTACK = 83,
            FIELD_RESOURCE = 84,
            GUILD_ASSEMBLY = 85,
            GUILD_BUILD = 86,
            GuildWarCarrierAirstrike = 87,
            GuildWarCarrierAirstrikeDefense = 88,
            GuildWarCarrierAirstrikeDefense_2 = 89,
            GuildWarCarrierAirstrike_2 = 90,
            GuildWarHQ = 91,
            GuildWarHQConnect = 92,
            GuildWarHQDef = 93,
            INVASION_ATTACK_TO_CARRIER = 94,
            INVASION_ATTACK_TO_CASTLE = 95,
            INVASION_ATTACK_TO_STRONGHOLD = 96,
            INVASION_ATTACK_TO_TERRITORY = 97,
            INVASION_DEFENCE_TO_CARRIER = 98,
            INVASION_DEFENCE_TO_CASTLE = 99,
            INVASION_DEFENCE_TO_STRONGHOLD = 100,
            INVASION_DEFENCE_TO_TERRITORY = 101,
            ISLE_ASSAULT = 102,
            ISLE_ATTACK = 103,
            ISLE_BATTLE_ATTACK = 104,
            ISLE_RECON = 105,
            ISLE_RECON_COUNTER = 106,
            ISLE_SUPER_RECON = 107,
            ISLE_SUPER_RECON_COUNTER = 108,
            MOVE = 109,
            NEST_BATTLE_ATTACK = 110,
            PlayerCarrier = 111,
            PlayerCarrierConnect = 112,
            PlayerCarrierDef = 113,
            RESOURCE_RECON = 114,
            RESOURCE_RECON_COUNTER = 115,
            ResourceDefense = RESOURCE_DEFENCE,
            ResourceOccupy = RESOURCE_ATTACK,
            SCOUTED_TO_CARRIER = 118,
            SCOUTED_TO_CASTLE = 119,
            SCOUTED_TO_RESOURCE = 120,
            SCOUT_TO_CARRIER = 121,
            SCOUT_TO_CASTLE = 122,
            SCOUT_TO_FORTRESS = 123,
            SCOUT_TO_RESOURCE = 124,
            Supply = 125,
            TRADE_CITY_BATTLE_ATTACK = 126,
            TRADE_CITY_DECLERATION_ATTACK = 127,
            TradeCityAirstrike = 128,
            TradeCityAirstrikeDefense = 129,
            TradeCityAirstrikeDefense_2 = 130,
            TradeCityAirstrike_2 = 131,
            TradeCityDefense = 132,
            TradeCityOccupy = 133,
            Transport = 134,
        }

        /// <summary>
        /// Two blueprint types, starting at 1.
        /// </summary>
        public enum eBLUEPRINT_TYPE
        {
            BLUEPRINT_AIRCRAFT = 1,
            BLUEPRINT_CARRIER = 2,
        }

        /// <summary>
        /// Owner types fall into 1..6, 31..49 and 63..78. BUILDING and TREASURE alias BUFF_BUILDING
        /// (46) and BUFF_TREASURE (5).
        /// </summary>
        public enum eBUFF_OWNER_TYPE
        {
            BUFF_OWNER_NONE = 0,
            BUFF_LORD_SKILL_PASSIVE = 1,
            BUFF_SHIP_UPGRADE = 2,
            BUFF_RESEARCH = 3,
            BUFF_ITEM_EQUIPMENT = 4,
            BUFF_TREASURE = 5,
            BUFF_GUILD_RESEARCH = 6,
            BUFF_LORD_SKILL_ACTIVE = 31,
            BUFF_VIP = 32,
            BUFF_ITEM_PERIOD_CONSUMABLE = 33,
            BUFF_GUILD_TERRITORY = 34,
            BUFF_CITY = 35,
            BUFF_KINGDOM = 36,
            BUFF_EVENT1 = 37,
            BUFF_EVENT2 = 38,
            BUFF_EVENT3 = 39,
            BUFF_TREASURE_SKILL_ACTIVE = 40,
            BUFF_GUILD_SKILL_ACTIVE = 41,
            BUFF_EQUIPMENT_ENCHANT = 42,
            BUFF_SUBSCRIBER = 43,
            BUFF_MASTER = 44,
            BUFF_MASTER_SUPPORTED = 45,
            BUFF_BUILDING = 46,
            BUFF_CARRIER_ANCHOR = 47,
            BUFF_VIP_ACTIVE = 48,
            BUFF_SHIP_DECOMMISSION = 49,
            BUFF_SYSTEM_CHEAT = 63,
            BUILDING = BUFF_BUILDING,
            TREASURE = BUFF_TREASURE,
            ACTIVE_SKILL = 64,
            CARRIER_PROPERTY_ACIONSKILL = 65,
            GM_BUFF = 66,
            GUILD = 67,
            GUILD2 = 68,
            HERO = 69,
            ITEM_ACTIVE = 70,
            KC_AUTO = 71,
            KC_ETC = 72,
            KC_ORNAMENT = 73,
            KING_GUILD = 74,
            LORD = 75,
            LORDSUPPORT = 76,
            MYLORD = 77,
            TERRITROY = 78,
        }

        /// <summary>
        /// Stat kinds are grouped by thousands. In the first three groups the last digit keeps the
        /// order armored, tank, artillery, cannon, missile, e.g. TIME_PRODUCE_TANK 1001,
        /// RESOURCE_PRODUCE_TANK 2001 and AMOUNT_PRODUCE_TANK 3001.
        /// </summary>
        public enum eBUFF_STAT_KIND
        {
            ZERO = 0,
            TIME_PRODUCE_ARMORED = 1000,
            TIME_PRODUCE_TANK = 1001,
            TIME_PRODUCE_ARTILLERY = 1002,
            TIME_PRODUCE_CANNON = 1003,
            SPEED_PRODUCE_MISSILE = 1004,
            SPEED_CRAFT = 1010,
            SPEED_SHIP_UPGRADE = 1020,
            SPEED_BUILD = 1050,
            TIME_BUILD_INSTANTCOMPLETE = 1051,
            SPEED_RESEARCH = 1060,
            SPEED_ARMY_REPAIR = 1070,
            SPEED_TRAIN_ARMORED = 1090,
            SPEED_TRAIN_TANK = 1091,
            SPEED_TRAIN_ARTILLERY = 1092,
            SPEED_SHIP_BUILDING = 1100,
            SPEED_PRODUCE_AIRCRAFT = 1120,
            TIME_ASSALUT_DURATION = 1600,
            TIME_ASSAULT_COOLDOWN = 1601,
            RESOURCE_PRODUCE_ARMORED = 2000,
            RESOURCE_PRODUCE_TANK = 2001,
            RESOURCE_PRODUCE_ARTILLERY = 2002,
            RESOURCE_PRODUCE_CANNON = 2003,
            RESOURCE_PRODUCE_MISSILE = 2004,
            RESOURCE_CRAFT = 2010,
            RESOURCE_SHIP_UPGRADE = 2020,
            RESOURCE_SHIP_REPAIR = 2030,
            RESOURCE_BUILD = 2040,
            RESOURCE_RESEARCH = 2050,
            RESOURCE_ARMY_REPAIR = 2060,
            RESOURCE_TRAIN_ARMORED = 2070,
            RESOURCE_TRAIN_TANK = 2071,
            RESOURCE_TRAIN_ARTILLERY = 2072,
            RESOURCE_TROOP_FOODCONSUMPTION = 2080,
            RESOURCE_SHIP_BUILDING = 2090,
            RESOURCE_PRODUCE_AIRCRAFT = 2110,
            /// <summary>
            /// The amounts 3000..3004 end in the same digit as the time kinds (1000..1004) and
            /// resource kinds (2000..2004) of the same unit.
            /// </summary>
            AMOUNT_PRODUCE_ARMORED = 3000,
            AMOUNT_PRODUCE_TANK = 3001,
            AMOUNT_PRODUCE_ARTILLERY = 3002,
            AMOUNT_PRODUCE_CANNON = 3003,
            AMOUNT_PRODUCE_MISSILE = 3004,
            AMOUNT_WAREHOUSE_CAPACITY = 3010,
            TIME_TREASURE_COOLDOWN = 3011,
            AMOUNT_TRAIN_ARMORED = 3020,
            AMOUNT_TRAIN_TANK = 3021,
            AMOUNT_TRAIN_ARTILLERY = 3022,
            AMOUNT_HOSPITAL_CAPACITY = 3030,
            AMOUNT_MAXFLEETS = 3040,
            AMOUNT_DEPOT_CAPACITY = 3050,
            AMOUNT_PICK_FARM = 3060,
            AMOUNT_PICK_SAWMILL = 3061,
            AMOUNT_PICK_IRON = 3062,
            AMOUNT_PICK_SILVER = 3063,
            SPEED_PICK_DEFAULT = 3069,
            AMOUNT_PRODUCE_FARM = 3070,
            AMOUNT_PRODUCE_SAWMILL = 3071,
            AMOUNT_PRODUCE_IRONMINE = 3072,
            AMOUNT_PRODUCE_SILVERMINE = 3073,
            AMOUNT_SHIP_MAXLOADAGE = 3080,
            /// <summary>
            /// The six option-slot kinds 3090..3095 follow the CRAFT_EQUIPMENTTYPE order
            /// head..accessory, so craft type t lines up with 3089 + t; for WEAPON, 5 gives 3094.
            /// </summary>
            AMOUNT_CRAFT_MAXOPTIONSLOTS_HEAD = 3090,
            AMOUNT_CRAFT_MAXOPTIONSLOTS_BODY = 3091,
            AMOUNT_CRAFT_MAXOPTIONSLOTS_HAND = 3092,
            AMOUNT_CRAFT_MAXOPTIONSLOTS_FOOT = 3093,
            AMOUNT_CRAFT_MAXOPTIONSLOTS_WEAPON = 3094,
            AMOUNT_CRAFT_MAXOPTIONSLOTS_ACCESSORY = 3095,
            AMOUNT_LORD_STAMINARECOVERY = 3100,
            AMOUNT_MAXMEMBER_REINFORCEMENT = 3201,
            AMOUNT_MAXMEMBER_ASSEMBLY = 3202,
            AMOUNT_MONSTER_REWARD = 3300,
            BATTLE_SHIP_FOCUS_AIM = 4001,
            /// <summary>
            /// Ship stats come in groups of ten: destroyer 4050s, submarine 4060s, frigate 4070s.
            /// That is a different order from eSHIP_CLASS_TYPE (destroyer 1, frigate 2, submarine
            /// 3), so map them by name, not by offset.
            /// </summary>
            BATTLE_SHIP_DESTROYER_UPGRADE_POINT = 4050,
            BATTLE_SHIP_DESTROYER_GUNPOWER_SHIP = 4051,
            BATTLE_SHIP_DESTROYER_GUNPOWER_TROOP = 4052,
            BATTLE_SHIP_DESTROYER_FIRESPEED = 4053,
            BATTLE_SHIP_DESTROYER_ARMOR = 4054,
            BATTLE_SHIP_DESTROYER_MAX_ENDURANCE = 4055,
            BATTLE_SHIP_DESTROYER_CABIN = 4056,
            BATTLE_SHIP_DESTROYER_TURNINGABILITY = 4057,
            BATTLE_SHIP_DESTROYER_CAPACITY = 4058,
            BATTLE_SHIP_DESTROYER_CAPACITY_GUNPOWDER = 4059,
            BATTLE_SHIP_SUBMARINE_UPGRADE_POINT = 4060,
            BATTLE_SHIP_SUBMARINE_GUNPOWER_SHIP = 4061,
            BATTLE_SHIP_SUBMARINE_GUNPOWER_TROOP = 4062,
            BATTLE_SHIP_SUBMARINE_FIRESPEED = 4063,
            BATTLE_SHIP_SUBMARINE_ARMOR = 4064,
            BATTLE_SHIP_SUBMARINE_MAX_ENDURANCE = 4065,
            BATTLE_SHIP_SUBMARINE_CABIN = 4066,
            BATTLE_SHIP_SUBMARINE_TURNINGABILITY = 4067,
            BATTLE_SHIP_SUBMARINE_CAPACITY = 4068,
            BATTLE_SHIP_SUBMARINE_CAPACITY_GUNPOWDER = 4069,
            BATTLE_SHIP_FRIGATE_UPGRADE_POINT = 4070,
            BATTLE_SHIP_FRIGATE_GUNPOWER_SHIP = 4071,
            BATTLE_SHIP_FRIGATE_GUNPOWER_TROOP = 4072,
            BATTLE_SHIP_FRIGATE_FIRESPEED = 4073,
            BATTLE_SHIP_FRIGATE_ARMOR = 4074,
            BATTLE_SHIP_FRIGATE_MAX_ENDURANCE = 4075,
            BATTLE_SHIP_FRIGATE_CABIN = 4076,
            BATTLE_SHIP_FRIGATE_TURNINGABILITY = 4077,
            BATTLE_SHIP_FRIGATE_CAPACITY = 4078,
            BATTLE_SHIP_FRIGATE_CAPACITY_GUNPOWDER = 4079,
            BATTLE_SHIP_DESTROYER_GUNPOWER_AIRCRAFT = 4080,
            BATTLE_SHIP_SUBMARINE_GUNPOWER_AIRCRAFT = 4081,
            BATTLE_SHIP_FRIGATE_GUNPOWER_AIRCRAFT = 4082,
            BATTLE_SHIP_DESTROYER_REPAIR_SPEED = 4083,
            BATTLE_SHIP_SUBMARINE_REPAIR_SPEED = 4084,
            BATTLE_SHIP_FRIGATE_REPAIR_SPEED = 4085,
            BATTLE_SHIP_UPGRADE_CRITICAL_RATE = 4086,
            BATTLE_SHIP_UPGRADE_CRITICAL_DAMAGE = 4087,
            BATTLE_SHIP_UPGRADE_AUTO_RECOVERY = 4088,
            BATTLE_SHIP_FRIGATE_PASSIVE_ACCURACY = 4089,
            BATTLE_SHIP_FRIGATE_PASSIVE_TURN = 4090,
            BATTLE_SHIP_SUBMARINE_PASSIVE_ACCURACY = 4091,
            BATTLE_SHIP_SUBMARINE_PASSIVE_TURN = 4092,
            BATTLE_SHIP_DESTROYER_PASSIVE_ACCURACY = 4093,
            BATTLE_SHIP_DESTROYER_PASSIVE_TURN = 4094,
            BATTLE_SHIP_DESTROYER_PASSIVE_GUNPOWER = 4095,
            BATTLE_SHIP_DESTROYER_PASSIVE_AMOUR = 4096,
            BATTLE_SHIP_UPGRADE_ACCURACY = 4097,
            BATTLE_SHIP_UPGRADE_GAUGE_RATE = 4098,
            /// <summary>
            /// Troop stats come in threes in the order armored, tank, artillery, matching
            /// eUNIT_CLASS_TYPE 1..3: attack 4100..4102, defense 4103..4105, health 4106..4108,
            /// attack speed 4109..4111.
            /// </summary>
            BATTLE_TROOP_ATTACK_ARMORED = 4100,
            BATTLE_TROOP_ATTACK_TANK = 4101,
            BATTLE_TROOP_ATTACK_ARTILLERY = 4102,
            BATTLE_TROOP_DEFENSE_ARMORED = 4103,
            BATTLE_TROOP_DEFENSE_TANK = 4104,
            BATTLE_TROOP_DEFENSE_ARTILLERY = 4105,
            BATTLE_TROOP_HEALTH_ARMORED = 4106,
            BATTLE_TROOP_HEALTH_TANK = 4107,
            BATTLE_TROOP_HEALTH_ARTILLERY = 4108,
            BATTLE_TROOP_ATTACKSPEED_ARMORED = 4109,
            BATTLE_TROOP_ATTACKSPEED_TANK = 4110,
            BATTLE_TROOP_ATTACKSPEED_ARTILLERY = 4111,
            SHIP_FRIGATE_CRITICAL_PROBABILITY = 4112,
            SHIP_SUBMARINE_CRITICAL_PROBABILITY = 4113,
            SHIP_DESTROYER_CRITICAL_PROBABILITY = 4114,
            SHIP_DAMAGE_RATE_DECREASE = 4115,
            SHIP_PASSIVE_INTELIGENCE_SKILL_DAMAGE = 4200,
            SHIP_PASSIVE_INTELIGENCE_SKILL_ACTIVE_BUFF = 4201,
            MISSILE_FIRESPEED = 4207,
            MISSILE_MAX_COUNT = 4208,
            MISSILE_LAUNCH_COUNT_PER_A_TURN = 4209,
            MISSILE_GUNPOWER_TROOP = 4210,
            MISSILE_GUNPOWER_AIR = 4220,
            BATTLE_TROOP_INJURIESFROMDEATH = 4300,
            BATTLE_TROOP_PRISONERCAPACITY = 4301,
            BATTLE_TROOP_PRISONER_RATING = 4302,
            BATTLE_CANNON_COUNT_TO_WALL = 4400,
            BATTLE_ATTACKSPEED_SQUADRON = 4500,
            SQUADRON_SPEED = 4501,
            AIRCRAFT_MAX_ENDURANCE = 4502,
            AIRCRAFT_ARMOR = 4503,
            AIRCRAFT_TURNINGABILITY = 4504,
            AIRCRAFT_CRITICAL_PROBABILITY = 4505,
            AIRCRAFT_GUNPOWER_SHIP = 4506,
            AIRCRAFT_GUNPOWER_TROOP = 4507,
            AIRCRAFT_GUNPOWER_AIR = 4508,
            AIRCRAFT_FOCUS_AIM = 4509,
            RESOURCE_AIRCRAFT_REPAIR = 4510,
            AIRCRAFT_ACTINGPOWER_RECHARGE = 4511,
            AIRCRAFT_REPAIR_SPEED = 4512,
            AIRCRAFT_DISTANCE = 4513,
            /// <summary>
            /// Penetration is frigate 4601, destroyer 4602, submarine 4603, yet another class
            /// order.
            /// </summary>
            DEFENCE_PENETRATION_TO_FRIGATE = 4601,
            DEFENCE_PENETRATION_TO_DESTROYER = 4602,
            DEFENCE_PENETRATION_TO_SUBMARINE = 4603,
            BATTLE_AIRCRAFT_CROWD_CONTROL_VALUE = 4604,
            BATTLE_AIRCRAFT_CROWD_CONTROL_RATE = 4605,
            SPEED_SAIL = 5000,
            RECON_SPEED = 5001,
            TRADE_TAX = 5100,
            TRADE_DISCOUNT = 5101,
            TRADE_STAMINACONSUMPTION = 5102,
            TRADE_REFRESHPOINT = 5103,
            TRADE_GAIN = 5104,
            OPERATIONAL_AUTHORITY_GAIN = 5105,
            EQUIP_SACK_DECREASE = 5106,
            TROPHYBOX_REWARD = 5107,
            RESOURCE_SACK_INCREASE = 5108,
            BATTLE_SINK_PROBABILITY = 5109,
            STRIKE_DAMAGE_DECREASE = 5111,
            LORD_MAXSTAMINA = 5200,
            LORD_FINDTREASURE = 5201,
            LORD_EXPERIENCE = 5202,
            SKILL_00 = 6000,
            GUILD_MAXMEMBER = 7000,
            GUILD_TIME_SUPPORT = 7100,
            GUILD_TIME_SKILLCOOLDOWN = 7101,
            GUILD_AMOUNT_MAXCANNONTOWER = 7300,
            GUILD_AMOUNT_MAXDAIRYRESOURCECAPACITY = 7301,
            GUILD_AMOUNT_MAXBUOY = 7302,
            GUILD_AMOUNT_MAXDEPOT = 7304,
            GUILD_AMOUNT_MAXRAMPART = 7306,
            GUILD_AMOUNT_MAXOCCUPY_CITY = 7307,
            GUILD_AMOUNT_MAXRESOURCECAPACITY = 7308,
            GUILD_TIME_CANNONTOWER_SHOT_COOLTIME = 7309,
            GUILD_TIME_OCCUPY_CITY = 7312,
            GUILD_RADAR_REUSE_COOLTIME = 7315,
            GUILD_RADAR_RECON_LEVELUP = 7316,
            GUILD_AMOUNT_MINE_EQUIP = 7317,
            GUILD_AMOUNT_MINE_MAX_ATTACK = 7318,
            GUILD_AMOUNT_MINE_COOLTIME = 7319,
            GUILD_SUPPORT_CHARGE = 7320,
            GUILD_SUPPORT_INCREASE = 7321,
            GUILD_RADAR_USING_TIME = 7322,
            GUILD_DEFENCESYSTEM_COOLTIME = 7323,
            GUILD_DEFENCESYSTEM_DAMAGE = 7324,
            GUILD_SKILL_REPAIR_BUILD = 7400,
            GUILD_SKILL_PROTECT = 7401,
            GUILD_SKILL_CURE_HOSPITAL = 7402,
            GUILD_SKILL_ACCEL_REINFORCENASSEMBLE = 7403,
            GUILD_SKILL_SUPPORT_SHIP_COUNT = 7404,
            Guild_SKILL_SUPPORT_AIRCRAFT_COUNT = 7405,
            GUILD_SKILL_EMPIRE_SUMMON = 7500,
            GUILD_SKILL_EMPIRE_SUMMON_COOLTIME = 7501,
            GUILD_SKILL_EMPIRE_SUMMON_DURATION = 7502,
            GUILD_SKILL_EMPIRE_SUMMON_COUNT = 7503,
            ITEM_PROTECT = 9000,
            ITEM_INTERRUPTSCOUT = 9001,
            RADAR_SCOUT_LEVELUP_When_Scout = 9011,
            RADAR_SCOUT_LEVELUP_When_be_Scout = 9012,
            TIME_CARRIER_REPAIR = 9100,
            RESOURCE_CARRIER_REPAIR = 9102,
            CARRIER_INTERCEPT = 9103,
            CARRIER_HEALTH = 9104,
            CARRIER_SELF_REPAIR = 9105,
            CARRIER_LOAD_TROOP = 9110,
            CARRIER_LOAD_AIRCRAFT = 9111,
            CARRIER_HOSPITAL_CAPACITY = 9113,
            TIME_CONSTRUCT_ACCELERATION = 9200,
            TIME_PRODUCE_RESOURCE = 9201,
            TIME_FLEETRETURN = 9202,
            AMOUNT_PROTECTSINKCOUNT = 9204,
            /// <summary>
            /// The VIP kinds (8000..8005) fall numerically between the guild 7xxx and the item 9xxx
            /// groups, but are declared after 9204.
            /// </summary>
            VIP_FREE_TIME_BUILD = 8000,
            VIP_FREE_REFRESH_MARKET = 8001,
            VIP_FREE_REFRESH_DICE = 8002,
            VIP_SOLDIER_COUNT = 8003,
            VIP_AUTO_HUNT_COUNT = 8004,
            VIP_STACK_POINT = 8005,
            CAVE_EXPANSION_SHIP = 9301,
            CAVE_EXPANSION_TROOP = 9302,
            DAILYQUEST_REWARD = 9500,
            MAINQUEST_REWARD = 9501,
            JUICE_SIZE = 9504,
            JUICE_SPEED = 9505,
            JUICE_DUMP_DECREASE = 9506,
            CLUB_REWARD = 9507,
            BATTLE_SHIP_DECORATE = 9508,
            CRAFT_SET_SLOT_ADD = 9509,
            /// <summary>
            /// The craft enchant kinds jump to 20101..20104.
            /// </summary>
            CRAFT_ENCHANT_TIER_UP = 20101,
            CRAFT_ENCHANT_TIER_DOWN = 20102,
            CRAFT_ENCHANT_GOLD_SALE = 20103,
            CRAFT_ENCHANT_TIER_DOUBLEUP = 20104,
            /// <summary>
            /// TEMP_BUFF is 999999999, one below the start of the BS_ block.
            /// </summary>
            TEMP_BUFF = 999999999,
            /// <summary>
            /// NONE and None both alias ZERO. They differ only in case, and both are 0.
            /// </summary>
            NONE = ZERO,
            None = ZERO,
            /// <summary>
            /// From here the kinds count up by one from 1000000000. 1000000037 has no name, because
            /// BUILDING_INCREASE_STORAGECOST takes AMOUNT_WAREHOUSE_CAPACITY (3010) instead. The
            /// largest, 1000000042, fits easily in int.
            /// </summary>
            BS_ARMOR = 1000000000,
            BS_CAPACITYEQUIP = 1000000001,
            BS_CHANGE_ARMORTOCAVE = 1000000002,
            BS_CHANGE_ARMORTODOLMEN = 1000000003,
            BS_CHANGE_CAPACITYEQUIPTOCAVE = 1000000004,
            BS_CHANGE_CAPACITYEQUIPTODOLMEN = 1000000005,
            BS_CHANGE_DURABILITYTOCAVE = 1000000006,
            BS_CHANGE_DURABILITYTODOLMEN = 1000000007,
            BS_CHANGE_FIRESPEEDTOCAVE = 1000000008,
            BS_CHANGE_FIRESPEEDTODOLMEN = 1000000009,
            BS_CHANGE_GUNPOWDERTOCAVE = 1000000010,
            BS_CHANGE_GUNPOWDERTODOLMEN = 1000000011,
            BS_CHANGE_GUNPOWERTOAIRCRAFT = 1000000012,
            BS_CHANGE_GUNPOWERTOCARRIER = 1000000013,
            BS_CHANGE_GUNPOWERTOCAVE = 1000000014,
            BS_CHANGE_GUNPOWERTODOLMEN = 1000000015,
            BS_CHANGE_LOADAGETOCAVE = 1000000016,
            BS_CHANGE_LOADAGETODOLMEN = 1000000017,
            BS_CHANGE_TURNTOCAVE = 1000000018,
            BS_CHANGE_TURNTODOLMEN = 1000000019,
            BS_DURABILITY = 1000000020,
            BS_FIRESPEED = 1000000021,
            BS_GUNPOWDER = 1000000022,
            BS_GUNPOWERTOSHIP = 1000000023,
            BS_GUNPOWERTOTROOP = 1000000024,
            BS_LOADAGE = 1000000025,
            BS_TURN = 1000000026,
            BUFF_INDUSTRY_SUB_2500 = 1000000027,
            BUFF_INDUSTRY_SUB_2600 = 1000000028,
            BUFF_INDUSTRY_SUB_2700 = 1000000029,
            BUFF_INDUSTRY_SUB_2800 = 1000000030,
            BUFF_INDUSTRY_SUB_2900 = 1000000031,
            BUFF_INDUSTRY_SUB_3000 = 1000000032,
            BUFF_TAX_CONTROL_0100 = 1000000033,
            BUILDING_BANK = 1000000034,
            BUILDING_BARRACK = 1000000035,
            BUILDING_FORGE = 1000000036,
            BUILDING_INCREASE_STORAGECOST = AMOUNT_WAREHOUSE_CAPACITY,
            BUILDING_TRAININGCAMP = 1000000038,
            RESEARCH_TIME = 1000000039,
            SPEED = 1000000040,
            ShipSpeed = 1000000041,
            /// <summary>
            /// The forge's item groups (eITEM_USE_TYPE.SQUADRON_*, which are the FORGE_* items)
            /// take the produce stats of the same place in the 1xxx, 2xxx and 3xxx groups.
            /// </summary>
            SQUADRON_INFANTRY_LIMIT = AMOUNT_PRODUCE_ARMORED,
            SQUADRON_CAVALRY_LIMIT = AMOUNT_PRODUCE_TANK,
            SQUADRON_ARCHER_LIMIT = AMOUNT_PRODUCE_ARTILLERY,
            SQUADRON_WARSHIP_LIMIT = AMOUNT_PRODUCE_CANNON,
            FORGE_WEAPON_COST = RESOURCE_PRODUCE_ARMORED,
            FORGE_WEAPON_TIME = TIME_PRODUCE_ARMORED,
            /// <summary>
            /// For example, FORGE_CANNON_COST is RESOURCE_PRODUCE_TANK (2001) and FORGE_CANNON_TIME
            /// is TIME_PRODUCE_TANK (1001).
            /// </summary>
            FORGE_CANNON_COST = RESOURCE_PRODUCE_TANK,
            FORGE_CANNON_TIME = TIME_PRODUCE_TANK,
            FORGE_ARMOR_COST = RESOURCE_PRODUCE_ARTILLERY,
            FORGE_ARMOR_TIME = TIME_PRODUCE_ARTILLERY,
            FORGE_SHIELD_COST = RESOURCE_PRODUCE_CANNON,
            FORGE_SHIELD_TIME = TIME_PRODUCE_CANNON,
            /// <summary>
            /// The barrack's training speed per class, in the order of the three training stats.
            /// </summary>
            TRAIN_TIME_UP_TROOPER = SPEED_TRAIN_ARMORED,
            TRAIN_TIME_UP_ARMOUR = SPEED_TRAIN_TANK,
            TRAIN_TIME_UP_AIR = SPEED_TRAIN_ARTILLERY,
            /// <summary>
            /// 1000000042, the highest stat kind.
            /// </summary>
            ARMY_ALL_PRODUCE_UP = 1000000042,
        }

        /// <summary>
        /// Build states 0..5 in declared order.
        /// </summary>
        public enum eBUILD_STATUS
        {
            BUILDED = 0,
            BUILDING,
            EXTENDING,
            REMOVEING,
            REMOVEED,
            BUILDINGLOCK,
        }

        /// <summary>
        /// The implicit run is 0..9, eBATTLE_USER_ISEL to eBATTLE_USER_CARRIER. It is followed by
        /// the aliases MONSTER 1 and RESOURCE 2, then explicit values 10..20 ending at USERMAX.
        /// </summary>
        public enum eBattleUserType
        {
            eBATTLE_USER_ISEL = 0,
            eBATTLE_USER_MONSTER,
            eBATTLE_USER_RESOURCE,
            eBATTLE_USER_RALLY_TROOP,
            eBATTLE_USER_TRADE_CITY_TROOP,
            eBATTLE_USER_RESOURCE_MONSTER,
            eBATTLE_USER_GUILD_OBJECT,
            eBATTLE_USER_AI_VETERAN,
            eBATTLE_USER_EMPEROR,
            eBATTLE_USER_CARRIER,
            MONSTER = eBATTLE_USER_MONSTER,
            RESOURCE = eBATTLE_USER_RESOURCE,
            AIRMONSTERMOTHERCARRIER = 10,
            AI_BATTLEOCCUPYISLAND = 11,
            CASTLE = 12,
            PLAYER = 13,
            S_CHAMPION = 14,
            TRADE_CITY = 15,
            USER = 16,
            USERPROXY = 17,
            USER_FLEET = 18,
            USER_NPC = 19,
            USERMAX = 20,
        }

        /// <summary>
        /// There are five real categories, GENERAL 0 to SYSTEM 4. END and TYPE_COUNT are both 5, so
        /// an array sized TYPE_COUNT has a slot for each category. Every other name maps onto one
        /// of 0..3.
        /// </summary>
        public enum eCHAT_CATEGORY
        {
            GENERAL = 0,
            GUILD,
            PERSONAL,
            GROUP,
            SYSTEM,
            END,
            CHAT_CATEGORY_GUILD = GUILD,
            CHAT_CATEGORY_PERSONAL = PERSONAL,
            CHAT_PERSONAL = PERSONAL,
            GROUP_CHAT = GROUP,
            Group = GROUP,
            CC_EVERY = GENERAL,
            CHAT_CATEGORY_ALL = GENERAL,
            CHAT_CATEGORY_CHATROOM = GROUP,
            CHAT_CATEGORY_NATION = GENERAL,
            CHAT_LIST_PUBLIC = GENERAL,
            GLOBAL = GENERAL,
            Individual = PERSONAL,
            NATION = GENERAL,
            NEW_MESSAGE = PERSONAL,
            THEWHISPER = PERSONAL,
            USER_LIST = GROUP,
            eCHAT_CATEGORY_WISPERING = PERSONAL,
            TYPE_COUNT = END,
        }

        /// <summary>
        /// The implicit codes run from NORMAL 0 to END 30, and the explicit codes continue at 31.
        /// GUILD_CHAT_INVITE, _KICK and _LEAVE alias CHATROOM_JOIN 6, CHATROOM_KICKED 8 and
        /// CHATROOM_LEAVE 7, which leaves 46..48 without names.
        /// </summary>
        public enum eCHAT_TYPE
        {
            NORMAL = 0,
            EQUIP,
            GUILD_JOIN,
            GUILD_LEAVE,
            GUILD_KICKED,
            GUILD_RALLY,
            CHATROOM_JOIN,
            CHATROOM_LEAVE,
            CHATROOM_KICKED,
            MAIL_SHARE,
            COORD_SHARE,
            CITYOCCUPATION_REMAIN_TIME,
            CITYOCCUPATION_WAR_START,
            CITYOCCUPATION_WAR_END_TIME,
            CITYOCCUPATION_WAR_END,
            CITYOCCUPATION_RELAY_WIN,
            CITYOCCUPATION_STRUGGLE,
            CHATTYPE_FREEPACKAGE_GET,
            CITYOCCUPATION_EMPTY_WIN,
            CITYOCCUPATION_DEFENCE_SUCCES,
            CHATTYPE_SYSTEM_COMMON_TEXTKEY,
            CHATTYPE_SYSTEM_COMMON,
            CHATTYPE_DISASSEMBLE_CRITICAL,
            CHATTYPE_EQUIPMENT_REFORGE,
            CITYOCCUPATION_SAIL_BACK,
            PLUNDER_EQUIP,
            CITYOCCUPATION_STRIKE_ATTACK_SUCCESS,
            CITYOCCUPATION_STRIKE_DEFENSE_SUCCESS,
            GUILD_RESEARCH_SUPPORT_REQUEST,
            GUILD_BUILDING_BUILD_SUPPORT_REQUEST,
            /// <summary>
            /// END is 30, one past GUILD_BUILDING_BUILD_SUPPORT_REQUEST (29).
            /// </summary>
            END,
            CHAT_NORMAL = NORMAL,
            CHAT_TYPE_NORMAL = NORMAL,
            Equip = EQUIP,
            GuildJoin = GUILD_JOIN,
            GuildLeave = GUILD_LEAVE,
            Normal = NORMAL,
            eCHAT_EQUIP = EQUIP,
            eCHAT_GUILD_JOIN = GUILD_JOIN,
            eCHAT_GUILD_LEAVE = GUILD_LEAVE,
            eCHAT_MAIL_SHARE = MAIL_SHARE,
            eCHAT_NORMAL = NORMAL,
            SHARE_MAIL = 31,
            AIRSTRIKE_RECALL = 32,
            CHAT_SYSTEM = 33,
            CHAT_TYPE_JOIN = 34,
            CHAT_TYPE_LEFT = 35,
            CHAT_TYPE_SYSTEM = 36,
            COMMON_CHAT = 37,
            COMMON_CHAT_TEXT_KEY = 38,
            DISASSEMBLE_SHARE = 39,
            FREEPACKAGE_SHARE = 40,
            GRADE_SHARE = 41,
            GUILD_ANNOUNCE_ENEMY_RALLY = 42,
            GUILD_ANNOUNCE_MEMBER_JOIN = 43,
            GUILD_ANNOUNCE_MEMBER_LEAVE = 44,
            GUILD_BUILDING_ANNOUNCE = 45,
            GUILD_CHAT_INVITE = CHATROOM_JOIN,
            GUILD_CHAT_KICK = CHATROOM_KICKED,
            GUILD_CHAT_LEAVE = CHATROOM_LEAVE,
            GUILD_RESEARCH_ANNOUNCE = 49,
            MESSAGE_REFORGE = 50,
            SYSTEM_GACHA_2TIER = 51,
            SYSTEM_OCCUPY_ANNOUNCE_CITY_WAR_START = 52,
            SYSTEM_OCCUPY_ANNOUNCE_CITY_WAR_TIME_REMAIN = 53,
            SYSTEM_OCCUPY_ANNOUNCE_DECK_DEFEND_SUCCESS = 54,
            SYSTEM_OCCUPY_ANNOUNCE_EMPTY_WIN = 55,
            SYSTEM_OCCUPY_ANNOUNCE_REALY_WIN = 56,
            SYSTEM_OCCUPY_ANNOUNCE_STRIKE_ATTACK_SUCCESS = 57,
            SYSTEM_OCCUPY_ANNOUNCE_STRIKE_DEFENSE_SUCCESS = 58,
            SYSTEM_OCCUPY_ANNOUNCE_STRUGLE_WIN = 59,
            SYSTEM_OCCUPY_ANNOUNCE_CITY_WAR_END = 60,
            SYSTEM_OCCUPY_ANNOUNCE_CITY_WAR_TIME_END = 61,
        }

        /// <summary>
        /// Values 0..10 are implicit, FIRE_SPEED aliases COMBAT_ABILITY_FIRE_SPEED (4), and the
        /// explicit names continue at 11..26.
        /// </summary>
        public enum eCOMBAT_ABILITY_TYPE
        {
            COMBAT_ABILITY_NONE = 0,
            COMBAT_ABILITY_GUNPOWER_TO_AIRCRAFT,
            COMBAT_ABILITY_GUNPOWER_TO_SHIP,
            COMBAT_ABILITY_GUNPOWER_TO_TROOP,
            COMBAT_ABILITY_FIRE_SPEED,
            COMBAT_ABILITY_ARMOR,
            COMBAT_ABILITY_SPEED,
            COMBAT_ABILITY_TURN,
            COMBAT_ABILITY_FOCUS_RATE,
            COMBAT_ABILITY_ACCURACY_RATE,
            COMBAT_ABILITY_ATTACK_CROWD_CONTROL,
            FIRE_SPEED = COMBAT_ABILITY_FIRE_SPEED,
            ACCURACY = 11,
            ACCURACY_RATE_TO = 12,
            CRITICAL_RATE = 13,
            CROWD_CONTROL = 14,
            CROWD_CONTROL_RATE = 15,
            Cut = 16,
            GUN_POWER_AIRCRAFT = 17,
            GUN_POWER_SHIP = 18,
            GUN_POWER_TROOP = 19,
            HIT_POINT = 20,
            Kill = 21,
            PRO_TURN = 22,
            SHIELD = 23,
            SHIP_ARMOR = 24,
            TURN_SPEED = 25,
            TURN_TO = 26,
        }

        /// <summary>
        /// eHIT 0, eMISS 1, eEVADE 2, eBUFF 3. NONE is -1, below them, and 4..12 follow.
        /// </summary>
        public enum eCOMBAT_HIT_TYPE
        {
            eHIT = 0,
            eMISS,
            eEVADE,
            eBUFF,
            HIT = eHIT,
            MISS = eMISS,
            eCOMBAT_HIT_TYPE_NONE = -1,
            ACCESS = 4,
            ATTACK = 5,
            MISSILE_MISSING = 6,
            NORMAL = 7,
            RESIST = 8,
            SHIP = 9,
            eHIT_DODGE = 10,
            eHIT_NORMAL = 11,
            eHIT_NO_DMAGE_EVADE = 12,
        }

        /// <summary>
        /// All values here are explicit. The cancel types take 101..108, just above CANCEL_TYPE_MIN
        /// (100). 109 has no name, and the next block starts at CHAOTIC 110.
        /// </summary>
        public enum eCOMMAND_TYPE
        {
            EMPTY = 0,
            BUILD_TYPE = 1,
            EXTEND_TYPE = 2,
            REMOVE_TYPE = 3,
            SKILL_TYPE = 4,
            ARMY_TYPE = 5,
            SHIP_TYPE = 6,
            ACCELERATION = 9,
            SHIP_UPGRADE = 10,
            SQUADRON_TYPE = 11,
            MISSILE_TYPE = 12,
            ROYALSOCIETY_SKILL_TYPE = 13,
            CRAFT_EQUIPMENT = 14,
            ISLE_FIRE_TYPE = 16,
            FIELD_GUILD_BUILD_TYPE = 17,
            FIELD_GUILD_EXTEND_TYPE = 18,
            FIELD_GUILD_DEPOT_RESOURCE_SET_TYPE = 19,
            FIELD_GUILD_DEPOT_RESOURCE_GET_TYPE = 20,
            FIELD_GUILD_SKILL_RESEARCH_TYPE = 21,
            BUILDING_REPAIR_TYPE = 22,
            HOSPITAL_TREATMENT_TYPE = 23,
            ISLE_SHIELD_TYPE = 25,
            ACCELERATION_GOLD = 26,
            POWCAMP_COAX_TYPE = 27,
            ITEM_PERIOD_USE = 28,
            ACTIVE_SKILL_TYPE = 29,
            VIP_ACTIVE_SKILL_TYPE = 30,
            GAMBLING_TYPE = 31,
            ISLE_BEGINNER_SHIELD_TYPE = 32,
            ACCELERATION_NPC = 33,
            ISLE_FIRE_DURABILITY_TYPE = 34,
            GUILD_SKILL_TYPE = 35,
            SHIP_RECOVERY = 36,
            EQUIPMENT_PLUNDER_TYPE = 37,
            SHIELD_RESTRICTION_TYPE = 38,
            ARMY_LACK_ITEM_TYPE = 39,
            SHIP_LACK_ITEM_TYPE = 40,
            CRAFT_EQUIPMENT_2 = 41,
            MASTER_BUFF_SUPPORT_TYPE = 42,
            REGEN_EMPIRE = 43,
            SQUADRON_COOLDOWN = 44,
            CARRIER_REPAIR_TYPE = 45,
            CARRIER_UPGRADE_TYPE = 46,
            CARRIER_ARMY_REPAIR = 47,
            CARRIER_FIRE_DURABILITY_TYPE = 48,
            SHIP_REPAIR_TYPE = 49,
            SQUADRON_REPAIR_TYPE = 50,
            CANCEL_TYPE_MIN = 100,
            BUILD_CANCEL_TYPE = 101,
            EXTEND_CANCEL_TYPE = 102,
            ITEMMAKE_CANCEL_TYPE = 103,
            SKILL_CANCEL_TYPE = 104,
            REMOVEBUILDING_CANCEL_TYPE = 105,
            PIRATES_CANCEL_TYPE = 106,
            SHIP_UPGRADE_CANCLE_TYPE = 107,
            EQUIPMENT_PLUNDER_CANCEL_TYPE = 108,
            /// <summary>
            /// From here many names alias earlier codes. A switch can list only one name per number
            /// (BUILD, COMMAND_BUILD and BUILD_TYPE are all 1), and ToString on such a value may
            /// return any of them.
            /// </summary>
            BUILD = BUILD_TYPE,
            BUILDING_REPAIR = BUILDING_REPAIR_TYPE,
            CARRIER_REPAIR = CARRIER_REPAIR_TYPE,
            CARRIER_UPGRADE = CARRIER_UPGRADE_TYPE,
            COMMAND_ACCELERATION = ACCELERATION,
            COMMAND_ARMY = ARMY_TYPE,
            COMMAND_BUILD = BUILD_TYPE,
            COMMAND_SHIP_UPGRADE = SHIP_UPGRADE,
            COMMAND_SQUADRON_REPAIR = SQUADRON_REPAIR_TYPE,
            COMMAND_TYPE_SHIP_REPAIR = SHIP_REPAIR_TYPE,
            MISSILE = MISSILE_TYPE,
            MISSILETYPE = MISSILE_TYPE,
            NONE = EMPTY,
            NONE_TYPE = EMPTY,
            REMOVE = REMOVE_TYPE,
            SHIP = SHIP_TYPE,
            SHIPREPAIR = SHIP_REPAIR_TYPE,
            SHIP_REPAIR = SHIP_REPAIR_TYPE,
            SQUADRONTYPE = SQUADRON_TYPE,
            SQUADRON_REPAIR = SQUADRON_REPAIR_TYPE,
            eCOMMAND_SHIP_UPGRADE = SHIP_UPGRADE,
            ARCH_BUILD_UPGRADE = EXTEND_TYPE,
            CHAOTIC = 110,
            ITEM = 111,
            ITEM_USE = 112,
            RECON = 113,
            RECOVERY = 114,
            RESEARCH = ROYALSOCIETY_SKILL_TYPE,
            UPGRADE = EXTEND_TYPE,
            UPGRADE_BUFF_ITEM = 117,
            UPGRADE_SHIP = 118,
            ADD_REPAIR_SHIP_INFO = 119,
            ADD_SENTRY = 120,
            AIRCRAFT = 121,
            AIRPLANE_FACTORY_UPGRADE = 122,
            ARK_OF_NOAH_ENFORCE = 123,
            ARMOR_REPAIR_START = 124,
            ARMY_FORMATION = 125,
            BARRACKS_UPGRADE = 126,
            BLDG_WORK_CARRIERSHIP = 127,
            BUFF_BEGINNER_SUPPLY = 128,
            BUFF_BEGINNER_SUPPLY2 = 129,
            BUFF_CAHRACTER = 130,
            BUFF_ITEM = 131,
            BUILDING_ADVANCE = 132,
            BUILDING_BUILD = 133,
            BUILDING_FINISH = 134,
            BUILDING_HOSPITAL_RUN = 135,
            BUILDING_PRODUCTION_ACADEMY_EXPERIENCE = 136,
            BUILDING_PRODUCTION_ACADEMY_POINT = 137,
            BUILDING_PRODUCTION_FOOD = 138,
            BUILDING_PRODUCTION_IRON = 139,
            BUILDING_PRODUCTION_OIL = 140,
            BUILDING_REMOVE = 141,
            BUILDING_UPGRADE = 142,
            BUILDING_UPGRADE_BK = 143,
            BUILDING_UPGRADE_FOOD = 144,
            BUILDING_UPGRADE_IRON = 145,
            BUILDING_UPGRADE_OIL = 146,
            BUILD_HANDOVER = 147,
            BUILD_MOVE = 148,
            BUILD_SHIP = SHIP_UPGRADE_CANCLE_TYPE,
            BUILD_UPGRADE = 150,
            CANNON_CRAFT = 151,
            CANNON_FACTORY_UPGRADE = 152,
            CARRIER = 153,
            CARRIERSSHIPYARD_UPGRADE = 154,
            CARRIER_INVINCIBLE = 155,
            CARRIER_LEVELUP = 156,
            CARRIER_PRODUCTION = 157,
            CARRIER_WORK_HOSTITAL_TROOP = 158,
            CAVE_PRODUCTION_UNIT = 159,
            CB_MAKING_WORK = 160,
            CB_SHIPMAKING_WORK = 161,
            CITY_BUFF = 162,
            CITY_BUFF_BY_ALLBUFF_CITYBUF_UNIT = 163,
            CITY_BUFF_TIMERUN = 164,
            CITY_BUFF_UPGRADE_DEFENCE = 165,
            CITY_CREATE = 166,
            CITY_UPGRADE = 167,
            COMMAND_AREA_CONQUEST = 168,
            COMMAND_ARRIVAL_DECLARE_PEACE = 169,
            COMMAND_BUILD_AA = 170,
            COMMAND_BUILD_CREATE = 171,
            COMMAND_BUILD_LVUP = 172,
            COMMAND_BUILD_ROBOT = 173,
            COMMAND_BUY_DEVICE = 174,
            COMMAND_BUY_SHIP = SHIP_REPAIR_TYPE,
            COMMAND_BUY_SQUADRON = SQUADRON_REPAIR_TYPE,
            COMMAND_CARRIER_CHANGE_SHIP = 177,
            COMMAND_CARRIER_WITH_PARK_CHANGE_SQUAD = 178,
            COMMAND_CARRIER_WITH_YARD_CHANGE_SQUAD = 179,
            COMMAND_COLLECT = 180,
            COMMAND_COMBAT_SHIP_FIX = 181,
            COMMAND_CONSTRUCTION = 182,
            COMMAND_CREATE_SHIP = 183,
            COMMAND_CREATE_UNIT = 184,
            COMMAND_CURE_GENERAL = 185,
            COMMAND_DEVELOPMENT = 186,
            COMMAND_DIRECTED_DEPARTURE = 187,
            COMMAND_ESPIONAGE = 188,
            COMMAND_EXPLORE = 189,
            COMMAND_EXPLORE_SELF = 190,
            COMMAND_FREE = 191,
            COMMAND_GROUND_FIX = 192,
            COMMAND_MUSEUM = 193,
            COMMAND_ORGANIZATION = 194,
            COMMAND_PEACE = 195,
            COMMAND_RECONNAISSANCE = 196,
            COMMAND_REINFORCEMENT = 197,
            COMMAND_RESEACH_ARMY = 198,
            COMMAND_SHIP_FIX = 199,
            COMMAND_SHIP_LV_UP = 200,
            COMMAND_SHIP_REPAIRING_TIME_TURBO = 201,
            COMMAND_SQUADRON_FIX = 202,
            COMMAND_TRAIN_GROUNDARMY = 203,
            COMMAND_TYPE_MAKE = 204,
            COMMAND_TYPE_UPGRADE_SHIP = 205,
            COMMAND_UPGRADE_CONTSTRUCTION = 206,
            COMMAND_UPGRADE_TROOPS = 207,
            COMMAND_WAR = 208,
            CREATE = 209,
            CREATE_MISSILE = 210,
            CRUISER_REQUIRE = 211,
            CRUISER_UPGRADE = 212,
            CURE_OP = HOSPITAL_TREATMENT_TYPE,
            CUR_DURABILITY = 214,
            DEMOLITION = 215,
            ENHANCE_UNIT_START = 216,
            ENTER_PORT = 217,
            EQUIPMENT_CRAFT = 218,
            EQUIPMENT_ENHANCE = 219,
            EXCHAGNE_PIECE = 220,
            EXPL_START = 221,
            FACTORY_UP_KEEPING = 222,
            FORGE_CRAFT = 223,
            FORGE_PRODUCE = 224,
            FORGE_SHIP_EQUIP = 225,
            GATHER = 226,
            GOLDENMAN_DO = 227,
            GOTO_FIELD = 228,
            HANGAR_REPAIR = 229,
            HARVEST = 230,
            INCREASEDURABILITY = 231,
            ITEM_BUFF_CITY = 232,
            ITEM_BUFF_PEACE = 233,
            ITEM_BUFF_PEACE_EVENT = 234,
            ITEM_PIECECHARACTER = 235,
            ITEM_PRODUCTION_CRAFTING = 236,
            ITEM_PRODUCTION_CRAFTING_666 = 237,
            ITEM_PRODUCTION_CRAFTING_BONUS = 238,
            ITEM_PRODUCTION_CRAFTING_REPAIR = 239,
            JET_TRAINNING_REPAIR = 240,
            KIND_01_BUILDING = 241,
            KIND_05_SOLDIERING = 242,
            KIND_06_PRODUCTION = 243,
            KIND_11 = 244,
            KIND_12_CREATE_ITEM = 245,
            KIND_13 = ROYALSOCIETY_SKILL_TYPE,
            KIND_14 = 247,
            KIND_22_REPAIR = BUILDING_REPAIR_TYPE,
            KIND_23_CURE = HOSPITAL_TREATMENT_TYPE,
            KIND_27_CONVERSION = 250,
            KIND_41 = 251,
            KIND_50_REPAIR_WALL = 252,
            LEVEL_UP = 253,
            LVUP = 254,
            MAINTANCE = 255,
            MAIN_BUILD = 256,
            MAKE_SHIP = 257,
            MINING = 258,
            MISSILE_FORMATION = 259,
            MONSTER_TRAIN_EXP_GUIDE_REWARD = 260,
            OWN_SQUADRON_REPAIR = 261,
            PLAYGROUNDS_UNIT = 262,
            PLUNDER_DOGFIGHT = 263,
            PLUNDER_EQUIP = 264,
            POW_TRAINING = 265,
            PRODUCTION = 266,
            PRODUCTION_UNIT = 267,
            PROPOSE = 268,
            RAMPART_CREATE = 269,
            RAMPART_REPAIR = 270,
            RECOVERY_OBJECT = 271,
            RECOVERY_SHIP = 272,
            REPAIR = 273,
            REPAIR_BUILDING = 274,
            REPAIR_CARRIER = 275,
            REPAIR_HOSPITAL = 276,
            REPAIR_SHIP = 277,
            REPAIR_START = 278,
            RESEARCH_CITY_BUFF = 279,
            RESEARCH_OPERATION = 280,
            RESOURCE_PRODUCTION = 281,
            RESOURCE_UPGRADE = 282,
            SENTRY_EQUIP_PRODUCT = 283,
            SENTRY_UNIT_PRODUCT = 284,
            SHIELD_FIELD = 285,
            SHIP_CREATE = SHIP_UPGRADE_CANCLE_TYPE,
            SHIP_DAMAGED = 287,
            SHIP_ENHENCE_UNIT = 288,
            SHIP_FORMATION = 289,
            SHIP_MAINTING = 290,
            SHIP_PRODUCE = 291,
            SHIP_REMOVE_UNIT = 292,
            SHIP_REPAIR_START = 293,
            SHIP_RESTORE = 294,
            SHIP_RISE_DAMAGED = 295,
            SHIP_RISE_REPAIR = 296,
            SHORTCUT_CITY_BUFF_BY_ALLBUFF_CITYBUF_UNIT = 297,
            SPEEDUP_RESEARCH_CITY_BUFF = 298,
            SQUADRON_DURABILITY = 299,
            STARPORT = 300,
            TELEPORT_BOMB_REMOVE_START = 301,
            TELEPORT_BOMB_SETTING_START = 302,
            TERRITORY_BUILDING_BUILD = 303,
            TERRITORY_BUILDING_REMOVE = 304,
            TERRITORY_BUILDING_UPGRADE = EXTEND_CANCEL_TYPE,
            TERRITORY_RECYCLING = 306,
            TERRITORY_RESOURCE_BUILD_CANNON = 307,
            TERRITORY_RESOURCE_BUILD_ENG = 308,
            TERRITORY_RESOURCE_BUILD_HELO = 309,
            TERRITORY_RESOURCE_BUILD_MAKE = 310,
            TERRITORY_RESOURCE_BUILD_POW = 311,
            TERRITORY_RESOURCE_BUILD_VEHICLE = 312,
            TERRITORY_RESOURCE_SQUAD_MAKE = 313,
            TERRITORY_SHIP_MAKE = 314,
            TERRITORY_UNIT_HEAL = 315,
            TERRITORY_UNIT_MAKE = 316,
            TERRITORY_UNIT_REPAIR = 317,
            TERRITORY_UNIT_UPGRADE = 318,
            TERR_WORK_HOSPITAL_TROOP = 319,
            TRAIN_ARMY = ARMY_TYPE,
            TRAIN_E_AIRCRAFT = 321,
            TRAIN_E_MISSILE = MISSILE_TYPE,
            TRANING_HOSPITAL = 323,
            TRANING_REPAIR = 324,
            TRANING_SUPPLY = 325,
            TROOP_REWEAVING = 326,
            UNIT = ARMY_TYPE,
            UNIT_PRODUCTION = 328,
            UNIT_REPAIR = 329,
            UNIT_SUPPLY = 330,
            UPDATE_BUFFABLE_UNIT_TRAINING = 331,
            UPGRADE_FORMATION = 332,
            UPGRADE_FORT = 333,
            UPGRADE_LORD = 334,
            WALL_DEFENCE = 335,
            WORK_TYPE_BRIDGEPOWER = 336,
            WORK_TYPE_EQUIPMENT = 337,
            WORK_TYPE_EQUIPMENT_UPDATE = 338,
            WORK_TYPE_SHREDDER_UPDATE = 339,
            MAX = 340,
            COM_REPAIRING_WAIT_TIME = SHIP_REPAIR_TYPE,
            COM_SQUADRON_REPAIRING_WAIT_TIME = SQUADRON_REPAIR_TYPE,
            COM_SHIP_RESTORE = SHIP_REPAIR_TYPE,
            COMMAND_TYPE_UPGRADE = EXTEND_TYPE,
            COMMAND_TYPE_CRAFT = CRAFT_EQUIPMENT,
            COMMAND_TYPE_EQUIPMENT_COUNT_PLUS = CRAFT_EQUIPMENT_2,
            COMMAND_TYPE_DEFENSE_HOLE = 341,
        }

        /// <summary>
        /// SHIP 0, SQUADRON 1, ARMY 2 and MISSILE 3 are numbered implicitly. NONE is -1, while None
        /// (8) differs from NONE in both case and value.
        /// </summary>
        public enum eCOMMON_UNIT_TYPE
        {
            SHIP = 0,
            SQUADRON,
            ARMY,
            MISSILE,
            COMMON_UNIT_ARMY = ARMY,
            COMMON_UNIT_TYPE_SHIP = SHIP,
            NONE = -1,
            // The bunker's exchange request numbers its units from 1: a ship 1, a squadron 2.
            eCOMMON_UNIT_TYPE_SHIP = 1,
            /// <summary>
            /// 2 here is numerically equal to ARMY in the zero-based block above, so
            /// eCOMMON_UNIT_TYPE_SQUADRON == ARMY is true.
            /// </summary>
            eCOMMON_UNIT_TYPE_SQUADRON = 2,
            AIR = 4,
            AIRCRAFT = 5,
            BASE_UNIT_MAN = 6,
            CUT_BUILDING = 7,
            None = 8,
            Strike = AIR,
            eCUT_SHIP = SHIP,
        }

        /// <summary>
        /// Values 0..3 are implicit, and FIRE and FLOODING alias the CROWD_CONTROL_ names.
        /// CCKIND_FIRE (6) and CCKIND_FLOODING (7) are different numbers from those.
        /// </summary>
        public enum eCROWD_CONTROL_KIND
        {
            CROWD_CONTROL_NULL = 0,
            CROWD_CONTROL_FLOODING,
            CROWD_CONTROL_ELECTRIC_SHOCK,
            CROWD_CONTROL_FIRE,
            FIRE = CROWD_CONTROL_FIRE,
            FLOODING = CROWD_CONTROL_FLOODING,
            AIRCRAFT_TARGETED_ONLY = 4,
            ATK_TO_MONSTER = 5,
            CCKIND_FIRE = 6,
            CCKIND_FLOODING = 7,
            CCKIND_LEAKAGE = 8,
            CUT = 9,
            DEF_TO_MONSTER = 10,
            ELECTRICAL = 11,
            KILL = 12,
            SHIP_TARGETED_ONLY = 13,
            WHOLE_TO_MONSTER = 14,
            eCC_BLEED = 15,
            eCC_BURN = 16,
            eCC_SILENCE = 17,
        }

        /// <summary>
        /// Four types, 0..3.
        /// </summary>
        public enum eDAILY_ETC_EVENT_TYPE
        {
            NORMAL = 0,
            SHIP_EFFECT,
            REVIEW_EVENT,
            SHIP_N_REVIEW,
        }

        /// <summary>
        /// The weekday steps 1..5 have the same numbers as System.DayOfWeek's Monday..Friday, so
        /// (eDAILY_EVENT_STEP)DayOfWeek.Wednesday is 3, DAILY_EVENT_STEP_WEDNESDAY. Sunday's 0
        /// lands on DAILY_EVENT_STEP_TOTAL, and Saturday's 6 has no member.
        /// </summary>
        public enum eDAILY_EVENT_STEP
        {
            DAILY_EVENT_STEP_TOTAL = 0,
            DAILY_EVENT_STEP_MONDAY,
            DAILY_EVENT_STEP_TUESDAY,
            DAILY_EVENT_STEP_WEDNESDAY,
            DAILY_EVENT_STEP_THURSDAY,
            DAILY_EVENT_STEP_FRIDAY,
        }

        /// <summary>
        /// ITEM 0, SOLDER 1, SHIP 2, SQUADRON 3. eMAIL_REWARD_ITEM_TYPE orders the same words
        /// differently (SHIP 1, SQUADRON 2, SOLDER 3), so don't cast between the two.
        /// </summary>
        public enum eDAILY_ITEM_TYPE
        {
            ITEM = 0,
            SOLDER,
            SHIP,
            SQUADRON,
            SPECIAL_ITEM = 4,
            UNIT = 5,
        }

        /// <summary>
        /// Stored as short. eHOMEBASE_SIDE and eSTART share 0, and eINVALID and NONE share -1.
        /// FIELD and TERRITORY are declared before HOME but take its value 15, which C# allows. 11
        /// and 23 have no names.
        /// </summary>
        public enum eDEPARTURE_SIDE : short
        {
            eINVALID = -1,
            eHOMEBASE_SIDE = 0,
            eSTART = 0,
            eCARRIER_SIDE = 1,
            eDEPLOY = 2,
            CARRIER = eCARRIER_SIDE,
            HOME_BASE = eHOMEBASE_SIDE,
            NONE = eINVALID,
            ATTACK = 3,
            BATTLE_SIDE = 4,
            BOSS = 5,
            CARRIER_FLEET = 6,
            DEFENCE = 7,
            DEPARTURE = 8,
            DEPARTURE_ENERMY = 9,
            DEPARTURE_HOME = 10,
            /// <summary>A fleet's departure from the home base (the organisation's base side), whose cell Field_Pos_X gives for HOME.</summary>
            FIELD = HOME,
            FIRST = 12,
            FIWORK_CENTER = 13,
            FORWARD_DEPLOY = 14,
            HOME = 15,
            LEFT = 16,
            LOCAL_MESH = 17,
            MY_ATK = 18,
            MY_DEF = 19,
            MY_SIDE = 20,
            RIGHT = 21,
            SECOND = 22,
            /// <summary>A departure from the territory (the organisation popup's home side), as FIELD: the home base's cell.</summary>
            TERRITORY = HOME,
            eDEPARTURE_SIDE_ADVANTAGE = 24,
            eDEPARTURE_SIDE_NORMAL = 25,
            eDS_PICK_JEWEL = 26,
            location = 27,
            territory = 28,
            Friend = 29,
        }

        /// <summary>
        /// EMPTY is 0, then food, iron, oil and silver take 1..4, and MAX is 5.
        /// DICE_CARD_SLOT_DUMMY sits at 6, past MAX.
        /// </summary>
        public enum eDICE_CARD_SLOT_STATE
        {
            CARD_SLOT_EMPTY = 0,
            CARD_SLOT_FOOD,
            CARD_SLOT_IRON,
            CARD_SLOT_OIL,
            CARD_SLOT_SILVER,
            CARD_SLOT_MAX,
            DICE_CARD_SLOT_FOOD = CARD_SLOT_FOOD,
            DICE_CARD_SLOT_IRON = CARD_SLOT_IRON,
            DICE_CARD_SLOT_OIL = CARD_SLOT_OIL,
            DICE_CARD_SLOT_SILVER = CARD_SLOT_SILVER,
            DICE_CARD_SLOT_STATE_FOOD = CARD_SLOT_FOOD,
            DICE_CARD_SLOT_STATE_IRON = CARD_SLOT_IRON,
            DICE_CARD_SLOT_STATE_OIL = CARD_SLOT_OIL,
            DICE_CARD_SLOT_STATE_SILVER = CARD_SLOT_SILVER,
            MAX = CARD_SLOT_MAX,
            NONE = CARD_SLOT_EMPTY,
            DICE_CARD_SLOT_DUMMY = 6,
        }

        /// <summary>
        /// Condition codes are grouped by tens and hundreds and declared out of numeric order;
        /// COND_DAILYEVENT_REWARD 700 comes after 820. After GET_BLUEPRINT_FROM_MONSTER 999 they
        /// count up by one from 1000 to 1189.
        /// </summary>
        public enum eEVENTCONDITION_TYPE
        {
            COLLECT_FOOD = 110,
            COLLECT_IRON = 111,
            COLLECT_OIL = 112,
            COLLECT_SILVER = 113,
            COLLECT_RESOURCEALL = 114,
            COLLECT_RESOURCEALL_TIME = 115,
            KILL_MONSTER = 120,
            COND_KILLMON_COUNT = 121,
            KILL_EVENT_MONSTER = 122,
            ATTACK_SAILING_MONSTER = 123,
            RECRUIT_UNIT = 130,
            PERSUADE_UNIT = 131,
            HEAL_UNIT = 132,
            USE_SHIPYARD = 140,
            BUILD_SHIP = 141,
            REPAIR_SHIP = 142,
            UPGRADE_SHIP = 143,
            BUILD_SHIP_START = 144,
            SHIP_PAINT = 145,
            START_UPGRADE_SHIP = 146,
            TRADE = 150,
            SHARE_TRADEINFO = 160,
            GOTO_TRADECITY = 161,
            UPGRADE_BUILDING = 170,
            CREATE_BUILDING = 171,
            UPGRADE_OR_CREATE_BUILDING = 172,
            UPGRADE_RESEARCH = 180,
            UPGRADE_RESEARCH2 = 181,
            DONATION_GUILD = 190,
            SUPPORT_GUILD_WORK = 200,
            USE_WORKSHOP = 210,
            DISAMBLE_EQUIP = 211,
            CREATE_EQUIP = 212,
            /// <summary>
            /// The craft conditions 213..218 follow the CRAFT_EQUIPMENTTYPE order head..accessory,
            /// as do EQUIP_* 500..505, CRAFT_EQUIP_*_OVER 560..565, EQUIP_ENCHANT_* 821..826 and
            /// EQUIP_DISASSEMBLE_* 831..836.
            /// </summary>
            CRAFT_EQUIP_HEAD = 213,
            CRAFT_EQUIP_BODY = 214,
            CRAFT_EQUIP_HAND = 215,
            CRAFT_EQUIP_FOOT = 216,
            CRAFT_EQUIP_WEAPON = 217,
            CRAFT_EQUIP_ACCESSORY = 218,
            ACQUIRE_TREASURE = 220,
            GAMBLE = 230,
            DELEGATION = 240,
            USE_ITEM = 250,
            COLLECT_BAGAGE = 260,
            USE_ASSAULT = 270,
            KILL_UNIT = 280,
            PLUNDER_RESOURCE = 290,
            DEFEND_SUCCESS = 310,
            RECON = 320,
            UNIT_ORGANIZE = 330,
            POSSESE_RESOURCE = 340,
            RESOURCEBUILD_NUM = 350,
            PRODUCT_MUNTION = 360,
            PRODUCT_WEAPON = 361,
            PRODUCT_CANNON = 362,
            CHECK_MARKETPRICE = 370,
            HAVE_SHIP = 380,
            HAVE_ARMY = 381,
            HAVE_MUNITION = 382,
            HAVE_WEAPON = 383,
            HAVE_CANNON = 384,
            NPC_ATTACK_WIN = 390,
            NPC_PLUNDER = 391,
            NPC_ATTACK_COUNT = 392,
            NPC_ATTACK_WIN_NO_BATTLEPOWER = 393,
            NPC_LEGEND_ATTCK_WIN = 394,
            NPC_ATTACK_SAILING = 395,
            BATTLEPOWER = 400,
            BATTLEREPLAY = 410,
            OPEN_RESOURCE_AREA = 420,
            CHANGE_NAME = 440,
            SHIPCREW_MANAGE = 450,
            DELEGATION_USE_SILVER = 460,
            TREASURE_SKILL_USE = 470,
            TERITORY_DROP_BOX = 480,
            EQUIP_HEAD = 500,
            EQUIP_BODY = 501,
            EQUIP_HAND = 502,
            EQUIP_FOOT = 503,
            EQUIP_WEAPON = 504,
            EQUIP_ACCESSORY = 505,
            PRODUCTION_RESOURCE = 510,
            NPC_ATTACK_WIN_OVER = 520,
            NPC_ATTACK_WIN_FORCE = 521,
            RESEARCH_PROGRESS = 530,
            COLLECT_TREASURE_SET = 540,
            RECRUIT_UNIT_OVER = 551,
            BUILD_SHIP_OVER = 552,
            PRODUCT_WEAPON_OVER = 553,
            PRODUCT_CANNON_OVER = 554,
            CRAFT_EQUIP_HEAD_OVER = 560,
            CRAFT_EQUIP_BODY_OVER = 561,
            CRAFT_EQUIP_HAND_OVER = 562,
            CRAFT_EQUIP_FOOT_OVER = 563,
            CRAFT_EQUIP_WEAPON_OVER = 564,
            CRAFT_EQUIP_ACCESSORY_OVER = 565,
            ACQUIRE_STRIKELICENSE = 570,
            RECRUIT_UNIT_OVER_START = 580,
            PRODUCT_WEAPON_OVER_START = 581,
            PRODUCT_CANNON_OVER_START = 582,
            CITY_CAPUTRE = 590,
            USE_GUILD_NPC = 601,
            CRAFT_SLOT4_TIER = 800,
            CRAFT_SLOT5_TIER = 801,
            CRAFT_SLOT6_TIER = 802,
            COND_EQUIP_REINFORCE_BATTLEPOWER = 820,
            COND_DAILYEVENT_REWARD = 700,
            COND_DAILYEVENT_RANKING = 701,
            COND_WEEK_EVENT_REWARD = 710,
            COND_BOOTY_EQUIP = 810,
            COND_BOOTY_EQUIP_GET = 811,
            EQUIP_ENCHANT_HEAD = 821,
            EQUIP_ENCHANT_BODY = 822,
            EQUIP_ENCHANT_HAND = 823,
            EQUIP_ENCHANT_FOOT = 824,
            EQUIP_ENCHANT_WEAPON = 825,
            EQUIP_ENCHANT_ACCESSORY = 826,
            EQUIP_DISASSEMBLE_HEAD = 831,
            EQUIP_DISASSEMBLE_BODY = 832,
            EQUIP_DISASSEMBLE_HAND = 833,
            EQUIP_DISASSEMBLE_FOOT = 834,
            EQUIP_DISASSEMBLE_WEAPON = 835,
            EQUIP_DISASSEMBLE_ACCESSORY = 836,
            MASTER_LEVEL = 840,
            KILL_LEGENDARY_EMPEROR = 850,
            AIRCRAFT_CREATE = 851,
            AIRCRAFT_DEPLOYMENT = 852,
            AIRCRAFT_SALE = 854,
            AIRCRAFT_UPGRADE = 855,
            AIRCRAFT_REPAIR = 856,
            BUNKER_KEEP_SHIP_OR_AIR = 858,
            BUNKER_RECALL_REFUGE_UNIT = 859,
            CARRIER_TIER_UPGRADE = 860,
            CARRIER_DEPLOYMENT_UNIT_ALL_SLOT = 861,
            AIRCRAFT_GET_BLUEPRINT_FIRST = 862,
            AIRCRAFT_GET_BY_ATTRIBUTE = 863,
            AIRCRAFT_GET_BY_GRADE = 864,
            MISSILE_FIRST_GET_ANTI_AIR = 868,
            MISSILE_FIRST_GET_ANTI_GROUND = 869,
            MISSILE_CREATE = 870,
            MISSILE_USE = 871,
            GUILD_CREATE_OR_JOIN = 872,
            GUILD_ATTENDANCE = 873,
            GUILD_SKILL = 874,
            GUILD_CONTRIBUTE = 875,
            GUILD_RALLY_JOIN_OR_CALL = 876,
            GUILD_RESOURCE_SUPPORT_REQUEST = 877,
            GUILD_RESOURCE_SUPPORT_SEND = 878,
            CARRIER_FORWARD_SET = 886,
            CARRIER_FORWARD_SET_SAILING = 887,
            CARRIER_REPAIR_UNIT = 888,
            STRIKE_ATTACK = 889,
            STRIKE_LOSS_DURING_BATTLE = 891,
            MANUAL_BATTLE_WIN = 892,
            MANUAL_BATTLE_DEFEAT = 893,
            MANUAL_BATTLE_ONLY_SHIP_TIRE = 894,
            MANUAL_BATTLE_SHIP_ATTRIBUTE = 895,
            MANUAL_BATTLE_CC_FROM_SUBMARINE = 896,
            BATTLE_REPLAY_WATCH_FIRST = 897,
            DAMAGE_RESTORATION_COUNT = 899,
            START_UPGRADE_BUILDING = 900,
            START_BUILDING = 901,
            START_PRODUCT_ARICRAFT = 903,
            START_PRODUCT_ARMY = 904,
            START_PRODUCT_MISSILE = 905,
            START_UPGRADE_RESEARCH = 906,
            START_LORD_SKILLUPGRADE = 907,
            RECONNAISSANCE_EMPIRE = 908,
            BLACKMARKET_PURCHASE_ITEM = 909,
            QUEST_COMPLETE = 910,
            STRIKE_ATTACK_NPC = 911,
            SQUADRON_DEFENCE_SET = 912,
            USE_ACCELERATION = 913,
            FIELDWORK_RESOURCE = 914,
            STRIKE_ATTACK_SAILING_NPC = 915,
            RECONNAISSANCE_SAILING_NPC = 916,
            CARRIER_BACKDOWN_SET = 917,
            BATTLE_POWER_RESEARCH = 918,
            BATTLE_POWER_BUILDINGUPGRADE = 919,
            BATTLE_USER_ISLE_ATTACK = 920,
            BATTLE_USER_CARRIER_ATTACK = 921,
            BATTLE_USER_ATTACK = 922,
            CARRIER_UNLOCK = 923,
            BATTLE_AI_CARRIER_FLEET_WITH_SEVERAL_UNITS = 924,
            BATTLE_AI_ISLE_FLEET_WITH_SEVERAL_UNITS = 925,
            REWARD_GET_SUM_KIND = 926,
            USE_ITEM_PACKAGE = 927,
            CALL_DROP_BOX = 928,
            ATTACK_MONSTER_FROM_CARRIER = 929,
            ATTACK_STRIKE_FROM_CARRIER = 930,
            RESOURCE_COLLECT_FROM_CARRIER = 931,
            GUILD_SHOP_PURCHASE = 932,
            GET_BLUEPRINT_FROM_MONSTER = 999,
            CONDITION_AIRCRAFT_CAPTURE = 1000,
            CONDITION_AIRCRAFT_LEVEL_UP = 1001,
            CONDITION_AIRCRAFT_SKILL_OPEN = 1002,
            CONDITION_AIRCRAFT_SKILL_REROLL = 1003,
            CONDITION_AIRCRAFT_STAR_UPGRADE = 1004,
            CONDITION_AIRSTRIKE_MISSILE_LEVELUP = 1005,
            CONDITION_AIRSTRIKE_MISSILE_RESEARCH = 1006,
            CONDITION_BEGINNER_UNIT_MAKE = 1007,
            CONDITION_BUY_CARRIER = 1008,
            CONDITION_CASTLE = 1009,
            CONDITION_CONNNECTION_LIGHT = 1010,
            CONDITION_CONSUME_BUY_LORD_SKILL = 1011,
            CONDITION_CONSUME_CAPTURE_CHARACTER = 1012,
            CONDITION_CONSUME_INVEST_RESOURCE = 1013,
            CONDITION_CONSUME_LORDSKILL_MEMORYPIECE_SALE = 1014,
            CONDITION_CONSUME_LORD_SKILL = 1015,
            CONDITION_CONSUME_RESERCH_ROYALSOCIETY = 1016,
            CONDITION_CONSUME_TRAINING_UNIT = 1017,
            CONDITION_GATHER_FIELD_RESOURCE = 1018,
            CONDITION_HAS_AIRCRAFT = 1019,
            CONDITION_HAS_AIRCRAFT_LIMIT_UNIT = 1020,
            CONDITION_HAS_SHIP = 1021,
            CONDITION_INDUN_ALLIANCE_BATTLE_ENTER = 1022,
            CONDITION_INDUN_ALLIANCE_BATTLE_SEAT = 1023,
            CONDITION_INDUN_BUY = 1024,
            CONDITION_ITEM_BUY = 1025,
            CONDITION_ITEM_COMPOSE = 1026,
            CONDITION_ITEM_GET = 1027,
            CONDITION_ITEM_USED = 1028,
            CONDITION_LORD_SKILL_MEMORYPIECE = 1029,
            CONDITION_LUCE_UPGRADE_DETAIL = 1030,
            CONDITION_NPC_BATTLE_LEVEL = 1031,
            CONDITION_NPC_HONORARIUM_ENTER = 1032,
            CONDITION_NPC_HONORARIUM_LEVEL = 1033,
            CONDITION_NPC_MONSTER_ATTACK = 1034,
            CONDITION_PEACE_ARENA_DIVISION1 = 1035,
            CONDITION_PEACE_ARENA_DIVISION2 = 1036,
            CONDITION_PEACE_ARENA_DIVISION3 = 1037,
            CONDITION_PEACE_ARENA_DIVISION4 = 1038,
            CONDITION_PEACE_ARENA_DIVISION5 = 1039,
            CONDITION_PEACE_ARENA_DIVISION6 = 1040,
            CONDITION_PEACE_ARENA_GROUP_SEASON_RANKING1 = 1041,
            CONDITION_PEACE_ARENA_GROUP_SEASON_RANKING2 = 1042,
            CONDITION_PEACE_ARENA_GROUP_SEASON_RANKING3 = 1043,
            CONDITION_PEACE_ARENA_GROUP_WEEK_RANKING1 = 1044,
            CONDITION_PEACE_ARENA_GROUP_WEEK_RANKING2 = 1045,
            CONDITION_PEACE_ARENA_GROUP_WEEK_RANKING3 = 1046,
            CONDITION_PVE_RECON_LEVEL = 1047,
            CONDITION_RESOURCE = 1048,
            CONDITION_REWARD_HERO_LETTER = 1049,
            CONDITION_REWARD_RESOURCE = 1050,
            CONDITION_ROYALSOCIETY_UPGRADE = 1051,
            CONDITION_SET_ACCESSORY_LIMIT = 1052,
            CONDITION_SET_ACCESSORY_LIMIT_2 = 1053,
            CONDITION_SET_ACCESSORY_REMPVE = 1054,
            CONDITION_SET_ACCESSORY_REMPVE_2 = 1055,
            CONDITION_SHIP_CHANGE_GRADE = 1056,
            CONDITION_SHIP_FUSION = 1057,
            CONDITION_SHIP_FUSION_MATERIAL = 1058,
            CONDITION_SHIP_LEVELUP = 1059,
            CONDITION_SHIP_MISSILE_LEVELUP = 1060,
            CONDITION_SHIP_MISSILE_REFIT = 1061,
            CONDITION_SHIP_SKILL_ADJUST_FRIST = 1062,
            CONDITION_SHIP_SKILL_ADJUST_SECOND = 1063,
            CONDITION_SOLDIER_LEVELUP = 1064,
            CONDITION_TREASURE_SKILL = 1065,
            CONDITION_UPDATE_CASTLE_LEVEL = 1066,
            CONDITION_UPGRADE_RESOURCE_FIELD_WORKER = 1067,
            QUEST_TYPE_ALLIANCE_ATTACK = 1068,
            QUEST_TYPE_ALLIANCE_INTEREST = 1069,
            QUEST_TYPE_ALLIANCE_WITHDRAW = 1070,
            QUEST_TYPE_ASSEMBLE_CARRIER = 1071,
            QUEST_TYPE_AWAKENING_CATALYST = 1072,
            QUEST_TYPE_BIO_HELL_PUZZLE_CLEAR = 1073,
            QUEST_TYPE_BIO_HELL_PUZZLE_START = 1074,
            QUEST_TYPE_CALL_DROPBOX_OCCUPY_1_HOUR = 1075,
            QUEST_TYPE_CAMPAIGN_ATTACK = 1076,
            QUEST_TYPE_CAMPAIGN_BUFF = 1077,
            QUEST_TYPE_CAMPAIGN_SQUAD = 1078,
            QUEST_TYPE_CAMPAIGN_TRAINING = 1079,
            QUEST_TYPE_CARRIER_CLEAR = 1080,
            QUEST_TYPE_CARRIER_FORWARD = 1081,
            QUEST_TYPE_CARRIER_FORWARD_BASE = 1082,
            QUEST_TYPE_CHARGE_GUILD_OUTPOST = 1083,
            QUEST_TYPE_COMPOSE_BUILDING = 1084,
            QUEST_TYPE_COOKING = 1085,
            QUEST_TYPE_DAILY_GUILD_DONATION = 1086,
            QUEST_TYPE_EQUIP_LUCKYSTONNE = 1087,
            QUEST_TYPE_FARMING_DROPITEM = 1088,
            QUEST_TYPE_FOCUS_MILITARY = 1089,
            QUEST_TYPE_FORCE_1 = 1090,
            QUEST_TYPE_FORCE_2 = 1091,
            QUEST_TYPE_FORCE_3 = 1092,
            QUEST_TYPE_FORCE_4 = 1093,
            QUEST_TYPE_FORCE_5 = 1094,
            QUEST_TYPE_FORCE_6 = 1095,
            QUEST_TYPE_FRIEND_ADD = 1096,
            QUEST_TYPE_GERM_DIFFICALT = 1097,
            QUEST_TYPE_GET_BUILDING = 1098,
            QUEST_TYPE_GET_GUARD = 1099,
            QUEST_TYPE_GET_ITEM = 1100,
            QUEST_TYPE_GET_UNIT_DEVICE_CARD = 1101,
            QUEST_TYPE_GOLD_MINING = 1102,
            QUEST_TYPE_GUILD_MISSION = 1103,
            QUEST_TYPE_JOIN_GUILD = 1104,
            QUEST_TYPE_KILL_BOSS_MONSTER = 1105,
            QUEST_TYPE_KILL_PVP = 1106,
            QUEST_TYPE_KILL_UNIT = 1107,
            QUEST_TYPE_KILL_UNIT_CLASS_1 = 1108,
            QUEST_TYPE_KILL_UNIT_CLASS_2 = 1109,
            QUEST_TYPE_KILL_UNIT_CLASS_3 = 1110,
            QUEST_TYPE_KILL_UNIT_CLASS_4 = 1111,
            QUEST_TYPE_KILL_UNIT_DEVICE = 1112,
            QUEST_TYPE_KILL_UNIT_RARE = 1113,
            QUEST_TYPE_LOSSBATTLE_PVE = 1114,
            QUEST_TYPE_LOSS_PVP = 1115,
            QUEST_TYPE_LUCKYSTONE_LEVEL = 1116,
            QUEST_TYPE_LUCKYSTONE_REINFORCE = 1117,
            QUEST_TYPE_MACHINE_DIFFICALT = 1118,
            QUEST_TYPE_MAIL = 1119,
            QUEST_TYPE_MAKE_SHIP = 1120,
            QUEST_TYPE_MECHA_QUEEN_KILL = 1121,
            QUEST_TYPE_MISSION = 1122,
            QUEST_TYPE_MISSION_COMPLETE = 1123,
            QUEST_TYPE_MISSION_DROP = 1124,
            QUEST_TYPE_MISSION_USE = 1125,
            QUEST_TYPE_MOVEMENT_SPEED = 1126,
            QUEST_TYPE_NEARSTAR = 1127,
            QUEST_TYPE_NORMAL_BOOK_COMPLETE = 1128,
            QUEST_TYPE_OPEN_BOX = 1129,
            QUEST_TYPE_OPERATION_DAY_OPEN = 1130,
            QUEST_TYPE_OPERATION_DAY_SUCCESS = 1131,
            QUEST_TYPE_OPERATION_OPEN = 1132,
            QUEST_TYPE_OPERATION_SUCCESS = 1133,
            QUEST_TYPE_PAYMENT = 1134,
            QUEST_TYPE_PAYMENT_FIRST_ONE = 1135,
            QUEST_TYPE_PLANET_ANNIHILATION = 1136,
            QUEST_TYPE_PLANET_FARMING = 1137,
            QUEST_TYPE_PLANET_GET = 1138,
            QUEST_TYPE_PLANET_LEVEL = 1139,
            QUEST_TYPE_PLANET_MINE_TIME = 1140,
            QUEST_TYPE_PLANET_OCCUPATION = 1141,
            QUEST_TYPE_PLAYER_SQUAD_MINE = 1142,
            QUEST_TYPE_REGISTER_BOOST = 1143,
            QUEST_TYPE_REPEAT_MAP = 1144,
            QUEST_TYPE_RESOURCE_PLANET_OCCUPATION = 1145,
            QUEST_TYPE_SCOUT_SHIP = 1146,
            QUEST_TYPE_SECTORMAP_CLEAR = 1147,
            QUEST_TYPE_SECTOR_COMPLETE = 1148,
            QUEST_TYPE_SEND_MAIL = 1149,
            QUEST_TYPE_SEREN_TREE = 1150,
            QUEST_TYPE_SKILL_STONE_LEVEL = 1151,
            QUEST_TYPE_SKILL_STONE_USE = 1152,
            QUEST_TYPE_SQUAD_LEVEL = 1153,
            QUEST_TYPE_STAR_CONQUEST = 1154,
            QUEST_TYPE_SUPPLY_CAMPAIGN = 1155,
            QUEST_TYPE_TACTICS_LEVEL = 1156,
            QUEST_TYPE_TACTICS_RESEARCH = 1157,
            QUEST_TYPE_TERRITORY = 1158,
            QUEST_TYPE_TERRITORY_OCCUPY = 1159,
            QUEST_TYPE_TERRITORY_RANK = 1160,
            QUEST_TYPE_TERRITORY_RESOURCE_BUFF_RATIO = 1161,
            QUEST_TYPE_TRAINING_ROOM = 1162,
            QUEST_TYPE_TRAINING_ROOM_LEVEL = 1163,
            QUEST_TYPE_UPGRADE_BUILDING = 1164,
            QUEST_TYPE_USE_ITEM = 1165,
            QUEST_TYPE_WAREHOUSE_BUTTON = 1166,
            QUEST_TYPE_WAREHOUSE_GRADEUP = 1167,
            QUEST_TYPE_WAREHOUSE_OPTION_CHANGE = 1168,
            QUEST_TYPE_WAREHOUSE_SLOT = 1169,
            QUEST_TYPE_WAREHOUSE_TAPUP = 1170,
            QUEST_TYPE_WAR_POINT = 1171,
            QUEST_TYPE_WORLD_MAP_COMPLETE_COUNT_HERO = 1172,
            QUEST_TYPE_WORLD_MAP_TICKET_USE = 1173,
            QUEST_UA_CONDITION_PLAYERINFO_ENGINE_LEVEL = 1174,
            QUEST_UA_CONDITION_PLAYERINFO_SHIELD_LEVEL = 1175,
            QUEST_UA_CONDITION_PLAYERINFO_WEAPON_DURABILITY = 1176,
            QUEST_UA_CONDITION_PLAYERINFO_WEAPON_LEVEL = 1177,
            QUEST_TYPE_BATTLE_COUNT = 1178,
            QUEST_TYPE_BIO_HELL_PUZZLE_COMPLETE_COUNT = 1179,
            QUEST_TYPE_CAMPAIGN_COUNT = 1180,
            QUEST_TYPE_KILL_UNIT_COUNT = 1181,
            QUEST_TYPE_KILL_UNIT_DEVICE_COUNT = 1182,
            QUEST_TYPE_MAKE_SHIP_COUNT = 1183,
            QUEST_TYPE_PLANET_COUNT = 1184,
            QUEST_TYPE_REGISTER_BOOST_COUNT = 1185,
            QUEST_TYPE_SQUAD_COUNT = 1186,
            QUEST_TYPE_SYSTEM_HOLE_COIN_SUCCESS_COUNT = 1187,
            QUEST_TYPE_TACTICS_COUNT = 1188,
            QUEST_TYPE_WORLD_MAP_COMPLETE_COUNT = 1189,
        }

        /// <summary>
        /// WEEKLLY is 0, Monday..Friday are 1..5 as in eDAILY_EVENT_STEP, the backup is 6 and
        /// _EVENT_END_ is 7. The CATEGORY_SUM_* codes continue at 8..10.
        /// </summary>
        public enum eEVENT_RANK_CATEGORY
        {
            EVENT_WEEKLLY = 0,
            EVENT_MONDAY,
            EVENT_TUESDAY,
            EVENT_WEDNESDAY,
            EVENT_THURSDAY,
            EVENT_FRIDAY,
            EVENT_WEEKLY_BAKCUP,
            _EVENT_END_,
            CATEGORY_SUM_POWERUP_DAILYMISSION = 8,
            CATEGORY_SUM_POWERUP_WEEKLY = 9,
            CATEGORY_SUM_POWERUP_WEEKLY_2 = 10,
            EVENT_RANK_ALL = EVENT_WEEKLLY,
            WEEKLY = EVENT_WEEKLLY,
        }

        /// <summary>
        /// EXCHANGE_UNASSIGNED is 0, the resources take 1..4 matching eRESOURCE_TYPE's numbers, and
        /// time seconds is 5.
        /// </summary>
        public enum eEXCHANGE_GOLD_TO
        {
            EXCHANGE_UNASSIGNED = 0,
            EXCHANGE_FOOD,
            EXCHANGE_IRON,
            EXCHANGE_OIL,
            EXCHANGE_SILVER,
            EXCHANGE_TIMESEC,
            FOOD = EXCHANGE_FOOD,
            IRON = EXCHANGE_IRON,
            OIL = EXCHANGE_OIL,
            SILVER = EXCHANGE_SILVER,
            TIME_SEC = EXCHANGE_TIMESEC,
        }

        /// <summary>
        /// Starts at 175, the same number as eFIELD_MOVE_BASE.CarrierMove. The implicit run ends at
        /// GOTO_CARRIER_END 183, and the explicit members carry on from 184.
        /// </summary>
        public enum eFIELD_CARRIER_MOVE
        {
            GOTO_CARRIER_BEGIN = 175,
            GOTO_CARRIER_GROUP_MOVE_NEAR,
            GOTO_CARRIER_GROUP_MOVE_IN,
            GOTO_CARRIER_GROUP_MOVE_OUT,
            GOTO_CARRIER_RETURN_GROUP_MOVE_NEAR,
            GOTO_CARRIER_RETURN_GROUP_MOVE_IN,
            GOTO_CARRIER_RETURN_GROUP_MOVE_OUT,
            GOTO_CANT_CARRIER_GROUP_MOVE,
            GOTO_CARRIER_END,
            CARRIERMOVE_IN = GOTO_CARRIER_GROUP_MOVE_IN,
            CARRIERMOVE_OUT = GOTO_CARRIER_GROUP_MOVE_OUT,
            ERC_FIELD_CARRIER_MOVE_BACK_FORWARD = 184,
            ARMY_MOVE = 185,
            ARMY_STAND_BY = 186,
            BATTLE_BEGIN = 187,
            CARRIERMOVE_NEARMOVE_OUT = 188,
            CARRIERMOVE_WAR_IN = 189,
            CARRIERMOVE_WAR_OUT = 190,
            CARRIER_MOVE = 191,
            MOVE = 192,
            STAND_BY = 193,
            ISLE_POS_MAX = 194,
        }

        /// <summary>
        /// Single bits 1, 2, 4, 8 and 16. For example, deployed and on fire is 1 | 2 = 3.
        /// </summary>
        public enum eFIELD_CARRIER_STATUS
        {
            FIELD_CARRIER_FLAG_DEPLOY = 1,
            FIELD_CARRIER_FLAG_FIRE = 2,
            FIELD_CARRIER_FLAG_SHIELD = 4,
            FIELD_CARRIER_FLAG_SHIELD_SYSTEM = 8,
            FIELD_CARRIER_FLAG_SMOKE = 16,
        }

        /// <summary>
        /// Values 0..14 are implicit, and __FIELD_COMMAND_COUNT__ 15 counts them. The explicit
        /// codes resume at 16 and end at PERSONALDEFENSE 41, the value COMMAND_TYPE.PERSONALDEFENSE
        /// narrows to byte. eWORK_TYPE borrows BATTLE_MONSTER's 6.
        /// </summary>
        public enum eFIELD_COMMAND_TYPE
        {
            FIELD_COMMAND_NONE = 0,
            RECONNAISSANCE,
            RALLY,
            ASSAULT,
            TRADE_CITY,
            RESOURCE_COLLECT,
            BATTLE_MONSTER,
            BATTLE_USER,
            GUILD_DEPOT_RESOURCE,
            BATTLE_GUILD_OBJECT,
            EVENT,
            EXPIRE_MONSTER,
            RESOURCE_SUPPORT,
            CARRIER_GROUP_MOVE,
            CARRIER_UNIT_SUPPLY,
            __FIELD_COMMAND_COUNT__,
            FIELD_COMMAND_CARRIER_UNIT_SUPPLY = CARRIER_UNIT_SUPPLY,
            ATTACK = 16,
            ASSAULT_TO_MONSTER = 17,
            BATTLE = 18,
            BRING_RESOURCEISLAND = 19,
            CARRIER_RESOURCE_MOVE = 20,
            COLLECT = 21,
            FC_MONSTER_HUNT = 22,
            FIELDCMD_CHECK = 23,
            FLEET_FORMATION = 24,
            GUILD_COOPERATION = 25,
            INVADE = 26,
            MOVE = 27,
            OCCUPATION = 28,
            OCCUPY = 29,
            PLUNDER_RESOURCE = 30,
            RECON = 31,
            RECONNOITER_MOVE = 32,
            RECONNOITER_RETURN = 33,
            RESERVE = 34,
            RETURN_TO_BASE = 35,
            SHIP_GROUP_CARRIER_MOVE = 36,
            SPACE_CONQUER = 37,
            SUCCOR = 38,
            TRADE_SUPPLY = 39,
            TRANSPORT = 40,
            PERSONALDEFENSE = 41,
        }

        /// <summary>
        /// The FIELD_ISLEFLAG_* members are single bits 1..64. The three after them, 65..67, are
        /// plain numbers; 65 is equal to 64 | 1.
        /// </summary>
        public enum eFIELD_ISLE_STATUS
        {
            FIELD_ISLEFLAG_FIRE = 1,
            FIELD_ISLEFLAG_SHIELD = 2,
            FIELD_ISLEFLAG_ASSAULT = 4,
            FIELD_ISLEFLAG_BIGFIRE_CASTLE = 8,
            FIELD_ISLEFLAG_FIRE_CASTLE = 16,
            FIELD_ISLEFLAG_SHIELD_SYSTEM = 32,
            FIELD_ISLEFLAG_SMOKE = 64,
            ATTACK_ASSIST_OFFER = 65,
            ATTACK_ASSIST_REQUEST = 66,
            AUTO_WAR = 67,
        }

        /// <summary>
        /// Each base equals the first value of one move enum: GoTo 1 (eFIELD_MOVE_GOTO), Combat 40,
        /// Return 50, Occupancy 75, Collect 100, Event 150 and CarrierMove 175
        /// (eFIELD_CARRIER_MOVE).
        /// </summary>
        public enum eFIELD_MOVE_BASE
        {
            None = 0,
            GoTo = 1,
            Combat = 40,
            Return = 50,
            Occupancy = 75,
            Collect = 100,
            ForceReturn = 125,
            Event = 150,
            CarrierMove = 175,
        }

        public enum eFIELD_MOVE_COLLECT
        {
            COLLECT_BEGIN = 100,
        }

        /// <summary>
        /// Values 40..45 are implicit, inside the gap before Return's 50.
        /// </summary>
        public enum eFIELD_MOVE_COMBAT
        {
            COMBAT_BEGIN = 40,
            COMBAT_COMMON,
            COMBAT_RALLY_FLEETS,
            COMBAT_MANUAL_WAIT,
            COMBAT_MANUAL,
            COMBAT_STRIKE,
        }

        public enum eFIELD_MOVE_EVENT
        {
            EVENT_BEGIN = 150,
            EVENT_SANTA_GOTO,
        }

        /// <summary>
        /// The implicit run numbers GOTO_BEGIN 1 through GOTO_ENDMAX 30, below
        /// eFIELD_MOVE_BASE.Combat (40). The explicit names after it run from 31 to 84.
        /// </summary>
        public enum eFIELD_MOVE_GOTO
        {
            GOTO_BEGIN = 1,
            GOTO_RECONNAISSANCE,
            GOTO_RALLY_POINT,
            GOTO_FLEET_SUPPORT,
            GOTO_RALLY_ATTACK,
            GOTO_ASSAULT_BLOCK,
            GOTO_WITHDRAW_TRADE,
            GOTO_TRADE_CITY,
            GOTO_BATTLE,
            GOTO_RESOURCE,
            GOTO_EMPTY_RALLY,
            GOTO_RALLY_FLEETS,
            GOTO_TRADE_CITY_AI_BUY,
            GOTO_TRADE_CITY_AI_SELL,
            GOTO_TRADE_CITY_POPULATION_MOVE,
            GOTO_RECONNAISSANCE_USER,
            GOTO_GUILD_DEPOT_SET,
            GOTO_GUILD_DEPOT_GET,
            GOTO_GUILD_DESTROY_RESOURCE_RETURN,
            GOTO_RALLY_SUPPORT,
            GOTO_RESOURCE_USER,
            GOTO_TRADE_CITY_FROM_TRADE_CITY,
            GOTO_RESOURCE_SUPPORT,
            GOTO_MANUAL_BATTLE,
            GOTO_FORTRESS_FLEET_SUPPORT,
            GOTO_CARRIER_FLEET_SUPPORT,
            GOTO_CARRIER_UNIT_SUPPLY,
            GOTO_STRIKE,
            GOTO_STRIKE_TRADECITY,
            GOTO_ENDMAX,
            BATTLE = GOTO_BATTLE,
            MOVE_GOTO_CARRIER_UNIT_SUPPLY = GOTO_CARRIER_UNIT_SUPPLY,
            NONE = 0,
            ATTACK = 31,
            BATTLEMONSTER = 32,
            MOVE_EVENT_SD_ATTACK_TYPE = 33,
            RALLY = 34,
            RALLYJOIN = 35,
            SCA_GOTO_ATTACK = 36,
            STORY_MOVE_MONSTER_ATTACK = 37,
            ARRIVE_FORMATION = 38,
            ASSAULT_CRYSTAL = 39,
            ASSAULT_RETURN = 40,
            ASSAULT_STANDBYCMD = 41,
            ASSAULT_WAITING = 42,
            ATTACKED_RAID = 43,
            ATTACK_FACILITY = 44,
            AUTORAID = 45,
            AUTORAID_SIEGEFORCE = 46,
            BATTLEMONSTERAIRSTRIKE = 47,
            CARRIER = 48,
            CHECKSTANDBYCMD = 49,
            COLLECTSTANDBYCMD = 50,
            CREATE_ISLAND = 51,
            DEFENCESTANDBYCMD = 52,
            DEPLOY = 53,
            EXPULSIONCMD = 54,
            FIRE_SUPPORT = 55,
            GUILD_COOPERTION = 56,
            GUILD_DEPOT_DRAW = 57,
            GUILD_DEPOT_STORE = 58,
            GUILD_WAREHOUSE = 59,
            GUILD_WAREHOUSE_EXIGENCE = 60,
            NORMAL_ATTACK = 61,
            PICKUP_AIRCRAFT = 62,
            RALLY_SPOT = 63,
            REINFORCE_RESOURCE_ATTACK = 64,
            RELEASE_ISLAND = 65,
            RETURN_FORMATION = 66,
            SCOUT = 67,
            SUCCORSTANDBYCMD = 68,
            SUPPLY_CARRIER_RESOURCE = 69,
            TCAIRSTRIKE = 70,
            TERMINABLE_RESOURCECOLLECTION = 71,
            TERMINABLE_RESOURCECOLLECTION_RETURN = 72,
            TERRITORY = 73,
            TERR_MOVE_LOSE_GOOD = 74,
            TERR_MOVE_POP = 75,
            TERR_MOVE_WIN_GOOD = 76,
            TRANSPORT = 77,
            UNLODADING = 78,
            VISIT = 79,
            eFIELD_MOVE_GOTO_RALLY = 80,
            eFIELD_MOVE_GOTO_SCOUT = 81,
            eFIELD_MOVE_GOTO_SEARCH_RESOURCE = 82,
            eFIELD_MOVE_GOTO_SUPPLY_CARRIER = 83,
            eFIELD_MOVE_GOTO_TRADE = 84,
            MOVING = GOTO_FLEET_SUPPORT,
            SUPPORT_FARM = GOTO_RESOURCE_SUPPORT,
            SUPPORT_RALLY_INFO = GOTO_RALLY_SUPPORT,
        }

        /// <summary>
        /// Values 75..84 are implicit, from OCCUPANCY_BEGIN through
        /// OCCUPANCY_RALLY_ATACK_READY_CHECK.
        /// </summary>
        public enum eFIELD_MOVE_OCCUPANCY
        {
            OCCUPANCY_BEGIN = 75,
            OCCUPANCY_RALLY_ATTACK_WAIT,
            OCCUPANCY_ASSAULT_ATTACK_WAIT,
            OCCUPANCY_WAIT_TRADE_CITY,
            OCCUPANCY_TROOP_TRADE_CITY,
            OCCUPANCY_RESOURCE,
            OCCUPANCY_EVENT_LUNAR_NEW_YEAR,
            OCCUPANCY_FLEET_SUPPORT,
            OCCUPANCY_ATACK_WAIT,
            OCCUPANCY_RALLY_ATACK_READY_CHECK,
        }

        /// <summary>
        /// Values 50..60 are implicit; RETURN_END is 60.
        /// </summary>
        public enum eFIELD_MOVE_RETURN
        {
            RETURN_BEGIN = 50,
            RETURN_RECONNAISSANCE,
            RETURN_COMMON,
            RETURN_ASSAULT,
            RETURN_TRADE_CITY,
            RETURN_RESOURCE,
            RETURN_GUILD_DEPOT_SET,
            RETURN_GUILD_DEPOT_GET,
            RETURN_AI_TRADE_CITY,
            RETURN_MILITARY_SUPPORT,
            RETURN_END,
        }

        /// <summary>
        /// Implicit values 0..3, a NONE alias of 0, then 4..9.
        /// </summary>
        public enum eFIELD_OBJECT_STATUS
        {
            eFIELD_OBJECT_STATUS_NONE = 0,
            eFIELD_OBJECT_STATUS_NPC_DEFENCE,
            eFIELD_OBJECT_STATUS_COLLECT,
            eFIELD_OBJECT_STATUS_BATTLE,
            NONE = eFIELD_OBJECT_STATUS_NONE,
            EAST_INDIA = 4,
            MY_ALLEIGENCE = 5,
            MY_GIVE = 6,
            OCCUPIED = 7,
            PEACE = 8,
            RESOURCE_REWARD = 9,
        }

        public enum eFREIGHT_COMMAND_TYPE
        {
            eFREIGHT_COMMAND_TYPE_SAVE = 0,
            eFREIGHT_COMMAND_TYPE_UPDATE,
        }

        /// <summary>
        /// NONE is -1, SOL 0 and GUNPOWDER 1.
        /// </summary>
        public enum eFREIGHT_TYPE
        {
            eFREIGHT_TYPE_NONE = -1,
            eFREIGHT_TYPE_SOL = 0,
            eFREIGHT_TYPE_GUNPOWDER = 1,
        }

        /// <summary>
        /// OCCUPANCY_EMPTY and FleetCommand share 0, and 12..14 have no names. OCCUPANCY_MAX 16 is
        /// one past OCCUPANCY_FIXTURE 15, the size of an array indexed 0..15.
        /// </summary>
        public enum eField_Occupancy
        {
            OCCUPANCY_EMPTY = 0,
            FleetCommand = 0,
            OCCUPANCY_MONSTER = 1,
            OCCUPANCY_RESOURCE = 2,
            TRADE_CITY = 3,
            OCCUPANCY_ALLY_CANONTOWER = 4,
            OCCUPANCY_ALLY_FENCE = 5,
            OCCUPANCY_ISLE = 6,
            OCCUPANCY_ALLY_BUOY = 7,
            OCCUPANCY_ALLY_FOTRESS = 8,
            OCCUPANCY_ALLY_DEPOT = 9,
            Ruins = 10,
            OCCUPANCY_ASSAULTISLE = 11,
            OCCUPANCY_FIXTURE = 15,
            OCCUPANCY_MAX = 16,
        }

        /// <summary>
        /// Private, so only code inside GameDefine can name it. The same holds for
        /// eMasterCraft_Type and eMasterType.
        /// </summary>
        private enum eGAMBLE_DICEGAME_KINDS
        {
            DICE_NONE = 0,
            DICE_SNIFFLING,
            DICE_SUM_TOTAL,
            DICE_DOUBLE,
        }

        /// <summary>
        /// Values 0..6, implicit.
        /// </summary>
        public enum eGM_INMEM_UPDATE_TYPE
        {
            GM_INMEM_UPDATE_NONE = 0,
            GM_INMEM_UPDATE_ASSET,
            GM_INMEM_UPDATE_UNIT,
            GM_INMEM_UPDATE_SHIP,
            GM_INMEM_UPDATE_SHIP_FREIGHT,
            GM_INMEM_UPDATE_SHIP_UPGRADE,
            GM_INMEM_UPDATE_BUILD,
        }

        public enum eGUILDBUILDSTATUS
        {
            GUILDBUILDSTATUS_BUILDING = 0,
            GUILDBUILDSTATUS_BUILDED,
            GUILDBUILDSTATUS_NORELOCATION,
        }

        /// <summary>
        /// Three guild relations, 0..2. NONE, Friendly, SELF, GUILD_MINE, GUILD_MY and GuildRepre
        /// all equal MYGUILD (0). STORAGE_EXIST is 12, outside that range.
        /// </summary>
        public enum eGUILDTYPE
        {
            MYGUILD = 0,
            EMPIREGUILD,
            ENEMYGUILD,
            NONE = MYGUILD,
            Empire = EMPIREGUILD,
            Friendly = MYGUILD,
            GUILD_EMPIRE = EMPIREGUILD,
            GUILD_HOSTILE = ENEMYGUILD,
            GUILD_MINE = MYGUILD,
            GUILD_MY = MYGUILD,
            GuildRepre = MYGUILD,
            Hostile = ENEMYGUILD,
            SELF = MYGUILD,
            STORAGE_EXIST = 12,
        }

        /// <summary>
        /// The authorities are numbered 1..30 implicitly, from G_NAME_CHANGE to G_MEMBER_RECOMMEND,
        /// with 0 for none. G_RANK_AUTHORITH_END is 31, one past the last.
        /// </summary>
        public enum eGUILD_RANK_AUTHORITH
        {
            G_AUTHORITY_NONE = 0,
            G_NAME_CHANGE,
            G_FLAG_CHANGE,
            G_RANK_CHANGE,
            G_FORT_MANAGE,
            G_FUND_DISTRIBUTION,
            G_TRADECITY_TAX,
            G_TRADECITY_DISCARD,
            G_MASTER_CHANGE,
            G_GUILD_DISSOLUTION,
            G_EXPLATION_CHANGE,
            G_JOIN_CONDITION_MANAGE,
            G_LANGUAGE_MANAGE,
            G_NOTIC_MANAGE,
            G_MEMBER_INVITE,
            G_MEMBER_EXILE,
            G_WAITING_MANAGE,
            G_GUILDBUILD_MANAGE,
            G_CANNON_SHOT,
            G_RESAERCH_MANAGE,
            G_USE_SKILL,
            G_LEVELUP_SKILL,
            G_EVENT_START,
            G_RANK_DOWN,
            G_RANK_UP,
            G_GUILD_SECESSTION,
            G_AUTHORITY_VIEW,
            G_MEMBER_VIEW,
            G_MEMBER_CONNECTION_VIEW,
            G_NATIONAL_FLAG,
            G_MEMBER_RECOMMEND,
            G_RANK_AUTHORITH_END,
            // The guild managing and settings screens' names of the table's authorities
            // (CheckAuthorization reads only types 1 to 30 from GuildRankAuthorityInfo); the
            // settings' rows by what each edits (its title and GS_GUILD_UPDATE_REQ's field).
            CAN_MNG_COMRADESHIPID = G_MEMBER_RECOMMEND,
            CHANGE_GUILD_MARK = G_FLAG_CHANGE,
            DISBAND = G_GUILD_DISSOLUTION,
            EDITOR_FIND_CONDITION = G_JOIN_CONDITION_MANAGE,
            EDITOR_FIND_LANGUAGE = G_LANGUAGE_MANAGE,
            EDITOR_NAME = G_NAME_CHANGE,
            EDITOR_POWER = G_NATIONAL_FLAG,
            EDITOR_STATE_MESSAGE = G_EXPLATION_CHANGE,
        }

        /// <summary>
        /// Values 0..4 are implicit, then 5..7.
        /// </summary>
        public enum eHELPNDT_GROUP_TYPE
        {
            HELPNDT_GROUP_NONE = 0,
            HELPNDT_GROUP_MAINPAGE,
            HELPNDT_GROUP_MYPAGE,
            HELPNDT_GROUP_GUILDBUILD,
            HELPNDT_GROUP_TRADEINFO,
            GUILD = 5,
            HELPNDT_GUILD_PLAYER = 6,
            eHELPNDT_GROUP_TYPE_GUILD_4 = 7,
        }

        /// <summary>
        /// The implicit run is 0..16, ITEM_NATIVE_RESOURCE to ITEM_TYPE_EQUIPMENT_UNIQUE, and the
        /// explicit codes start at 19. Aliases such as CONSUME and RESOURCE_POINT (both
        /// ITEM_TYPE_POINT, 9) take positions whose numbers stay unnamed, so 17, 18, 25, 40, 42, 47
        /// and 48 have no names.
        /// </summary>
        public enum eITEM_TYPE
        {
            ITEM_NATIVE_RESOURCE = 0,
            ITEM_TYPE_RESOURCE,
            ITEM_TYPE_ACCELATOR,
            ITEM_TYPE_BUFF,
            ITEM_TYPE_TICKET,
            ITEM_TYPE_MATERIAL,
            ITEM_TYPE_TREASUREITEM,
            ITEM_TYPE_TREASURE,
            ITEM_TYPE_EQUIPMENT,
            ITEM_TYPE_POINT,
            ITEM_TYPE_CRAFT_MATERIAL,
            ITEM_TYPE_SELFCONSUMABLE,
            ITEM_TYPE_COMBINATION,
            ITEM_TYPE_BLUEPRINT,
            ITEM_TYPE_KEYITEM,
            ITEM_TYPE_UNIT,
            ITEM_TYPE_EQUIPMENT_UNIQUE,
            ITEM_KIND_BUFF = ITEM_TYPE_BUFF,
            KEY = ITEM_TYPE_KEYITEM,
            TICKET = ITEM_TYPE_TICKET,
            ACCEL = ITEM_TYPE_ACCELATOR,
            ACCELERATE = ITEM_TYPE_ACCELATOR,
            ACTION_POWER = 19,
            BATTLE = 20,
            BOX = 21,
            CASH = 22,
            COMBATPOWER = 23,
            COMPOUND_MATERIAL = 24,
            CONSUME = ITEM_TYPE_POINT,
            CREATE_EQUIP = 26,
            DEBUFF = 27,
            EQUIP_CRAFT_MATERIAL = 28,
            EQUIP_DESIGN = 29,
            EVENT_CROP = 30,
            FORGE_EQUIP_ENCHANT = 31,
            ITEM = 32,
            ITEM_AUTO_OPEN = 33,
            ITEM_COMBINE = 34,
            ITEM_FRONTIER = 35,
            ITEM_KIND_ENHANCE_MATERIAL = 36,
            ITEM_KIND_EQUIPMENT_MATERIAL = 37,
            ITEM_KIND_VIP = 38,
            ITEM_ONLY_USE = 39,
            ITEM_TYPE_ACCELERATE = ITEM_TYPE_ACCELATOR,
            ITEM_TYPE_PACKAGE = 41,
            LORD = ITEM_TYPE_TICKET,
            LORD_SP_ITEM = 43,
            MAIL_OPEN_ALL = 44,
            NOBILITY = 45,
            PF = 46,
            RESOURCE_PACKAGE = ITEM_TYPE_RESOURCE,
            RESOURCE_POINT = ITEM_TYPE_POINT,
            SHOP = 49,
            SPECIAL_ITEM_CONSTRUCTION_QUEUE = 50,
            TANK_OIL = 51,
            TELEPORT = 52,
            eIT_FEED = 53,
            eIT_USE_EXP_UP = 54,
            SUPPORTREPAIR = 55,
            eITEM_TYPE_VIP_ACTIVE = ITEM,
        }

        /// <summary>Item types under the names that item checks compare with a plain number.</summary>
        public static class ITEM_TYPE
        {
            /// <summary>
            /// const int copies that work as case labels in a switch over an int with no cast: BUFF
            /// 3, MATERIAL 5, SUPPORTREPAIR 55.
            /// </summary>
            public const int BUFF = (int)eITEM_TYPE.ITEM_TYPE_BUFF;
            public const int MATERIAL = (int)eITEM_TYPE.ITEM_TYPE_MATERIAL;
            public const int SUPPORTREPAIR = (int)eITEM_TYPE.SUPPORTREPAIR;
        }

        /// <summary>
        /// Several use groups reuse the same small numbers. RESOURCE_VALUE, ACCELATOR_COMMON and
        /// COMBINATION_ITEM_GET are all 1, and RESOURCE_ITEM, CONSTRUCTION_ITEM and
        /// ACCELATOR_RECRUIT are all 4. The number alone doesn't say which group it belongs to, and
        /// Enum.GetName or ToString may return any name that shares it.
        /// </summary>
        public enum eITEM_USE_TYPE
        {
            RESOURCE_NONE = 0,
            RESOURCE_VALUE = 1,
            RESOURCE_PACKAGE = 2,
            CASH_SHOP_PACKAGE = 3,
            RESOURCE_ITEM = 4,
            NEED_KEY_PACKAGE_ITEM = 5,
            GUILD_JOIN_ITEM = 6,
            NEED_KEY_RESOURCE_PACKAGE_ITEM = 7,
            RESOURCE_PACKAGE_IN_ONE_ITEM = 8,
            NEED_KEY_RESOURCE_PACKAGE_ITEM_IN_ONE_ITEM = 9,
            RESOURCE_PACKAGE_ITEM = 10,
            CONSTRUCTION_ITEM = 4,
            ACCELATOR_COMMON = 1,
            ACCELATOR_HEAL = 2,
            ACCELATOR_RESARCH = 3,
            ACCELATOR_RECRUIT = 4,
            ACCELATOR_BUILDING = 5,
            ACCELATOR_SHIP = 6,
            ACCELATOR_SHIP_UPGRADE = 7,
            ACCELATOR_CREFT = 8,
            ACCELATOR_MARCH = 9,
            ACCELATOR_STARPORT = 10,
            ACCELATOR_MISSILEFACTORY = 11,
            ACCELATOR_ASSEMBLE = 12,
            ACCELATOR_SQUADRON_RECOVERY = 13,
            ACCELATOR_SHIP_REPAIR = 14,
            ACCELATOR_SQUADRON_REPAIR = 15,
            ACCELATOR_CARRIER_UPGRADE = 16,
            /// <summary>
            /// The forge uses 1000..1004 and item use starts at 2000. The SQUADRON_* and MISSILE
            /// names at the end alias these forge codes.
            /// </summary>
            FORGE_ARMORED = 1000,
            FORGE_TANK = 1001,
            FORGE_ARTILLERY = 1002,
            FORGE_CANNON = 1003,
            FORGE_GUNPOWDER = 1004,
            ITEM_GET_WORK = 2000,
            COMBINATION_ITEM_GET = 1,
            BUFF_SHIELD_TYPE = 2,
            BUFF_VIP_ACTIVE_TYPE = 5,
            ITEM_USE_TYPE_NONE = RESOURCE_NONE,
            NONE = RESOURCE_NONE,
            /// <summary>
            /// ACCELERATE starts the 2001..2040 run. 2019 has no name, because
            /// ITEM_USE_TYPE_COMMON_ACCELERATE aliases ACCELERATE instead.
            /// </summary>
            ACCELERATE = 2001,
            ACC_BUILDING = 2002,
            ACC_ENHANCE_UNIT_START = 2003,
            ACC_UNIT_CONSERVATION_DESTRUCTION = 2004,
            ACC_UNIT_PRODUCTION = 2005,
            ACC_UNIT_SUPPLY = 2006,
            ACTION_POWER = 2007,
            ARMADA_PKG = 2008,
            CARRIER_PRODUCTION = 2009,
            DONBATE = 2010,
            ENTER_PORT = 2011,
            ITEM_ONLY_USE = 2012,
            ITEM_USE_PACKAGE = 2013,
            ITEM_USE_TYPE_BUILD_AIRCRAFT = 2014,
            ITEM_USE_TYPE_BUILD_END_RIGHT_NOW = 2015,
            ITEM_USE_TYPE_BUILD_PERIOD_SHORT = 2016,
            ITEM_USE_TYPE_BUILD_SHIP = 2017,
            ITEM_USE_TYPE_BUILD_UP_PERIOD_SHORT = 2018,
            ITEM_USE_TYPE_COMMON_ACCELERATE = ACCELERATE,
            ITEM_USE_TYPE_DEVELOPMENT = 2020,
            ITEM_USE_TYPE_MAKE_ARMAMENT = 2021,
            ITEM_USE_TYPE_REDUCE_CURE_GENERAL = 2022,
            ITEM_USE_TYPE_REPAIR_AIRCRAFT = 2023,
            ITEM_USE_TYPE_REPAIR_GROUNDARMY = 2024,
            ITEM_USE_TYPE_REPAIR_SHIP = 2025,
            ITEM_USE_TYPE_TRAIN_GROUNDARMY = 2026,
            O_ARMADA_PKG = 2027,
            POINT = 2028,
            PROPOSE = 2029,
            REPAIR = 2030,
            REPAIR_Ground = 2031,
            STATIC_MATERIAL = 2032,
            TELEPORT_BOMB_REMOVE = 2033,
            TELEPORT_BOMB_SETTING = 2034,
            UNIQUE_ARMADA_PKG = 2035,
            UT_ZZANGGJ_MAKE = 2036,
            UT_ZZANGKH_MAKE = 2037,
            UT_ZZANGSG_MAKE = 2038,
            UT_ZZANGZM_MAKE = 2039,
            VIP_SKILL = 2040,
            SQUADRON_INFANTRY = FORGE_ARMORED,
            SQUADRON_CAVALRY = FORGE_TANK,
            SQUADRON_ARCHER = FORGE_ARTILLERY,
            SQUADRON_WARSHIP = FORGE_CANNON,
            MISSILE = FORGE_GUNPOWDER,
            EIUT_EFFECT_VIP_ACTIVE_TIME = VIP_SKILL,
        }

        /// <summary>
        /// Values 1..4 are implicit, then 5..7.
        /// </summary>
        public enum eKEYITEM_TYPE
        {
            KEYITEM_1 = 1,
            KEYITEM_2,
            KEYITEM_3,
            KEYITEM_4,
            EQUIP_RATIO = 5,
            LOW_LANDING_FEE = 6,
            UPGRADE = 7,
        }

        /// <summary>
        /// Languages take 0..20 implicitly, with WORLD first and END at 21 counting them. L_NONE is
        /// -1, zhh aliases ZH_HK (10), and the locale-style names take 22..41.
        /// </summary>
        public enum eLanguage_TYPE
        {
            WORLD = 0,
            KOREAN,
            ENGLISH,
            ZH_CN,
            JAPANESE,
            GERMAN,
            SPANISH,
            FRENCH,
            DUTCH,
            ITALIAN,
            ZH_HK,
            PORTUGUESE,
            DANISH,
            FINNISH,
            NORWEGIAN,
            SWEDISH,
            RUSSIAN,
            POLISH,
            TURKISH,
            UKRAINIAN,
            CROATIAN,
            END,
            L_NONE = -1,
            zhh = ZH_HK,
            am = 22,
            da_DK = 23,
            de_De = 24,
            en = 25,
            en_Us = 26,
            es_Es = 27,
            fi_FI = 28,
            fr_Fr = 29,
            hr_HR = 30,
            it_IT = 31,
            ja = 32,
            ko = 33,
            no_NO = 34,
            pl_Pl = 35,
            pt_BR = 36,
            ru_RU = 37,
            sv_SE = 38,
            tr_TR = 39,
            uk_UA = 40,
            zh = 41,
        }

        /// <summary>
        /// Five categories, 0..4, with END and MAXCOUNT both 5. SHOP and SYSTEM alias NOTICE (3)
        /// and GUILD_BOARD (4). The other names take 6..24 and MAX is 27, so MAX is not the count
        /// that MAXCOUNT is.
        /// </summary>
        public enum eMAIL_CATEGORY
        {
            NEW = 0,
            BATTLE,
            MESSAGE,
            NOTICE,
            GUILD_BOARD,
            END,
            ALL = 6,
            ALLIANCE = 7,
            APPENDING = 8,
            BATTLE_SUPPLY = 9,
            COMMON = 10,
            CONTACT_PERSON = 11,
            EXCHANGE = 12,
            GUILD = 13,
            MAIL = 14,
            MAIL_ALL = 15,
            MAIL_GS_MESSAGE = 16,
            MAIL_NEWBIE = 17,
            MAIL_SYSTEM = 18,
            MEGA_CORP = 19,
            MSG = 20,
            MSGBOX = 21,
            RECONNO = 22,
            REPORT = 23,
            SHARE = 24,
            SHOP = NOTICE,
            SYSTEM = GUILD_BOARD,
            MAX = 27,
            MAXCOUNT = END,
        }

        /// <summary>
        /// ITEM 0, SHIP 1, SQUADRON 2, SOLDER 3, then 4..6. eDAILY_ITEM_TYPE orders the same words
        /// differently.
        /// </summary>
        public enum eMAIL_REWARD_ITEM_TYPE
        {
            ITEM = 0,
            SHIP,
            SQUADRON,
            SOLDER,
            CARD = 4,
            CHARACTERS = 5,
            COUNTRY = 6,
        }

        /// <summary>
        /// Explicit codes 0..45, with 28 unnamed, and a MAIL_TYPE_MAX of 99; the names from 100 up
        /// lie above that max. Battle, EMT_BATTLE_REPORT and BATTLE_RESOURCE are all 1, and
        /// EMT_BOARD equals MAIL_TYPE_PERSONAL (14).
        /// </summary>
        public enum eMAIL_TYPE
        {
            BATTLE_CITY = 0,
            BATTLE_RESOURCE = 1,
            RECON_CITY = 2,
            RECON_RESOURCE = 3,
            GUILD_INVITE = 4,
            GUILD_JOIN = 5,
            GUILD_KICKED = 6,
            EVENT_REWARD = 7,
            GUILD_NOTICE_BOARD = 8,
            MAIL_TYPE_AI_MESSAGE = 9,
            MAIL_TYPE_RECON_FAILED_BY_SHIELD = 10,
            MAIL_TYPE_RECON_FAILED_BY_LEAVING = 11,
            MAIL_TYPE_APPENDING = 12,
            MAIL_TYPE_APPENDING_NOT_TEXTKEY = 13,
            MAIL_TYPE_PERSONAL = 14,
            MAIL_TYPE_GUILD_RANKCHANGED = 15,
            MAIL_TYPE_EQUIPMENT = 16,
            MAIL_TYPE_MAILBOX_STORE = 17,
            MAIL_TYPE_QUEST_REWARD = 18,
            MAIL_TYPE_TELEPORT_MYCITY = 19,
            MAIL_TYPE_BATTLE_POWER_GAP = 20,
            MAIL_TYPE_APPENDING_MONTH_REWARD = 21,
            MAIL_TYPE_MAILSHOP = 22,
            MAIL_TYPE_GUILDATTENDANCE = 23,
            MAIL_TYPE_APPENDING_ACCUMPAYMENT_REWARD = 24,
            MAIL_TYPE_APPENDING_SEASON_REWARD = 25,
            MAIL_TYPE_APPENDING_CONTENTS_REWARD = 26,
            MAIL_TYPE_APPENDING_PREMIUM_REWARD = 27,
            MAIL_TYPE_MEMBER_COMRADESHIP_RANK = 29,
            MAIL_TYPE_MEMBER_COMRADESHIP_THANKS = 30,
            MAIL_TYPE_MEMBER_COMRADESHIP_RANK_EXPIRE = 31,
            MAIL_TYPE_BATTLE_AIRSTRIKE = 32,
            MAIL_TYPE_BATTLE_AIRSTRIKE_POWER_GAP = 33,
            MAIL_TYPE_APPENDING_RESTORATION_RESOURCE = 34,
            MAIL_TYPE_APPENDING_AI_REWARD = 35,
            MAIL_TYPE_HELL_EVENT_REWARD = 36,
            MAIL_TYPE_APPENDING_CHANGE_EVENT_ITEM = 37,
            MAIL_TYPE_APPENDING_GUILD_DEPOT_PAYBACK = 38,
            MAIL_TYPE_RECON_FORTESS = 39,
            MAIL_TYPE_RECON_CARRIER = 40,
            MAIL_TYPE_RECON_BLOCK_BY_ITEM = 41,
            MAIL_TYPE_RECON_FAILED_BY_ITEM = 42,
            MAIL_TYPE_APPENDING_ATTENDANCE_SHORT_TERM = 43,
            MAIL_TYPE_APPENDING_GUILD_JOIN_EVENT = 44,
            MAIL_TYPE_DAILY_RANKING_REWARD = 45,
            MAIL_TYPE_MAX = 99,
            QUEST_REWARD = MAIL_TYPE_QUEST_REWARD,
            SHOP = MAIL_TYPE_MAILSHOP,
            ADVENTURE_MISSION = 100,
            ARTIFACT_GAMBLE = 101,
            AUCTION_EXPIRED = 102,
            AUCTION_RESULT = 103,
            AUTO_RECON_CITY = 104,
            BATTLE = 105,
            BATTLE_ADVENTURE = 106,
            BATTLE_CAPITAL = 107,
            BATTLE_HONOR_LOSER = 108,
            BATTLE_HONOR_WINNER = 109,
            BATTLE_ISLAND_BATTLE_RESULT = 110,
            BATTLE_ISLAND_RESOURCE = 111,
            BATTLE_REPORT_ATTACK = 112,
            Battle = BATTLE_RESOURCE,
            CARRIER_BATTLE = 114,
            DAILY_EVENT_RANKING_REWARD = 115,
            DAILY_EVENT_REWARD = 116,
            DEFENCE_FAIL_RECON = 117,
            DETECT_WARNING = 118,
            DefInvest = 119,
            DefendBattle = 120,
            EMT_ADMIN_DIRECT = 121,
            EMT_ADMIN_EVENT = 122,
            EMT_ADMIN_NOTICE = 123,
            EMT_BATTLE_REPORT = BATTLE_RESOURCE,
            EMT_BATTLE_REPORT_ATTACK_FAIL = 125,
            EMT_BATTLE_REPORT_BLOCK_FAIL = 126,
            EMT_BATTLE_REPORT_DEFENSE_FAIL = 127,
            EMT_BEGINNER_HUNT_CONNETION_REQUEST = 128,
            EMT_BOARD = MAIL_TYPE_PERSONAL,
            EMT_BUY_GOLD_CALLBACK_MONEY_BUYER = 130,
            EMT_BUY_GOLD_CALLBACK_MONEY_OWNER = 131,
            EMT_BUY_GOLD_CALLBACK_MRUGIAK_BUYER = 132,
            EMT_BUY_GOLD_CALLBACK_MRUGIAK_OWNER = 133,
            EMT_CAMPAIGN = 134,
            EMT_COMRADESHIP_RANKING_END_ALERT = 135,
            EMT_COMRADESHIP_RANKING_RESULT = 136,
            EMT_COMRADESHIP_THANK_MEDAL = 137,
            EMT_FIELD_RECON_SERVICE_MARI_USE = 138,
            EMT_FIELD_SCOUT_ATTACKER = 139,
            EMT_FIELD_SCOUT_MY = 140,
            EMT_FIELD_SCOUT_MY_BLOCK_SUCCESS = 141,
            EMT_GUILD_BUILDING_SCOUT = 142,
            EMT_GUILD_INVITE_ACCEPT = 143,
            EMT_GUILD_INVITE_DENIED = 144,
            EMT_GUILD_MASTER_DELEGATION = 145,
            EMT_GUILD_MASTER_DELEGATION_HOPE = 146,
            EMT_HUNT_AREA_CHAT_ARCHIVE_BRING = 147,
            EMT_HUNT_AREA_CHAT_ARCHIVE_BRING_FAIL = 148,
            EMT_HUNT_AREA_CHAT_ARCHIVE_BRING_SUCCESS = 149,
            EMT_INVINCIBLE_BUNDLE_EXPIRED_MAIL = 150,
            EMT_INVINCIBLE_BUNDLE_RESET_MAIL = 151,
            EMT_MATERIAL_RECON_FAIL = 152,
            EMT_MATERIAL_RECON_GROUND = 153,
            EMT_MATERIAL_RECON_SUCCESS = 154,
            EMT_MEDAL_PROMOTION_CONDITION = 155,
            EMT_MEDAL_PROMOTION_FAIL = 156,
            EMT_MEDAL_PROMOTION_MARI = 157,
            EMT_MEDAL_PROMOTION_SUCCESS = 158,
            EMT_NORMAL_SHOP = 159,
            EMT_WAR_RESULT_ATTACKER = 160,
            EMT_WAR_RESULT_DEFENCEER = 161,
            EVENT_PAYBACK_REWARD = 162,
            EVENT_PURCHASE_PAYBACK = 163,
            EVENT_RANKING_REWARD = 164,
            FEIRD_RESOURCE_GATHER_COMBAT_RESULT_OVERLORD_LOSE = 165,
            FIELD_CARRIER_RECON_SUCCESS_SUCESSER = 166,
            FIELD_GUILD_ASSEMBLY_RECON_SUCCESS_SUCCESSER = 167,
            FIELD_RECON_OTHER = 168,
            FIELD_RECON_SUCCESS_FIELD_RESOURCE = 169,
            FIELD_RECON_SUCCESS_SUCESSER = 170,
            FIELD_RESOURCE_BATTLE_RESULT_LOSE_ATTACKER = 171,
            FRIEND_DELIVERY = 172,
            GUILD = 173,
            GUILD_CHANGE_RANK = 174,
            GUILD_KICK = 175,
            GUILD_MEMBER_COMRADESHIP_THANKS = 176,
            GUILD_RANKCHANGE = 177,
            GUILD_RANKING_WEEK = 178,
            GUILD_REQ_JOIN = 179,
            GUILD_REWARD = 180,
            GUILD_REWARD_WEEK = 181,
            HELL_EVENT_RANKING_REWARD = 182,
            INVASION_ATTACKER = 183,
            INVASION_DEFENDER = 184,
            ITEM = 185,
            ITEM_CONVERT = 186,
            Invest = 187,
            MAIL_BEGINNER_RESTORE = 188,
            MAIL_COMRADESHIP_EXPIRE = 189,
            MAIL_FORCED_SEARCH_RESULT = 190,
            MAIL_GUILD_BUILDING_RECON = 191,
            MSG = 192,
            MT_RECON = 193,
            NORMAL = 194,
            NORMAL_SPYINFO_GET = 195,
            OPEN = 196,
            PHOTO = 197,
            PLAY_TOGETHER = 198,
            RECON_FAIL = 199,
            RECON_KILL = 200,
            RECON_OTHER_GUILD_HEADQUARTERS = 201,
            RECON_TARGET_NOUSER = 202,
            RESOURCE_SCOUTED_SUCCESS = 203,
            RESURRECTION_RECON = 204,
            RESURRECTION_RECON_TEST = 205,
            SCOUTED_RESOURCE = 206,
            SCOUTED_SUCCESS = 207,
            SCOUT_BLOCK = 208,
            SCOUT_CARRIER = 209,
            SCOUT_GUILD_BUILDING_WARNING = 210,
            SCOUT_NPC_RECON = 211,
            SCOUT_NPC_RECON_USER = 212,
            SCOUT_REINFORCEMENT = 213,
            SCOUT_RESOURCE = 214,
            SCOUT_WARNING = 215,
            SCOUT_WARNING_CARRIER = 216,
            SHOP_MEMBERSHIP_FINISH = 217,
            SHOP_MEMBERSHIP_FREE = 218,
            SPY = 219,
            STRONGHOLD_ATTACK = 220,
            SYSTEM = 221,
            SYSTEM_CHECKIN = 222,
            SYSTEM_COMEBACK = 223,
            SYSTEM_ECONOMY = 224,
            SYSTEM_EVENT = 225,
            SYSTEM_ITEM = 226,
            SYSTEM_NOTICE = 227,
            SYSTEM_OTHER = 228,
            SYSTEM_REPORT = 229,
            SYSTEM_REWARD = 230,
            SYSTEM_TUTOCOMPLETE = 231,
            SYSTEM_TUTOPROGRESS = 232,
            StrikeDefense = 233,
            TOWERSTAGECLEAR = 234,
            TRADECITY_ATTACK = 235,
            TUTORIAL = 236,
            UNOPEN = 237,
            UPPERENCHANT_EVENT_RANKING_REWARD = 238,
            USE_DURALBILITY_LOW_FINISH = 239,
            VIDEO = 240,
            WORLDRAID_DAMAGE_REWARD_1 = 241,
            WOTB = 242,
            BATTLE_REPORT_DEFEND = 243,
            FRIEND = 244,
        }

        /// <summary>
        /// Tutorial progress bits. From INTRO through EMPIRE_ATTACK, leaving out the two replay
        /// bits, each flag is 1 shifted left by the same-named eTUTORIAL_TYPE number; TRADECITY 9
        /// gives 1 &lt;&lt; 9 = 512. The eight steps behind MARIGOLD_TUTORIAL_TOTAL_VALUE,
        /// INTRO..RELORDNAME plus TRADECITY, OR together to 1+2+4+8+16+32+64+512 = 639.
        /// </summary>
        public enum eMARIGOLD_TUTORIAL_STATUS
        {
            MARIGOLD_TUTORIAL_INTRO = 1,
            MARIGOLD_TUTORIAL_SHIPWRECK = 2,
            MARIGOLD_TUTORIAL_TREASURE = 4,
            MARIGOLD_TUTORIAL_WORKSHOP = 8,
            MARIGOLD_TUTORIAL_REPLAY_EMPIRE = 16,
            MARIGOLD_TUTORIAL_REPLAY_RESOURCE = 32,
            MARIGOLD_TUTORIAL_RELORDNAME = 64,
            MARIGOLD_TUTORIAL_FORESTOPEN = 128,
            MARIGOLD_TUTORIAL_TRADEITEMGUID = 256,
            MARIGOLD_TUTORIAL_TRADECITY = 512,
            MARIGOLD_TUTORIAL_ITEMGUIDE = 1024,
            MARIGOLD_TUTORIAL_EMPIRE_ATTACK = 2048,
            /// <summary>
            /// 4096 (bit 12) is skipped between EMPIRE_ATTACK 2048 and PAINT_SHIP 8192.
            /// </summary>
            MARIGOLD_TUTORIAL_PAINT_SHIP = 8192,
            MARIGOLD_TUTORIAL_UNLOCK_UNIT_TIER_2 = 16384,
            MARIGOLD_TUTORIAL_UNLOCK_UNIT_TIER_3 = 32768,
            MARIGOLD_TUTORIAL_UNLOCK_SHIP_TIER_2 = 65536,
            MARIGOLD_TUTORIAL_UNLOCK_SHIP_TIER_3 = 131072,
            /// <summary>
            /// LEVELUP is bit 20 (1048576). END is LEVELUP + 1, and the members after it keep
            /// counting up by one, so values from 1048577 up are not single bits.
            /// </summary>
            MARIGOLD_TUTORIAL_LEVELUP = 1048576,
            MARIGOLD_TUTORIAL_END = 1048577,
            FORESTOPEN = MARIGOLD_TUTORIAL_FORESTOPEN,
            NONE = 0,
            BATTLEFIRST = 1048578,
            FIRSTDEFENSE_RAMPART = 1048579,
            FIRSTDEFENSE_RAMPART1 = 1048580,
            FIRSTDEFENSE_RAMPART2 = 1048581,
            FIRSTDEFENSE_RAMPART3 = 1048582,
            FORESTOPEN_COMPLETE = 1048583,
            MARICRYSTAL_CHECK = 1048584,
            MARICRYSTAL_WAIT = 1048585,
            MARICRYSTAL_WAIT_COMPLETE = 1048586,
            REPAIR_FORESTLOCK = 1048587,
            REPAIR_GAUGE_PRODUCTION = 1048588,
            REPAIR_RAMPART_COMPLETE = 1048589,
            REPAIR_RAMPART_RECV = 1048590,
            TUTORIAL_TIME1 = 1048591,
            TUTORIAL_TIME2 = 1048592,
        }

        /// <summary>
        /// Values 0..2 are implicit, then 3..6.
        /// </summary>
        public enum eMISSILE_TARGET_TYPE
        {
            MISSILE_NONE = 0,
            MISSILE_LAND_TO_LAND,
            MISSILE_LAND_TO_AIR,
            AIR = MISSILE_LAND_TO_AIR,
            NONE_TARGET = MISSILE_NONE,
            F_CORPS = 3,
            J_CORPS = 4,
            NORMAL = 5,
            SHIP = 6,
        }

        /// <summary>
        /// Values 0..4 are implicit, then KING 5, LAIR 6 and MISSION 7.
        /// </summary>
        public enum eMONSTER_FIND_TYPE
        {
            MONSTER_FIND_NONE = 0,
            MONSTER_FIND_GENERAL,
            MONSTER_FIND_EMPEROR,
            MONSTER_FIND_QUEST_EMPEROR,
            MONSTER_FIND_RESOURCE,
            KING = 5,
            LAIR = 6,
            MISSION = 7,
        }

        private enum eMasterCraft_Type
        {
            MASTER_NONE = 0,
            MASTER_CRAFT_HEAD,
            MASTER_CRAFT_BODY,
            MASTER_CRAFT_HAND,
            MASTER_CRAFT_FOOT,
            MASTER_CRAFT_WEAPON,
            MASTER_CRAFT_ACCESSORY,
        }

        private enum eMasterType
        {
            MASTER_NONE = 0,
            MASTER_CRAFT,
        }

        /// <summary>
        /// NEED_NONE 0 to NEED_CARRIER_KEYITEM_TYPE 8 are implicit, BLUEPRINT aliases 6, and
        /// explicit values 9..17 follow.
        /// </summary>
        public enum eNEED_RESOURCE_TYPE
        {
            NEED_NONE = 0,
            NEED_RESOURCE_TYPE,
            NEED_CANNON_TYPE,
            NEED_FORGE_TYPE,
            NEED_ROYAL_SKILL_TYPE,
            NEED_BUILD_TYPE,
            NEED_BLUEPRINT_TYPE,
            NEED_KEYITEM_TYPE,
            NEED_CARRIER_KEYITEM_TYPE,
            BLUEPRINT = NEED_BLUEPRINT_TYPE,
            BUILDING = 9,
            BUILDING_LEVEL = 10,
            BUILD_SPEC_MEET = 11,
            ITEM = 12,
            NEED_RESOURCE_TYPE_BUILDING = 13,
            NEED_RESOURCE_TYPE_RESEARCH = 14,
            RESERCH = 15,
            SKILL = 16,
            TIER = 17,
        }

        /// <summary>
        /// Values 0..2 are implicit, then 3..6.
        /// </summary>
        public enum ePKQUESTION_TYPE
        {
            PKQUESTION_None = 0,
            PKQUESTION_Island,
            PKQUESTION_Resource,
            MY_ISLAND = 3,
            RESOURCE_ISLAND = 4,
            TYPE_SALE = 5,
            ePKQUESTION_TYPE_TUTORIAL = 6,
        }

        public enum ePLAYER_CONTROL_TYPE
        {
            ePLAYER_CONTROL_TYPE_NONE = 0,
            ePLAYER_CONTROL_TYPE_NPC,
            ePLAYER_CONTROL_TYPE_USER,
        }

        /// <summary>
        /// NONE 0, AND 1, IOS 2, and MAX 3, one past the last platform.
        /// </summary>
        public enum ePLAYER_PLATFORM_TYPE
        {
            E_PLAYER_PLATFORM_NONE = 0,
            E_PLAYER_PLATFORM_AND,
            E_PLAYER_PLATFORM_IOS,
            E_PLAYER_PLATFORM_MAX,
        }

        /// <summary>
        /// The log types run from 0 to 30 without gaps: 0..15 implicit, 16..30 explicit.
        /// </summary>
        public enum ePROTECTION_LOG_TYPE
        {
            ePROTECTION_LOG_NONE = 0,
            ePROTECTION_LOG_ACTIVATION,
            ePROTECTION_LOG_ACTIVATION_OPERATION_TOOL,
            ePROTECTION_LOG_ACTIVATION_SEVER_CHECK,
            ePROTECTION_LOG_DISABLED_TIMEOUT,
            ePROTECTION_LOG_DISABLED_SCOUTING_USER_ISLE,
            ePROTECTION_LOG_DISABLED_SCOUTING_USER_RESOURCE,
            ePROTECTION_LOG_DISABLED_SCOUTING_EMPIRE_ISLE,
            ePROTECTION_LOG_DISABLED_ATTACK_USER_ISLE,
            ePROTECTION_LOG_DISABLED_ATTACK_USER_RESOURCE,
            ePROTECTION_LOG_DISABLED_ATTACK_EMPIRE_ISLE,
            ePROTECTION_LOG_DISABLED_RALLY,
            ePROTECTION_LOG_DISABLED_RALLY_SUPPORT,
            ePROTECTION_LOG_ACTIVATION_NEW_USER,
            ePROTECTION_LOG_DISABLED_NEW_USER_UPGRADE,
            ePROTECTION_LOG_ACTIVATION_GUILD_SKILL,
            ITEM_VITALIZATION = 16,
            POSITION_MONITORIA = 17,
            POSITION_MONITORIA_DEFENCE = 18,
            POSITION_MONITORIA_DEFENCE_EMPIRE = 19,
            POSITION_MONITORIA_DEFENCE_NAME = 20,
            POSITION_MONITORIA_EMPIRE = 21,
            POSITION_MONITORIA_NAME = 22,
            PROTECTION_GUILD_SKILL = 23,
            RALLY_MONITORIA = 24,
            RALLY_MONITORIA_DEFENCE = 25,
            SYSTEM_IGNORE = 26,
            TIEM_VITALIZATION_SYSTEM = 27,
            TIEM_VITALIZATION_SYSTEM_NEW = 28,
            TIME_VITALIZATION = 29,
            WAR_END = 30,
        }

        public enum ePUSH_EVENT_TYPE
        {
            PUSH_EVENT_NONE = 0,
            PUSH_EVENT_LOGIN,
        }

        public enum eRALLY_STATUS_TYPE
        {
            eRALLY_WAIT = 0,
            eRALLY_ATTACK,
            eRALLY_SUPPORT,
        }

        /// <summary>
        /// ALL 0, SHIP 1, SQUADRON 2, eTypeMax 3. eREPAIR_UNIT_TYPE gives ship and squadron the
        /// same 1 and 2, but its 0 is eUNIT_NONE rather than "all".
        /// </summary>
        public enum eREPAIR_TYPE
        {
            eTypeAllRepair = 0,
            eTypeShipRepair,
            eTypeSquadronRepair,
            eTypeMax,
            ALL = eTypeAllRepair,
            SHIP = eTypeShipRepair,
            SQUADRON = eTypeSquadronRepair,
            GEN = 4,
            NORMAL = 5,
        }

        public enum eREPAIR_UNIT_TYPE
        {
            eUNIT_NONE = 0,
            eUNIT_SHIP,
            eUNIT_SQUADRON,
            SHIP = eUNIT_SHIP,
            SQUADRON = eUNIT_SQUADRON,
        }

        /// <summary>
        /// MISSILE 0, TORPEDO 1, CANNON 2, BUFF 3, NONE -1, and explicit values 4..8. Cannon has
        /// three alias names.
        /// </summary>
        public enum eREPLAY_SHIP_BULLET_TYPE
        {
            eBULLET_TYPE_MISSILE = 0,
            eBULLET_TYPE_TORPEDO,
            eBULLET_TYPE_CANNON,
            eBULLET_TYPE_BUFF,
            CANNON = eBULLET_TYPE_CANNON,
            Cannon = eBULLET_TYPE_CANNON,
            TORPEDO = eBULLET_TYPE_TORPEDO,
            TYPE_CANNON = eBULLET_TYPE_CANNON,
            TYPE_MISSILE = eBULLET_TYPE_MISSILE,
            TYPE_TORPEDO = eBULLET_TYPE_TORPEDO,
            eMISSILE = eBULLET_TYPE_MISSILE,
            eREPLAY_SHIP_BULLET_TYPE_NONE = -1,
            AIR_DEFFENSE = 4,
            MAIN_BULLET2 = 5,
            MINE = 6,
            TYPE_SKILL_BUFF = 7,
            eGUN = 8,
        }

        /// <summary>
        /// eBREAD 0, eWOOD 1, eIRON 2, eSILVER 3, eMAX 4, then FOOD 5 and OIL 6. These numbers
        /// differ from eRESOURCE_TYPE's, so convert by name rather than by number:
        /// eREQUIRE_TYPE.eSILVER (3) cast to eRESOURCE_TYPE gives eOIL.
        /// </summary>
        public enum eREQUIRE_TYPE
        {
            eBREAD = 0,
            eWOOD,
            eIRON,
            eSILVER,
            eMAX,
            eREQUIRE_TYPE_IRON = eIRON,
            eREQUIRE_TYPE_SILVER = eSILVER,
            eREQUIRE_TYPE_FOOD = 5,
            eREQUIRE_TYPE_OIL = 6,
        }

        public enum eRESOURCE_DEFENDER_TYPE
        {
            eRESOURCE_DEFENDER_TYPE_NONE = 0,
            eRESOURCE_DEFENDER_TYPE_NPC,
            eRESOURCE_DEFENDER_TYPE_USER,
        }

        /// <summary>
        /// Own isles 1..5 follow eRESOURCE_TYPE's food-to-gold numbers, and guild isles add 100
        /// (ISLE_GUILD_OIL 103 = 100 + ISLE_OIL 3). The field names continue at 106..115.
        /// </summary>
        public enum eRESOURCE_ISLE_TYPE
        {
            ISLE_FOOD = 1,
            ISLE_IRON = 2,
            ISLE_OIL = 3,
            ISLE_SILVER = 4,
            ISLE_GOLD = 5,
            ISLE_GUILD_FOOD = 101,
            ISLE_GUILD_IRON = 102,
            ISLE_GUILD_OIL = 103,
            ISLE_GUILD_SILVER = 104,
            ISLE_GUILD_GOLD = 105,
            FOOD_FIELD = 106,
            GOLD_FIELD = 107,
            IRON_FIELD = 108,
            MY_FOOD_FIELD = 109,
            MY_GOLD_FIELD = 110,
            MY_IRON_FIELD = 111,
            MY_OIL_FIELD = 112,
            MY_SILVER_FIELD = 113,
            OIL_FIELD = 114,
            SILVER_FIELD = 115,
        }

        /// <summary>
        /// The core types 0..11 (eZERO to eBAC) are counted by MAX 12, so an array sized MAX has a
        /// slot for each; eAIRCRAFT_STAMINA at 101 lies outside it. Most later names alias one of
        /// these. ACT..eRESOURCE_TYPE_KEY add 106..136, leaving 102..105, 113 and 130 unnamed.
        /// </summary>
        public enum eRESOURCE_TYPE
        {
            eZERO = 0,
            eFOOD = 1,
            eIRON = 2,
            eOIL = 3,
            eSILVERMINE = 4,
            eGOLDMINE = 5,
            eITEM = 6,
            eHONOR_POINT = 7,
            eSTAMINA = 8,
            eEXPERIENCE = 9,
            eVIP_POINT = 10,
            eBAC = 11,
            eAIRCRAFT_STAMINA = 101,
            ASSET_FOOD = eFOOD,
            ASSET_IRON = eIRON,
            ASSET_OIL = eOIL,
            ASSET_SILVER = eSILVERMINE,
            BAC = eBAC,
            CROP = eFOOD,
            EXP = eEXPERIENCE,
            EXPERIENCE = eEXPERIENCE,
            FARM = eFOOD,
            FARM_R = eFOOD,
            FOOD = eFOOD,
            FOODRESOURCE = eFOOD,
            Food = eFOOD,
            GOLD = eGOLDMINE,
            GOLDMINE = eGOLDMINE,
            GOLD_R = eGOLDMINE,
            GS_VIP_POINT = eVIP_POINT,
            HONOR = eHONOR_POINT,
            HONORPOINT = eHONOR_POINT,
            HONOR_POINT = eHONOR_POINT,
            IRON = eIRON,
            IRONMINE = eIRON,
            IRONRESOURCE = eIRON,
            Iron = eIRON,
            MAX = 12,
            NONE = eZERO,
            OIL = eOIL,
            OILRESOURCE = eOIL,
            Oil = eOIL,
            RESOURCE_FOOD = eFOOD,
            RESOURCE_IRON = eIRON,
            RESOURCE_OIL = eOIL,
            RESOURCE_SILVER = eSILVERMINE,
            RESOURCE_TYPE_FOOD = eFOOD,
            RESOURCE_TYPE_IRON = eIRON,
            RESOURCE_TYPE_OIL = eOIL,
            RESOURCE_TYPE_SILVER = eSILVERMINE,
            RES_FOOD = eFOOD,
            RES_GOLD = eGOLDMINE,
            RES_HONORPOINT = eHONOR_POINT,
            RES_IRON = eIRON,
            RES_OIL = eOIL,
            RES_SILVER = eSILVERMINE,
            RT_EXP = eEXPERIENCE,
            RT_FOOD = eFOOD,
            RT_GOLD = eGOLDMINE,
            RT_IRON = eIRON,
            RT_OIL = eOIL,
            RT_SILVER = eSILVERMINE,
            ResourceType_Farm = eFOOD,
            ResourceType_Mine_Gold = eGOLDMINE,
            ResourceType_Mine_Iron = eIRON,
            ResourceType_Mine_Silver = eSILVERMINE,
            SILVER = eSILVERMINE,
            SILVERMINE = eSILVERMINE,
            SILVERRESOURCE = eSILVERMINE,
            SILVER_R = eSILVERMINE,
            STAMINA = eSTAMINA,
            Silver = eSILVERMINE,
            eRESOURCE_FOOD = eFOOD,
            eRESOURCE_GOLD = eGOLDMINE,
            eRESOURCE_IRON = eIRON,
            eRESOURCE_MAX = MAX,
            eRESOURCE_NONE = eZERO,
            eRESOURCE_OIL = eOIL,
            eRESOURCE_SILVER = eSILVERMINE,
            eRESOURCE_TYPE_BAC_POINT = eBAC,
            eRESOURCE_TYPE_FOOD = eFOOD,
            eRESOURCE_TYPE_GOLD = eGOLDMINE,
            eRESOURCE_TYPE_IRON = eIRON,
            eRESOURCE_TYPE_OIL = eOIL,
            eRESOURCE_TYPE_STAMINA = eSTAMINA,
            eR_GOLD = eGOLDMINE,
            eSILVER = eSILVERMINE,
            /// <summary>
            /// ADAMANTIUM, MITHRIL, STEEL and WOOD alias gold, silver, iron and oil.
            /// </summary>
            ADAMANTIUM = eGOLDMINE,
            MITHRIL = eSILVERMINE,
            STEEL = eIRON,
            WOOD = eOIL,
            ACT = 106,
            ALLOY = 107,
            ASSET_CASH = 108,
            ATKPOINT = 109,
            BATTLE_POINT = 110,
            BP = 111,
            CANNONBALL = 112,
            CRYSTAL = eSILVERMINE,
            ELEMENTARY_R = 114,
            ENERGY = 115,
            HEAT = 116,
            HORNSTONE_R = 117,
            LUMBERMILL = 118,
            MAT01 = 119,
            MAT02 = 120,
            MAT03 = 121,
            MAT04 = 122,
            MENTAL = 123,
            MONEY = 124,
            NATIVE_RESOURCE = 125,
            PEARL = 126,
            PINEWOOD = 127,
            POINT_GC = 128,
            POPULATION = 129,
            RCT_MILITARY_KNOWLEDGE = eVIP_POINT,
            ResourceType_Woodman = 131,
            SHALE = 132,
            TAX = 133,
            TITANIUM = 134,
            WATER = 135,
            eRESOURCE_TYPE_KEY = 136,
            RSS_FOOD = eFOOD,
        }

        public enum eRallyUserType
        {
            eRallyUserLeader = 0,
            eRallyUserNormal,
        }

        /// <summary>
        /// Scenes start at 1: TERRITORY 1, FIELD 2, STORY 3, INTRO 4. PLANET_FIELD and PVP both
        /// equal FIELD (2).
        /// </summary>
        public enum eSCENE_TYPE
        {
            SCENE_TERRITORY = 1,
            SCENE_FIELD,
            SCENE_STORY,
            SCENE_INTRO,
            FIELD = SCENE_FIELD,
            TERRITORY = SCENE_TERRITORY,
            NORMAL = 5,
            PLANET_FIELD = SCENE_FIELD,
            PVP = SCENE_FIELD,
        }

        public enum eSHIPGROUP_TRADE_GET_UITYPE
        {
            SHIPGROUP_TRADE_UI_NONE = 0,
            SHIPGROUP_TRADE_UI_TRADECITY_SELL,
            SHIPGROUP_TRADE_UI_SHIPSTOCK_RECOMMEND,
        }

        /// <summary>
        /// NONE 0, DESTROYER 1, FRIGATE 2, SUBMARINE 3, with many alias names.
        /// SHIP_CLASS_AMPHIBIOUS also equals FRIGATE, which leaves 8 unnamed. ePARTS_CATEGORY
        /// numbers the same three classes from 0, so a part category is the class minus one;
        /// SUBMARINE 3 maps to PC_SUBMARINE 2.
        /// </summary>
        public enum eSHIP_CLASS_TYPE
        {
            eSHIP_CLASS_TYPE_NONE = 0,
            eSHIP_CLASS_TYPE_DESTROYER,
            eSHIP_CLASS_TYPE_FRIGATE,
            eSHIP_CLASS_TYPE_SUBMARINE,
            CLASS_DESTROYER = eSHIP_CLASS_TYPE_DESTROYER,
            CLASS_FRIGATE = eSHIP_CLASS_TYPE_FRIGATE,
            CLASS_SUBMARINE = eSHIP_CLASS_TYPE_SUBMARINE,
            CLASS_TYPE_DESTROYER = eSHIP_CLASS_TYPE_DESTROYER,
            CLASS_TYPE_FRIGATE = eSHIP_CLASS_TYPE_FRIGATE,
            CLASS_TYPE_SUBMARINE = eSHIP_CLASS_TYPE_SUBMARINE,
            DESTROYER = eSHIP_CLASS_TYPE_DESTROYER,
            FRIGATE = eSHIP_CLASS_TYPE_FRIGATE,
            NONE = eSHIP_CLASS_TYPE_NONE,
            NONE_SHIP = eSHIP_CLASS_TYPE_NONE,
            SHIP_CLASS_DESTROYER = eSHIP_CLASS_TYPE_DESTROYER,
            SHIP_CLASS_SUBMARINE = eSHIP_CLASS_TYPE_SUBMARINE,
            SUBMARINE = eSHIP_CLASS_TYPE_SUBMARINE,
            eDestroyer = eSHIP_CLASS_TYPE_DESTROYER,
            eFrigate = eSHIP_CLASS_TYPE_FRIGATE,
            eSubmarine = eSHIP_CLASS_TYPE_SUBMARINE,
            BATTLE = 4,
            BATTLE_SHIP = 5,
            CRUISER = 6,
            DEFENCE = 7,
            SHIP_CLASS_AMPHIBIOUS = eSHIP_CLASS_TYPE_FRIGATE,
            SUPPORT = 9,
            TYPE_ASSAULT = 10,
            TYPE_BOTH = 11,
            TYPE_HEAVY = 12,
            TYPE_LIGHT = 13,
            TYPE_SPEEDBOAT = 14,
            UBOAT = 15,
            eBase = 16,
            eTypeBattle = 17,
            eTypeCarrier = 18,
            eTypeSubBattle = 19,
        }

        /// <summary>
        /// Kinds are grouped by hundreds, 1..4, 100..103, 200..202 and 300..303, with explicit
        /// names from 304 to 339 after them.
        /// </summary>
        public enum eSHIP_SKILL_KIND
        {
            eSHIP_SKILL_NONE = 0,
            eSHIP_SKILL_CRITICAL_ATTACK = 1,
            eSHIP_SKILL_LASER_GUIDED_ATTACK = 2,
            eSHIP_SKILL_MULTIPLE_LAUNCH = 3,
            eSHIP_SKILL_WIRED_TORPEDO = 4,
            eSHIP_SKILL_SHIP_GUN_RAPID_FIRE = 100,
            eSHIP_SKILL_SHIP_MISSILE_HORIZON = 101,
            eSHIP_SKILL_ANTI_SUBMARINE_ROCKET = 102,
            eSHIP_SKILL_SONAR = 103,
            eSHIP_SKILL_SHIP_MISSILE_VERTICAL = 200,
            eSHIP_SKILL_POINT_ATTACK = 201,
            eSHIP_SKILL_AEGIS_RADAR = 202,
            eSHIP_SKILL_MOBILE_WATER_MINE = 300,
            eSHIP_SKILL_SHIP_MISSILE_SUBMARINE = 301,
            eSHIP_SKILL_TORPEDO_HIGH_SPEED = 302,
            eSHIP_SKILL_SUBMARIN_STEALTH = 303,
            MULTIPLE_LAUNCH = eSHIP_SKILL_MULTIPLE_LAUNCH,
            NONE = eSHIP_SKILL_NONE,
            SKILL_AEGIS_RADAR = eSHIP_SKILL_AEGIS_RADAR,
            SKILL_ANTI_SUBMARINE_ROCKET = eSHIP_SKILL_ANTI_SUBMARINE_ROCKET,
            SKILL_MISSILE_HORIZON = eSHIP_SKILL_SHIP_MISSILE_HORIZON,
            SKILL_MISSILE_SUBMARINE = eSHIP_SKILL_SHIP_MISSILE_SUBMARINE,
            SKILL_MISSILE_VERTICAL = eSHIP_SKILL_SHIP_MISSILE_VERTICAL,
            SKILL_MULTIPLE_LAUNCH = eSHIP_SKILL_MULTIPLE_LAUNCH,
            SKILL_WIRED_TORPEDO = eSHIP_SKILL_WIRED_TORPEDO,
            WIRED_TORPEDO = eSHIP_SKILL_WIRED_TORPEDO,
            eSHIP_SKILL_KIND_NONE = eSHIP_SKILL_NONE,
            AIR_DEFENSE_SHELTER = 304,
            AIR_DEFENSE_SHELTER_EXT = 305,
            ATTACK_TORPEDOE = 306,
            Attack_Gun = 307,
            Attack_Small_Missile = 308,
            CARRIER_ONESHOT_HELLFIRE = 309,
            CLEANING = 310,
            FIRE_CANON = 311,
            GUIDED_MISSILE = 312,
            GUNNERY = 313,
            HIGH_SPEED_TORPEDO = 314,
            MAIN = 315,
            MISSILE = 316,
            PINAL = 317,
            RICO = 318,
            SKILL_ACTIVE_AEGISSHIP = 319,
            SKILL_ACTIVE_SONARSHIP = 320,
            SKILL_ACTIVE_SUBMARINE = 321,
            SKILL_ATTACK_GUN = 322,
            SKILL_DIRECT_LASER_ATTACK = 323,
            SKILL_GUIDED_ATTACK = 324,
            SKILL_HIGH_SPEED_SUBMARINE = 325,
            SKILL_SALVO = 326,
            SKILL_SONAR_DECOY = 327,
            SKILL_SPECIAL_ATTACK = 328,
            SKILL_SPECIAL_MISSILE_ATTACK = 329,
            SKILL_STEALTH_SUBMARINE = 330,
            SKILL_SUPERHIGHSPEED = 331,
            SKILL_WIRED = 332,
            STEALTH_ATTACK = 333,
            THUND_REST_TORPEDO = 334,
            TORPEDO = 335,
            TORPEDO_HIGH = 336,
            eSHIP_SKILL_KIND_ALPHA = 337,
            normal = 338,
            spell = 339,
        }

        /// <summary>
        /// Values 0..5, implicit.
        /// </summary>
        public enum eSHIP_SKILL_PASSIVE_BUFF_KIND
        {
            ePASSIVE_BUFF_NONE = 0,
            ePASSIVE_BUFF_GUNPOWER_TO_AIR,
            ePASSIVE_BUFF_GUNPOWER_TO_SHIP,
            ePASSIVE_BUFF_GUNPOWER_TO_ARMY,
            ePASSIVE_BUFF_VS_SUBMARINE_TURN,
            ePASSIVE_BUFF_VS_DESTROYER_ACCURACY,
        }

        /// <summary>
        /// Values 0..8 are implicit, SKILL_POINT_DECREASE aliases 6, and explicit values 9..15
        /// follow.
        /// </summary>
        public enum eSHIP_SKILL_SPECIAL_ABILITY
        {
            eSPECIAL_ABILITY_NONE = 0,
            eSPECIAL_ABILITY_AFTER_HITTING_PERFECT_HIT,
            eSPECIAL_ABILITY_CROWD_CONTROL_POWER_INCREASE,
            eSPECIAL_ABILITY_ACTIVE_BUFF_ACCURACY,
            eSPECIAL_ABILITY_FIRST_PERFECT_HIT,
            eSPECIAL_ABILITY_ACTIVE_BUFF_TURN,
            eSPECIAL_ABILITY_SKILL_POINT_DECREASE,
            eSPECIAL_ABILITY_VS_DESTROYER_DAMAGE_INCREASE,
            eSPECIAL_ABILITY_ACTIVE_BUFF_ATTACK_CROWD_CONTROL,
            SKILL_POINT_DECREASE = eSPECIAL_ABILITY_SKILL_POINT_DECREASE,
            DAMAGE_UP_VS_DESTROYER = 9,
            DURING_BATTLE_ACCURACY_UP = 10,
            DURING_BATTLE_CROWD_CONTROL_ATTACK = 11,
            DURING_BATTLE_FIRE_INTERVAL_INCREASE = 12,
            HIT_NEXT_TURN_CROWD_CONTROL_POWER_UP = 13,
            PERFECT_HIT_AFTER_HITTING = 14,
            PERFECT_HIT_FIRST_SHOT = 15,
        }

        public enum eSHIP_SKILL_TYPE
        {
            eSHIP_SKILL_TYPE_NONE = 0,
            eSHIP_SKILL_TYPE_CRITICAL_ATTACK,
            eSHIP_SKILL_TYPE_ACTIVE_SKILL,
            NONE = eSHIP_SKILL_TYPE_NONE,
        }

        /// <summary>
        /// The details take 0..14 implicitly and 15..27 explicitly. The eSHIP_STATUS_ names at the
        /// end land on these; for example, eSHIP_STATUS_SHOT_SPEED = SHIP_STATUS_TYPE_ACCURACY =
        /// eSHIP_DETAIL_ACCURACY = 8, so a switch may list only one of them.
        /// </summary>
        public enum eSHIP_STATUS_TYPE
        {
            eSHIP_DETAIL_CLASS = 0,
            eSHIP_DETAIL_GUNPOWER_AIRCRAFT,
            eSHIP_DETAIL_GUNPOWER_SHIP,
            eSHIP_DETAIL_GUNPOWER_TROOP,
            eSHIP_DETAIL_CRITICAL_ATTACK_RATE,
            eSHIP_DETAIL_ARMOUR,
            eSHIP_DETAIL_DURABILITY,
            eSHIP_DETAIL_TURN,
            eSHIP_DETAIL_ACCURACY,
            eSHIP_DETAIL_GUNPOWDER,
            eSHIP_DETAIL_SPEED,
            eSHIP_DETAIL_GAUGE_RATE,
            eSHIP_DETAIL_AUTO_RECOVERY_RATE,
            eSHIP_DETAIL_MAXLOAD,
            eSHIP_DETAIL_PICKINGSPEED,
            SHIP_STATUS_TYPE_ACCURACY = eSHIP_DETAIL_ACCURACY,
            SHIP_STATUS_TYPE_SPEED = eSHIP_DETAIL_SPEED,
            SHIP_STATUS_ATTACK_GUNPOWER_AIR = 15,
            SHIP_STATUS_ATTACK_GUNPOWER_LAND = 16,
            SHIP_STATUS_ATTACK_GUNPOWER_SEA = 17,
            SHIP_STATUS_AUTO_RECOVER = 18,
            SHIP_STATUS_AUTO_SKILL_GAUSE = 19,
            SHIP_STATUS_CRITICAL = 20,
            SHIP_STATUS_DEFENCE = 21,
            SHIP_STATUS_TYPE = 22,
            SHIP_STATUS_TYPE_BULLET = 23,
            SHIP_STATUS_TYPE_CARGO = 24,
            SHIP_STATUS_TYPE_ENDURE = 25,
            SHIP_STATUS_TYPE_GATHERSPEED = 26,
            SHIP_STATUS_TYPE_REINFORCE = 27,
            // The names the ship's specs list (UIExtensions.GetShipStatusDetail) passes, as the
            // names its values are read by (PublicUIMethod.GetShipStatusValueString), by their labels.
            eSHIP_STATUS_CLASS = SHIP_STATUS_TYPE,
            eSHIP_STATUS_GUNPOWDER_TO_AIRCRAFT = SHIP_STATUS_ATTACK_GUNPOWER_AIR,
            eSHIP_STATUS_GUNPOWDER_TO_TROOP = SHIP_STATUS_ATTACK_GUNPOWER_LAND,
            eSHIP_STATUS_GUNPOWDER_TO_SHIP = SHIP_STATUS_ATTACK_GUNPOWER_SEA,
            eSHIP_STATUS_CRITICAL_ATTACK_RATE = SHIP_STATUS_CRITICAL,
            eSHIP_STATUS_ARMOUR = SHIP_STATUS_DEFENCE,
            eSHIP_STATUS_DURABILITY = SHIP_STATUS_TYPE_ENDURE,
            eSHIP_STATUS_TURN = SHIP_STATUS_TYPE_REINFORCE,
            eSHIP_STATUS_SHOT_SPEED = SHIP_STATUS_TYPE_ACCURACY,
            eSHIP_STATUS_TOTAL_GUNPOWDER = SHIP_STATUS_TYPE_BULLET,
            eSHIP_STATUS_SPEED = SHIP_STATUS_TYPE_SPEED,
            eSHIP_STATUS_CHARGE_GAUGE = SHIP_STATUS_AUTO_SKILL_GAUSE,
            eSHIP_STATUS_REPAIR_PER_SECOND = SHIP_STATUS_AUTO_RECOVER,
            eSHIP_STATUS_MAX_LODAGE = SHIP_STATUS_TYPE_CARGO,
            eSHIP_STATUS_PICKING_SPEED = SHIP_STATUS_TYPE_GATHERSPEED,
        }

        public enum eSHOP_POSITION_TYPE
        {
            MAIN_SHOP = 0,
            WIDGET_SHOP,
        }

        public enum eSHOP_STATUS_TYPE
        {
            NORMAL = 0,
            FREE,
        }

        /// <summary>
        /// NONE is -1, the shops take 0..8 implicitly from BASIC to PERIOD, and ALL 9 and 10..15
        /// follow.
        /// </summary>
        public enum eSHOP_TYPE
        {
            MAIN_SHOP_NONE = -1,
            MAIN_SHOP_BASIC = 0,
            MAIN_SHOP_REWARD,
            MAIN_SHOP_LIMITED_TIME,
            MAIN_SHOP_STEP,
            MAIN_SHOP_GOLD,
            MAIN_SHOP_ARMADA,
            MAIN_SHOP_NEO,
            MAIN_SHOP_AIRCRAFT_BLUEPRINT,
            MAIN_SHOP_PERIOD,
            NONE = MAIN_SHOP_NONE,
            ALL = 9,
            BONUS = 10,
            PERIOD_PRODUCT_SHOP = 11,
            SHOP_TYPE_CASH = 12,
            SPECIAL_SHOP = 13,
            STARTER_KEY = 14,
            STARTER_SEAJEWELRY = 15,
        }

        /// <summary>
        /// NONE 0, TERRITORY 1, CARRIER 2, eDEFENSE_TYPE_MAX 3. LOAD is 5, past MAX.
        /// </summary>
        public enum eSQUADRON_DEFENSE_TYPE
        {
            eDEFENSE_TYPE_NONE = 0,
            eDEFENSE_TYPE_TERRITORY,
            eDEFENSE_TYPE_CARRIER,
            eDEFENSE_TYPE_MAX,
            CARRIER = eDEFENSE_TYPE_CARRIER,
            NONE = eDEFENSE_TYPE_NONE,
            TERRITORY = eDEFENSE_TYPE_TERRITORY,
            // The airport apron's menu opens the port's air defence.
            AIR = eDEFENSE_TYPE_TERRITORY,
            LOAD = 5,
        }

        public enum eSQUADRON_STATUS
        {
            SQUADRON_STATUS_NONE = 0,
            SQUADRON_STATUS_REPAIR,
        }

        /// <summary>
        /// Values 0..6, implicit.
        /// </summary>
        public enum eSTAT_TABLE_TYPE
        {
            eSTAT_TABLE_TYPE_COMMON = 0,
            eSTAT_TABLE_TYPE_ITEM,
            eSTAT_TABLE_TYPE_SKILL,
            eSTAT_TABLE_TYPE_EQUIPMEMNT,
            eSTAT_TABLE_TYPE_GUILD,
            eSTAT_TABLE_TYPE_SHIP,
            eSTAT_TABLE_TYPE_UNIT,
        }

        public enum eTARGET_TYPE
        {
            TARGET_BUILDING = 1,
            TARGET_SHIP_GROUP,
        }

        /// <summary>
        /// Discounts take 0..3 with TYPE_COUNT 4. NONE is -1, and DISCOUNT_1..3 are 5..7, outside
        /// the counted range.
        /// </summary>
        public enum eTDSHOP_DISCOUNT_TYPE
        {
            NORMAL = 0,
            SMALL_DISCOUNT,
            MIDLE_DISCOUNT,
            LARGE_DISCOUNT,
            TYPE_COUNT,
            NONE = -1,
            DISCOUNT_1 = 5,
            DISCOUNT_2 = 6,
            DISCOUNT_3 = 7,
        }

        /// <summary>
        /// Explicit ticket codes 1..6, 9..14, 16..18 and 20..22, then 23..34. 7, 8, 15 and 19 have
        /// no names.
        /// </summary>
        public enum eTICKET_TYPE
        {
            TICKET_LORD_PORTRAIT = 1,
            TICKET_LORD_NAME = 2,
            TICKET_SELL_REGIST = 3,
            TICKET_TERRITORY_RANDOM_MOVE = 4,
            TICKET_TERRITORY_SPECIFIC_MOVE = 5,
            TICKET_ASSAULT_BLOCK = 6,
            TICKET_LORD_SKILL_INIT = 9,
            TICKET_DICE = 10,
            TICKET_DART = 11,
            TICKET_ASSAULT_USE = 12,
            TICKET_ATTACK_AI = 13,
            TICKET_TRADECITY_QUOTES = 14,
            TICKET_AUTO_BATTLE = 16,
            TICKET_SMITH_GLOVE = 17,
            TICKET_RESOURCE_FIELD_LICENSE = 18,
            TICKET_LEGEND_EMPEROR_CHALLENGE_STAMP = 20,
            TICKET_SHIP_NAME = 21,
            TICKET_TERRITORY_GUILD_MOVE = 22,
            ASSAULT_BLOCK = TICKET_ASSAULT_BLOCK,
            AI = 23,
            ASSAULT = 24,
            FORWARD_DEPLOY = 25,
            GUILD_TELEPORT_TICKET = 26,
            LORD_NAME_CHANGE = 27,
            PORTRAIT_CHANGE_TICKET = 28,
            SHIP_CHANGE_NAME = 29,
            TELEPORT_TICKET = 30,
            TICKET_HERO_RANKING_REWARD = 31,
            TT_ISLE_MOVE = 32,
            eTICKET_REMOTEBUILD = 33,
            eTICKET_TEACHBLOCK = 34,
        }

        /// <summary>
        /// Continents 1..6, starting from INDIA.
        /// </summary>
        public enum eTRADECITY_CONTINENT_TYPE
        {
            TRADECITY_INDIA = 1,
            TRADECITY_EUROPE,
            TRADECITY_ASIA,
            TRADECITY_SOUTHAMERICA,
            TRADECITY_NORTHAMERICA,
            TRADECITY_AFRICA,
        }

        /// <summary>
        /// The implicit states are 0..6, many names alias NONE (0), and the explicit names take
        /// 7..37.
        /// </summary>
        public enum eTRADECITY_OCCUPATION
        {
            eTRADECITY_OCCUPATION_NONE = 0,
            eTRADECITY_OCCUPATION_PEACE,
            eTRADECITY_OCCUPATION_BATTLE_WAIT,
            eTRADECITY_OCCUPATION_BATTLE_START,
            eTRADECITY_OCCUPATION_BATTLE_ACTION,
            eTRADECITY_OCCUPATION_BATTLE_END,
            eTRADECITY_OCCUPATION_COMPLETE,
            BATTLEWAIT = eTRADECITY_OCCUPATION_BATTLE_WAIT,
            END = eTRADECITY_OCCUPATION_BATTLE_END,
            NONE = eTRADECITY_OCCUPATION_NONE,
            NON_OCCUPATION = eTRADECITY_OCCUPATION_NONE,
            OCCUPATION_NONE = eTRADECITY_OCCUPATION_NONE,
            OWNER_NONE = eTRADECITY_OCCUPATION_NONE,
            PEACE = eTRADECITY_OCCUPATION_PEACE,
            eTRADECITY_OCCUPATION_NONE_OCCUPATION = eTRADECITY_OCCUPATION_NONE,
            eTRADEITEM_OCCUPATION_NONE = eTRADECITY_OCCUPATION_NONE,
            BATTLEREADY = 7,
            BATTLE_PROGRESS = 8,
            BATTLE_READY = 9,
            CITYWAR_EXTRA_TIME = 10,
            FINISHBATTLEWAIT = 11,
            GUARD_TIME = 12,
            HOME_CAMP = 13,
            MY_GUILD = 14,
            OCCUPATION_NORMAL = 15,
            OCCUPATION_STEP0 = 16,
            OCCUPY = 17,
            OWN = 18,
            OWNER_CLAN = 19,
            PEACETIME = 20,
            PROGRESS = 21,
            TRADECITY_STATE_OCCUPATION_SUCCESS = 22,
            TRY_CAPTURE = 23,
            TRY_DEFENCE = 24,
            WAIT_PROGRESS = 25,
            WAR = 26,
            ZEROTIME = 27,
            eTRADECITY_OCCUPATION_ANNOUNCE = 28,
            eTRADECITY_OCCUPATION_COUNCIL = 29,
            eTRADECITY_OCCUPATION_GUILD = 30,
            eTRADECITY_OCCUPATION_GUILD_TRYING = 31,
            eTRADECITY_OCCUPATION_ING = 32,
            eTRADECITY_OCCUPATION_MODIFIED = 33,
            eTRADECITY_OCCUPATION_PRIVATE = 34,
            eTRADECITY_OCCUPATION_SUCCESS = 35,
            eTRADEITEM_OCCUPATION_GUILD = 36,
            eTRADECITY_OCCUPATION_GUILD_TRYING_END = 37,
        }

        /// <summary>
        /// Values 0..8, implicit.
        /// </summary>
        public enum eTRADECITY_STATE_NOTICE
        {
            OCCUPY_RELAY_SUCCESS_NONE = 0,
            OCCUPY_RELAY_SUCCESS_ATTACK,
            OCCUPY_RELAY_SUCCESS_OCCUPY,
            OCCUPY_RELAY_SUCCESS_DEFEND,
            OCCUPY_RELAY_SUCCESS_DEFEND_CONSECUTIVELY,
            OCCUPY_RELAY_WIN,
            OCCUPY_RELAY_END,
            OCCUPY_RELAY_SUCCESS_STRIKE_ATTACK,
            OCCUPY_RELAY_SUCCESS_STRIKE_DEFEND,
        }

        /// <summary>
        /// Values 0..8, implicit, with DEFAULT at 0.
        /// </summary>
        public enum eTRADE_ALARM_REASON
        {
            eTRADE_ALARM_REASON_DEFAULT = 0,
            eTRADE_ALARM_REASON_SILVER_SHORTTAGE,
            eTRADE_ALARM_REASON_DEFFERENT_QUOTES_SELL,
            eTRADE_ALARM_REASON_DEFFERENT_QUOTES_BUY,
            eTRADE_ALARM_REASON_ITEMCOUNT_SHORTTAGE,
            eTRADE_ALARM_REASON_ARRIVE_CITY,
            eTRADE_ALARM_REASON_TRADECITY_REMOVE_SILVER,
            eTRADE_ALARM_REASON_TRADE_AUTOMATIC_SALE,
            eTRADE_ALARM_REASON_NOT_TRADETRADE_SHIP_RETURN,
        }

        /// <summary>
        /// The base skills step by 100 from 100 to 700, then 701..714 count up by one.
        /// </summary>
        public enum eTREASURE_SKILL_TYPE
        {
            COMMAND_OF_MASTER = 100,
            BUMPER_YEAR = 200,
            SAIL_BACK = 300,
            FLEET_TACTICS = 400,
            SURVIVAL_STRATEGY = 500,
            WHISPER_OF_CURSE = 600,
            EMERGENCY_REPAIR = 700,
            CLEAN_MAGIC_DEBRIS = 701,
            CLEAN_MAGIC_SHOAL = 702,
            CONTRACT = 703,
            COUNT_HARVEST = 704,
            DUAL = 705,
            OLD_VERSION_BATTLE = 706,
            PLUS_TIME_HARVEST = 707,
            POINT_ATK = 708,
            POINT_CRI_DAMAGE = 709,
            POINT_SP = 710,
            RESERVED_500 = 711,
            RESERVED_600 = 712,
            STANDARD_TIME_CONTROLL = 713,
            SUPER_GOLD_ROTATION = 714,
        }

        /// <summary>
        /// FIELD_TERRITORY 0, TERRITORY 1, FIELD 2, with NONE -1 and ONE 3.
        /// </summary>
        public enum eTUTORIAL_EVENTLOCATION
        {
            LOCATION_FIELD_TERRITORY = 0,
            LOCATION_TERRITORY,
            LOCATION_FIELD,
            NONE = -1,
            ONE = 3,
        }

        /// <summary>
        /// All values are explicit. NOTIFY_AFTERQUEST_n and QUEST_OPEN_n equal n, so they share
        /// numbers with earlier steps: QUEST_OPEN_13 and BUILD_FARM are both 13, and
        /// NOTIFY_AFTERQUEST_63, QUEST_OPEN_63 and SHIPCREW_MANAGE are all 63. A switch may list
        /// only one name per number.
        /// </summary>
        public enum eTUTORIAL_TYPE
        {
            INTRO = 0,
            SHIPWRECK = 1,
            TREASURE = 2,
            WORKSHOP = 3,
            RELORDNAME = 6,
            FORESTOPEN = 7,
            TRADEITEMGUID = 8,
            TRADECITY = 9,
            ITEMGUIDE = 10,
            EMPIRE_ATTACK = 11,
            BUILD_FARM = 13,
            BUILD_FARM_COMPLETE = 14,
            BUILD_LUMBERMILL = 15,
            BUILD_LUMBERMILL_COMPLETE = 16,
            BUILD_SHIP = 17,
            BUILD_SHIP_COMPLETE = 18,
            RECRUIT_UNIT = 19,
            USE_ACCEL = 20,
            LAUNCHING_CEREMONY = 21,
            ORGANIZE_UNIT = 22,
            CHANGE_NAME = 23,
            CHANGE_NAME_COMPLETE = 24,
            KILL_MONSTER = 25,
            GLASS_REPORT = 26,
            REPAIR_SHIP = 27,
            UPGRADE_SHIP = 28,
            PAINT_SHIP = 29,
            USE_ITEM = 30,
            USE_ITEM_COMPLETE = 31,
            LORD_LEVELUP = 32,
            HOSPITAL = 33,
            POWCAMP = 34,
            ROYALSOCIETY = 35,
            UNIT_FIRST_RECRUIT_TIER_1 = 36,
            UNIT_FIRST_RECRUIT_TIER_2 = 37,
            UNIT_FIRST_RECRUIT_TIER_3 = 38,
            UNIT_FIRST_RECRUIT_TIER_4 = 39,
            UNIT_FIRST_RECRUIT_TIER_5 = 40,
            UNIT_FIRST_RECRUIT_TIER_6 = 41,
            UNIT_FIRST_RECRUIT_TIER_7 = 42,
            UNIT_FIRST_RECRUIT_TIER_8 = 43,
            UNIT_FIRST_RECRUIT_TIER_9 = 44,
            UNIT_FIRST_RECRUIT_TIER_10 = 45,
            REPLAY_RESOURCE = 46,
            REPLAY_AI = 47,
            TRADECITY_ITEM = 48,
            TRADECITY_SAIL = 49,
            SHIPWRECK_COMPLETE = 50,
            TRADECITY_BUY = 51,
            TRADECITY_BUYBACK = 52,
            TRADECITY_CELL = 53,
            TRADECITY_SELLBACK = 54,
            BUILD_SHIP_WAIT = 55,
            KILL_MONSTER_COMPLETE = 56,
            UNLOCK_UNIT_TIER2 = 57,
            UNLOCK_UNIT_TIER3 = 58,
            UNLOCK_SHIP_TIER2 = 59,
            UNLOCK_SHIP_TIER3 = 60,
            EQUIP_TREASURE_PACKAGE = 61,
            NEW_PACKAGE = 62,
            SHIPCREW_MANAGE = 63,
            EMPIRE_SHIP = 64,
            ATTACK_RESOURCE = 65,
            ATTACK_RESOURCE_COMPLETE = 66,
            ATTACK_AI = 67,
            UNIT_FIRST_RECRUIT_TIER_11 = 68,
            UNIT_FIRST_RECRUIT_TIER_12 = 69,
            UNIT_FIRST_RECRUIT_TIER_13 = 70,
            UNIT_FIRST_RECRUIT_TIER_14 = 71,
            UNIT_FIRST_RECRUIT_TIER_15 = 72,
            BUILD_AIRCRAFT = 73,
            BUILD_AIRCRAFT_COMPLETE = 74,
            RESTORATION_RESOURCE = 75,
            MANUALBATTLE_SHIP_SYNASTRY = 76,
            MANUALBATTLE_SHIP_GROUP = 77,
            INTRO_SCENE_1 = 78,
            INTRO_SCENE_2_PHASE_1_1 = 79,
            INTRO_SCENE_2_PHASE_1_2 = 80,
            INTRO_SCENE_2_PHASE_1_3 = 81,
            INTRO_SCENE_2_PHASE_2_1 = 82,
            INTRO_SCENE_2_PHASE_2_2 = 83,
            INTRO_END = 84,
            TUTORIAL_NOTICE = 85,
            QUEST_INDICATOR_CARRIER_DEPLOY = 86,
            CARRIER_NOTICE = 87,
            ATTACK_ORGANNIZATION_WARNING = 88,
            /// <summary>
            /// The large indexes 10000, 50000..50001 and 70000..70003 start separate series, and
            /// NOTIFY_NOTYET* continues at 70024..70026.
            /// </summary>
            FIRST_KILL_TUTORIAL_INTRO_INDEX = 10000,
            QUEST_GUIDE_START_INDEX = 50000,
            QUEST_GUIDE_START_NPC_TALK = 50001,
            RESOURCE_DOWNLOAD_MINIGAME_TUTORIAL_INDEX = 70000,
            RESOURCE_DOWNLOAD_MINIGAME_TUTORIAL_TALK = 70001,
            RESOURCE_DOWNLOAD_MINIGAME_TUTORIAL_BATTLE = 70002,
            RESOURCE_DOWNLOAD_MINIGAME_TUTORIAL_SKILL_GAUGE = 70003,
            NOTIFY_AFTERQUEST_14 = 14,
            NOTIFY_AFTERQUEST_16 = 16,
            NOTIFY_AFTERQUEST_18 = 18,
            NOTIFY_AFTERQUEST_24 = 24,
            NOTIFY_AFTERQUEST_33 = 33,
            NOTIFY_AFTERQUEST_34 = 34,
            NOTIFY_AFTERQUEST_52 = 52,
            NOTIFY_AFTERQUEST_54 = 54,
            NOTIFY_AFTERQUEST_55 = 55,
            NOTIFY_AFTERQUEST_63 = 63,
            NOTIFY_AFTERQUEST_65 = 65,
            NOTIFY_AFTERQUEST_66 = 66,
            NOTIFY_AFTERQUEST_76 = 76,
            NOTIFY_AFTERQUEST_77 = 77,
            NOTIFY_AFTERQUEST_78 = 78,
            NOTIFY_AFTERQUEST_79 = 79,
            NOTIFY_AFTERQUEST_81 = 81,
            NOTIFY_AFTERQUEST_82 = 82,
            NOTIFY_AFTERQUEST_83 = 83,
            NOTIFY_AFTERQUEST_84 = 84,
            NOTIFY_NOTYETLAST = 70024,
            NOTIFY_NOTYETMIDDLE = 70025,
            NOTIFY_NOTYETMIDDLEINGBATTLE = 70026,
            QUEST_OPEN_13 = 13,
            QUEST_OPEN_15 = 15,
            QUEST_OPEN_17 = 17,
            QUEST_OPEN_19 = 19,
            QUEST_OPEN_2 = 2,
            QUEST_OPEN_21 = 21,
            QUEST_OPEN_22 = 22,
            QUEST_OPEN_23 = 23,
            QUEST_OPEN_25 = 25,
            QUEST_OPEN_26 = 26,
            QUEST_OPEN_27 = 27,
            QUEST_OPEN_28 = 28,
            QUEST_OPEN_29 = 29,
            QUEST_OPEN_30 = 30,
            QUEST_OPEN_35 = 35,
            QUEST_OPEN_36 = 36,
            QUEST_OPEN_37 = 37,
            QUEST_OPEN_38 = 38,
            QUEST_OPEN_39 = 39,
            QUEST_OPEN_40 = 40,
            QUEST_OPEN_41 = 41,
            QUEST_OPEN_42 = 42,
            QUEST_OPEN_43 = 43,
            QUEST_OPEN_44 = 44,
            QUEST_OPEN_45 = 45,
            QUEST_OPEN_46 = 46,
            QUEST_OPEN_47 = 47,
            QUEST_OPEN_48 = 48,
            QUEST_OPEN_49 = 49,
            QUEST_OPEN_51 = 51,
            QUEST_OPEN_57 = 57,
            QUEST_OPEN_58 = 58,
            QUEST_OPEN_59 = 59,
            QUEST_OPEN_60 = 60,
            QUEST_OPEN_61 = 61,
            QUEST_OPEN_62 = 62,
            QUEST_OPEN_63 = 63,
            QUEST_OPEN_64 = 64,
            QUEST_OPEN_65 = 65,
            QUEST_OPEN_67 = 67,
            QUEST_OPEN_68 = 68,
            QUEST_OPEN_69 = 69,
            QUEST_OPEN_70 = 70,
            QUEST_OPEN_71 = 71,
            QUEST_OPEN_72 = 72,
            QUEST_OPEN_87 = 87,
        }

        public enum eUI_ATTACK_USE_ITEM_TYPE
        {
            Stemina = 0,
            PlunderPoint,
        }

        /// <summary>
        /// NONE 0, ARMORED 1, TANK 2, ARTILLERY 3, the same order eBUFF_STAT_KIND uses for its
        /// armored, tank, artillery triples. Explicit names continue at 4..24. Infantry (12) and
        /// INFANTRY (10) differ in both case and value.
        /// </summary>
        public enum eUNIT_CLASS_TYPE
        {
            eUNIT_CLASS_TYPE_NONE = 0,
            eUNIT_CLASS_TYPE_ARMORED,
            eUNIT_CLASS_TYPE_TANK,
            eUNIT_CLASS_TYPE_ARTILLERY,
            ARMORED = eUNIT_CLASS_TYPE_ARMORED,
            ARTILLERY = eUNIT_CLASS_TYPE_ARTILLERY,
            NONE = eUNIT_CLASS_TYPE_NONE,
            NONE_CLASS = eUNIT_CLASS_TYPE_NONE,
            TANK = eUNIT_CLASS_TYPE_TANK,
            UNIT_ARMORED = eUNIT_CLASS_TYPE_ARMORED,
            UNIT_ARTILLERY = eUNIT_CLASS_TYPE_ARTILLERY,
            UNIT_NONE = eUNIT_CLASS_TYPE_NONE,
            UNIT_TANK = eUNIT_CLASS_TYPE_TANK,
            eCLASS_NONE = eUNIT_CLASS_TYPE_NONE,
            AIRCRAFT_FRIENDLY = 4,
            ARMY = 5,
            Archer = 6,
            Cavalry = 7,
            DEFENCE = 8,
            GUN = 9,
            INFANTRY = 10,
            INFANTRY_FRIENDLY = 11,
            Infantry = 12,
            MARKSMAN = 13,
            MISSILE = 14,
            MOUNTED = 15,
            SHOOTER = 16,
            SPEAR = 17,
            SUPPORT = 18,
            TANK_FRIENDLY = 19,
            TURRET = 20,
            UVT_HELICOPTER = 21,
            UVT_SOLDIER = 22,
            UVT_TANK = 23,
            WHEELED_VEHICLE = 24,
        }

        /// <summary>
        /// The ship kind counters are 100 plus the kind: KIND05 is 105, KIND010 is 110 and KIND012
        /// is 112.
        /// </summary>
        public enum eUSER_LIMIT_COUNTTYPE
        {
            eUSER_LIMIT_COUNTTYPE_TRADE_UPLOAD = 0,
            eUSER_LIMIT_COUNTTYPE_TRADE_DOWNLOAD = 1,
            eUSER_LIMIT_COUNTTYPE_POWCAMP_NEW = 2,
            eUSER_LIMIT_COUNTTYPE_HOSPITAL_NEW = 3,
            eUSER_LIMIT_COUNTTYPE_AUTO_BATTLE = 4,
            eUSER_LIMIT_COUNTTYPE_ITEM_ENCHANT_COUNT = 5,
            eUSER_LIMIT_COUNTTYPE_CARRIER_HOSPITAL_NEW = 6,
            eUSER_LIMIT_COUNTTYPE_SHIP_KIND01 = 101,
            eUSER_LIMIT_COUNTTYPE_SHIP_KIND02 = 102,
            eUSER_LIMIT_COUNTTYPE_SHIP_KIND03 = 103,
            eUSER_LIMIT_COUNTTYPE_SHIP_KIND04 = 104,
            eUSER_LIMIT_COUNTTYPE_SHIP_KIND05 = 105,
            eUSER_LIMIT_COUNTTYPE_SHIP_KIND06 = 106,
            eUSER_LIMIT_COUNTTYPE_SHIP_KIND07 = 107,
            eUSER_LIMIT_COUNTTYPE_SHIP_KIND08 = 108,
            eUSER_LIMIT_COUNTTYPE_SHIP_KIND09 = 109,
            eUSER_LIMIT_COUNTTYPE_SHIP_KIND010 = 110,
            eUSER_LIMIT_COUNTTYPE_SHIP_KIND011 = 111,
            eUSER_LIMIT_COUNTTYPE_SHIP_KIND012 = 112,
            eUSER_LIMIT_COUNTTYPE_ASSAULT_COOLTIME = 1000,
            eUSER_LIMIT_COUNTTYPE_WORKSLOT = 2000,
            eUSER_LIMIT_COUNTTYPE_GUILD_LEAVED = 3000,
            eUSER_LIMIT_COUNTTYPE_FORWARD_DEPLOY_COOLTIME = 4000,
            eUSER_LIMIT_COUNTTYPE_MOVE_ISLE_COOLTIME = 4001,
        }

        /// <summary>
        /// Values 0..10 are implicit. ATTACK and the eWT_ACTION_ names alias 0 and 4, and explicit
        /// values 11..33 follow.
        /// </summary>
        public enum eWT_ACTION_TYPE
        {
            eATTACK = 0,
            eRALLY_WAIT,
            eRALLY_ATTACK,
            eRALLY_MOVE_POINT,
            eSUPPORT,
            eWT_SUPPORT_OCCUPATION,
            eRECON,
            eRECON_MOVING,
            eRETURN_COMMON,
            eWT_RALLY_SUPPORT,
            eWT_ATTACK_STRIKE,
            ATTACK = eATTACK,
            eWT_ACTION_ATTACK = eATTACK,
            eWT_ACTION_SUPPORT = eSUPPORT,
            ASSIST = 11,
            ASSIST_START = 12,
            HELP = 13,
            NPC_AIR_STRIKE = 14,
            RALLY = 15,
            RALLYED = 16,
            RALLYING = 17,
            RALLY_ALLY_MINE = 18,
            RALLY_MERGE = 19,
            RALLY_REINFORCE = 20,
            SEARCH = 21,
            SEARCH_RESULT = 22,
            WA_ATTACK = 23,
            WA_RALLY = 24,
            WA_RALLY_ATTACK = 25,
            WA_RALLY_JOIN = 26,
            eWT_ACTION_ALLIANCE_RALLY = 27,
            eWT_ACTION_ALLIANCE_SUPPORT = 28,
            eWT_ACTION_BALLISTIC = 29,
            eWT_ACTION_RALLY_JOIN = 30,
            eWT_ACTION_RALLY_START = 31,
            eWT_ACTION_SCOUT = 32,
            eWT_ACTION_SPY = 33,
        }

        /// <summary>
        /// Values 0..4, RESOURCE as an alias of 1, then 5..9.
        /// </summary>
        public enum eWT_TARGET_ISLE_TYPE
        {
            eISLE = 0,
            eRESOURCE,
            eTRADECITY,
            eEMPIRE,
            eWT_GUILD_OBJECT,
            RESOURCE = eRESOURCE,
            BUILDING = 5,
            TRADE = 6,
            eWTT_EMPIRE = 7,
            eWTT_GUILD = 8,
            eWTT_TRADE = 9,
        }

        /// <summary>
        /// eMINE 0 through eWT_EMPTY 5, eWTO_NONE -1, then 6..14.
        /// </summary>
        public enum eWT_USER_TYPE
        {
            eMINE = 0,
            eMEMBER,
            eENEMY,
            eRESOURCE_DEFENDER,
            eWT_MONSTER,
            eWT_EMPTY,
            MONSTER = eWT_MONSTER,
            eWTO_NONE = -1,
            BARBARIAN = 6,
            GUILD_MEMBER = 7,
            OCCUPANT_USER = 8,
            PLAYER_OTHERGUILD = 9,
            PLAYER_SAMEGUILD = 10,
            PLAYER_SELF = 11,
            USER = 12,
            eWTO_MY = 13,
            ei_USER_TYPE_USER = 14,
        }

        /// <summary>
        /// Seconds in a day, 24 * 60 * 60. SACK_LIMIT_SECOND equals it, and the beginner protection
        /// time is three of it (259200).
        /// </summary>
        public const int SECOND_DAY = 86400;

        /// <summary>
        /// READY 0, TROOP_ATTACK 1, and MAX 2 counting them.
        /// </summary>
        public enum BattleStepType
        {
            BST_READY = 0,
            BST_TROOP_ATTACK = 1,
            BST_MAX = 2,
        }

        public enum eTUTORIAL
        {
            MANUAL_BATTLE = 0,
            MANUAL_BATTLE_START = 1,
        }

        /// <summary>
        /// Where the numbers overlap, they follow the KIND_BUILD_* table: HEADQUARTERS 1 (castle),
        /// BARRACK 6, SHIP_YARD 7, POW_CAMP 18, MISSILE_FACTORY 24 and BUNKER 63. MEAL_PLACE and
        /// HOSPITAL take those constants directly. GARAGE and HOSPITAL are both 19. Values from 100
        /// up have no KIND_BUILD_ counterpart.
        /// </summary>
        public enum eBUILDING_KIND
        {
            BARRACK = 6,
            GARAGE = 19,
            MISSILE_FACTORY = 24,
            DEFENSE_WALL = 16,
            REPOSITORIUM = 9,
            IRON_MINE = 3,
            GOLD_MINE = 5,
            HEADQUARTERS = 1,
            CASTLE = HEADQUARTERS,
            RESEARCH_INSTITUTE = 17,
            WALL = DEFENSE_WALL,
            POW_CAMP = 18,
            WAREHOUSE = REPOSITORIUM,
            ARMY_INGAME = 100,
            MEAL_PLACE = KIND_BUILD_MEALPLACE,
            ALLOY_MINE = 102,
            ACORN_MINE = 103,
            BARRICADE = 104,
            HOSPITAL = KIND_BUILD_HOSPITAL,
            NDNF = 106,
            TITAN_FORGE = 107,
            PLASMA_CANON = 108,
            SHIP = 109,
            DEFENSE = 14,
            BUNKER = 63,
            SHIP_YARD = 7,
            RECRUIT = 111,
        }

        public enum eMOVE_TYPE
        {
            WAY_FIELD_PATH = 0,
        }

        public enum eTUTORIAL_KIND
        {
            Barrack = 0,
            Shipbuild = 1,
        }

        public enum eFIELD_MOVE_DURATION
        {
            SCOUT = 0,
        }

        public enum eLoop
        {
            START_INDEX = 0,
            LOOP_INCREASE = 1,
        }

        /// <summary>
        /// Values 0..3 from normal to legendary; eAIRCRAFT_GRADE repeats the same numbers.
        /// </summary>
        public enum eMAKE_GRADE_TYPE
        {
            NORMAL = 0,
            RARE = 1,
            EPIC = 2,
            LEGENDARY = 3,
        }

        public enum eLAST_SKILL
        {
            IS_LAST_SKILLl = 0,
        }

        public enum eAIRCRAFT_GRADE
        {
            NORMAL = 0,
            RARE = 1,
            EPIC = 2,
            LEGENDARY = 3,
        }

        public enum eSQUADLEVEL
        {
            LEVEL_1 = 0,
        }

        public enum eBUFF_STAT
        {
            LeewayShopRefresh = 0,
        }

        /// <summary>
        /// Borrows numbers from two other enums: WORK_MONSTER_ATTACK is
        /// eFIELD_COMMAND_TYPE.BATTLE_MONSTER (6) and CARRIER_REPAIR is
        /// eCOMMAND_TYPE.CARRIER_REPAIR_TYPE (45).
        /// </summary>
        public enum eWORK_TYPE
        {
            KIND_ADD = 0,
            WORK_MONSTER_ATTACK = eFIELD_COMMAND_TYPE.BATTLE_MONSTER,
            CARRIER_REPAIR = eCOMMAND_TYPE.CARRIER_REPAIR_TYPE,
        }

        /// <summary>
        /// PC_MAX 3 counts the three part categories. eSHIP_CLASS_TYPE numbers the same classes one
        /// higher.
        /// </summary>
        public enum ePARTS_CATEGORY
        {
            PC_DESTROYER = 0,
            PC_FREEGATE = 1,
            PC_SUBMARINE = 2,
            PC_MAX = 3,
        }

        /// <summary>
        /// Holds a const of the enum type eOrganableState, so it compares with values of that enum
        /// without a cast.
        /// </summary>
        public static class READY_STATE_ERRCODE
        {
            public const eOrganableState FLEET_SHIP_READY = eOrganableState.Organable;
        }

        public enum eSHIP_TRADE_TYPE
        {
            GET_ONLY = 0,
        }

        public enum eTUTORIAL_NFY
        {
            STATUS_UNCOMPLETED = 0,
            STATUS_COMPLETED = 1,
        }

        public enum eCONTENTS_STATUS
        {
            SUBSCRIBE_SYSTEM_SET = 0,
        }

        public enum eSTAT_KIND
        {
            MEALPLACE_EFFECT_VALUE_1 = 0,
        }

        public enum BattleUnitPostion
        {
            FRONT = 0,
        }

        /// <summary>
        /// FALSE 0 and TRUE 1, the numbers Convert.ToInt32 gives for false and true.
        /// </summary>
        public enum eUSE
        {
            FALSE = 0,
            TRUE = 1,
        }

        /// <summary>
        /// Each member is a building kind: shipyard 7, bunker 63, hangar 22.
        /// </summary>
        public enum eSTRUCTURE_KIND
        {
            STRUCTURE_KIND_SHIPYARD = KIND_BUILD_SHIPYARD,
            STRUCTURE_KIND_BUNKER = KIND_BUILD_UNDERBUNKER,
            STRUCTURE_KIND_AIRCRAFT_REPAIR = KIND_BUILD_HANGAR,
        }

        /// <summary>
        /// A separate target numbering from 0. It lists CRUISER and BATTLE_SHIP, which
        /// eSHIP_CLASS_TYPE's 1..3 do not have.
        /// </summary>
        public enum eSHIP_SKILL_TARGET_TYPE
        {
            DESTROYER = 0,
            CRUISER = 1,
            BATTLE_SHIP = 2,
            ALL = 3,
            SELF = 4,
        }

        public enum eFIELD_MOVE_TYPE
        {
            MOVE_TYPE_GUILD_OBJECT = 0,
        }

        public enum eRECIPE_CATEGORY
        {
            MATERIAL_HEAD = 0,
            MATERIAL_BODY = 1,
            MATERIAL_HAND = 2,
            MATERIAL_FOOD = 3,
            MATERIAL_WEAPON = 4,
            MATERIAL_ACCESSORY = 5,
        }

        /// <summary>
        /// CASTLE 1 and BARRACK 6 match KIND_BUILD_CASTLE and KIND_BUILD_BARRACK; 100..102 lie
        /// outside that table.
        /// </summary>
        public enum BUILDINGINDEX
        {
            CASTLE = 1,
            BARRACK = 6,
            TRAININGCAMP = 100,
            BANK = 101,
            FORGE = 102,
        }

        /// <summary>
        /// SHIPYARD and SHIP_FACTORY_1 are 7, BARRACK_1 and BARRACK_2 are 6, and TERRITORY_BUNKER
        /// and UNDER_BUNKER are 63. STARPORT is KIND_BUILD_AIRFACTORY (21), and HANGAR 22 equals
        /// KIND_BUILD_HANGAR.
        /// </summary>
        public enum eBUILDING_TYPE
        {
            SHIP_FACTORY_1 = 7,
            HANGAR = 22,
            BARRACK_1 = 6,
            BARRACK_2 = BARRACK_1,
            SHIPYARD = SHIP_FACTORY_1,
            TERRITORY_BUNKER = 63,
            UNDER_BUNKER = TERRITORY_BUNKER,
            SHIP_FACTORY_3 = 100,
            STARPORT = KIND_BUILD_AIRFACTORY,
            // The research's command type, sent in its request and kept in its work.
            IB_RS = eCOMMAND_TYPE.ROYALSOCIETY_SKILL_TYPE,
        }

        public enum eUNLINK_STATUS
        {
            UNLINK = 0,
        }

        /// <summary>
        /// Values 0..10 in declared order, with Common first.
        /// </summary>
        public enum eITEM_ACCEL_USETYPE
        {
            Common = 0,
            Building = 1,
            Army = 2,
            Ship = 3,
            Missile = 4,
            CraftEquipment = 5,
            Research = 6,
            Heal = 7,
            Repair = 8,
            JetRepair = 9,
            TSupply = 10,
        }

        /// <summary>
        /// The in and out deploy moves alternate: in 0, in with occupation 1, out 2, out with
        /// occupation 3, then the guild-war pair 4 and 5.
        /// </summary>
        public enum eFIELD_COMMAND_MOVE_TYPE
        {
            CARRIER_DEPLOY_IN = 0,
            CARRIER_DEPLOY_IN_OCCUPATION = 1,
            CARRIER_DEPLOY_OUT = 2,
            CARRIER_DEPLOY_OUT_OCCUPATION = 3,
            CARRIER_DEPLOY_IN_GUILDWAR = 4,
            CARRIER_DEPLOY_OUT_GUILDWAR = 5,
        }

        public enum eBUILDING
        {
            CAVE = 63,
        }

        public enum eGUILD_CHAT
        {
            SHARE_MAIL = 0,
        }

        public enum eBUFF
        {
            eBUFF_SQUADRON_DISTANCE = 0,
        }

        public enum eEACH_COMBAT_UNIT_TYPE
        {
            ECU_AIRCRAFT = 0,
            ECU_TROOP = 1,
        }

        /// <summary>
        /// ATTACK 0, ARTILLERY 1, DEFEND 2. This is not eUNIT_CLASS_TYPE's numbering, where
        /// ARTILLERY is 3.
        /// </summary>
        public enum eArmyType
        {
            ATTACK = 0,
            ARTILLERY = 1,
            DEFEND = 2,
        }

        public enum eFIELD_WORK_TYPE
        {
            FASTMOVE = 0,
        }

        /// <summary>
        /// The command codes under the names the newer screens and handlers use: each is the
        /// eCOMMAND_TYPE code the server sends for that work (PERSONALDEFENSE is the field command).
        /// </summary>
        public static class COMMAND_TYPE
        {
            /// <summary>
            /// Each code is narrowed to byte as a constant, so any source value above 255 would
            /// stop this class from compiling. The largest here are
            /// COMMAND_CARRIER_WITH_YARD_CHANGE_SQUAD (179) and the _PARK_ one (178).
            /// </summary>
            public const byte PERSONALDEFENSE = (byte)eFIELD_COMMAND_TYPE.PERSONALDEFENSE;
            public const byte BUILD = (byte)eCOMMAND_TYPE.BUILD_TYPE;
            public const byte UPGRADE = (byte)eCOMMAND_TYPE.EXTEND_TYPE;
            /// <summary>
            /// COMMAND_COMPLETED has BUILD's 1 and CT_LEVELUP has UPGRADE's 2, so once sent as
            /// numbers each pair can't be told apart.
            /// </summary>
            public const byte COMMAND_COMPLETED = (byte)eCOMMAND_TYPE.BUILD_TYPE;
            public const byte CT_LEVELUP = (byte)eCOMMAND_TYPE.EXTEND_TYPE;
            public const byte CT_PRODUCT_EQUIP = (byte)eCOMMAND_TYPE.CRAFT_EQUIPMENT;
            public const byte CT_PRODUCT_EQUIP_REMAKE = (byte)eCOMMAND_TYPE.CRAFT_EQUIPMENT_2;
            public const byte COMMAND_TYPE_ARMY_PRODUCT = (byte)eCOMMAND_TYPE.ARMY_TYPE;
            public const byte COMMAND_TYPE_ARMY_PRODUCT_USE_CASH = (byte)eCOMMAND_TYPE.ARMY_LACK_ITEM_TYPE;
            /// <summary>
            /// 26 (ACCELERATION_GOLD), 102 (EXTEND_CANCEL_TYPE) and 107 (SHIP_UPGRADE_CANCLE_TYPE).
            /// </summary>
            public const byte COMMAND_WORKER_CRAFT = (byte)eCOMMAND_TYPE.ACCELERATION_GOLD;
            public const byte COMMAND_CANCEL = (byte)eCOMMAND_TYPE.EXTEND_CANCEL_TYPE;
            public const byte COMMAND_CARRIER_RESET = (byte)eCOMMAND_TYPE.SHIP_UPGRADE_CANCLE_TYPE;
            public const byte COMMAND_CARRIER_WITH_YARD_CHANGE_SQUAD = (byte)eCOMMAND_TYPE.COMMAND_CARRIER_WITH_YARD_CHANGE_SQUAD;
            public const byte COMMAND_CARRIER_WITH_PARK_CHANGE_SQUAD = (byte)eCOMMAND_TYPE.COMMAND_CARRIER_WITH_PARK_CHANGE_SQUAD;
        }

        public enum eFIELD_MOVE_OCCUPATION
        {
            REMOVE = 0,
        }

        public enum eITEM_PF_USETYPE
        {
            Squadron = 0,
            SquadronFunction = 1,
        }

        public enum eFIELD_ENEMY_TYPE
        {
            USER = 0,
        }

        /// <summary>
        /// Values 0..6 in declared order.
        /// </summary>
        public enum eFIELD_MOVE_GSCORPSIDLE
        {
            TWINKLE = 0,
            PATROL = 1,
            PATROL_RETURN = 2,
            PATROL_RETURN_JUMP = 3,
            PATROL_RETURN_PROPERLY = 4,
            PATROL_RETURN_COMPONENT = 5,
            RANDOM = 6,
        }

        public static class WORLD
        {
            /// <summary>
            /// A const int copy of the object kind, so it compares with plain int kinds and can be
            /// used as a case label.
            /// </summary>
            public const int NDT_RAMPART = (int)Recycler.KIND_OBJ.F_GuildRampart_00;
        }

        public static class FX_RES_KIND
        {
            /// <summary>
            /// Like NDT_RAMPART, an int copy of an object kind for plain-number comparisons.
            /// </summary>
            public const int MARKET_OUTFIT = (int)Recycler.KIND_OBJ.CRAFTOBJ_2335_EQUIPMENT_MOUNT;
        }

        public enum eWC_ItemSubClass
        {
            AircraftGrowthMaterial = 0,
            AircraftGrowthMaterial_All = 1,
        }

        public enum eFIELDCOMMAND
        {
            ATTACK = 0,
            GUILD_RESOURCE_POINT_MOVE = 1,
        }

        /// <summary>
        /// MAX_COUNT 4 counts the four info kinds, 0..3.
        /// </summary>
        public enum REFRESH_MAINSHOP_COUNT
        {
            SHOP_INFO = 0,
            SHOP_PACKAGE_INFO = 1,
            SHOP_GOLD_INFO = 2,
            SHOP_PEREDIC_INFO = 3,
            MAX_COUNT = 4,
        }

        public enum eGUILDBUILDSTATE
        {
            NONE = 0,
        }

        public enum eSTAT_TARGET_TYPE
        {
            ENEMY = 1,
        }

        public enum ePOINT_KIND
        {
            POINT_COUPON = 0,
        }

        public enum ePointUse
        {
            TURN_MAX = 4,
        }

        public enum eGUILD_RANK
        {
            SECRETARY = 0,
        }

        /// <summary>The field menu's selectors that the field command's answer refreshes, by their place in MainFieldSelectDlg's list.</summary>
        public enum eSELECT_MENU
        {
            /// <summary>
            /// global:: makes the lookup start at the global namespace, so a type named
            /// MainFieldSelectDlg inside DEFINE could not be picked up instead.
            /// </summary>
            MyCarrier = global::MainFieldSelectDlg.Selector.Carrier,
            IsleInfo = global::MainFieldSelectDlg.Selector.Isle,
        }

        public enum eFIELD_MOVE_HOLDING
        {
            HOLD = 0,
            MOVE = 1,
        }

        public enum BATTLE_WIN
        {
            BW_DEFENDER_WIN = 0,
        }

        public enum GUILD_BUFFSECTION
        {
            TRADE_CITY_OCCUPATION = 0,
        }

        public enum eFIELD_ABILITY
        {
            MOVETRAIL = 0,
            SHOCK = 1,
            WILD = 2,
        }

        public enum eTER_KIND
        {
            BUNKER = KIND_BUILD_UNDERBUNKER,
        }

        public static class DisableMenu1
        {
            public const int Mission = 0;
        }

        public enum eTERRITORY_BUILDING_KIND
        {
            DECOMMISSIONING_FACILITY = 100,
        }

        /// <summary>
        /// Network error codes 0..10 in order.
        /// </summary>
        public enum eErrNetwork
        {
            EXPIRED_AUTHKEY = 0,
            MATCH_PASSWORD = 1,
            TIMEOUT_AUTHSYSTEM = 2,
            COMMON_NEW_VERSION = 3,
            COMMON_PATCHCOMPLETE_RSC = 4,
            PatchComplete_ContentVersion = 5,
            APP_UPDATE_REQUIRE = 6,
            DUPLICATE_LOGIN = 7,
            SERVER_BLOCK = 8,
            COMMON_BLOCK_USER = 9,
            ALREADY_COLLECT_PRODUCTION = 10,
        }

        /// <summary>
        /// The work types of a building's own works, as the works carry them (eCOMMAND_TYPE).
        /// </summary>
        public enum COMMAND_TYPE_BUILDING
        {
            /// <summary>
            /// BUILD 1 and UPGRADE 2 from eCOMMAND_TYPE, the same numbers as COMMAND_TYPE.BUILD and
            /// COMMAND_TYPE.UPGRADE.
            /// </summary>
            BUILD = eCOMMAND_TYPE.BUILD_TYPE,
            UPGRADE = eCOMMAND_TYPE.EXTEND_TYPE,
        }

        public enum eFOREST_STATE
        {
            EMPTY = 0,
            LOCK = 1,
        }

        public enum eBUFF_USE_TYPE
        {
            BUFF_COUNT_PAK = 0,
        }

        public enum eTERRITORY_POS_TYPE
        {
            TR_POS_NONE = 0,
            /// <summary>
            /// 26, the value of KIND_BUILD_AIRPORT_APRON.
            /// </summary>
            TR_POS_AIRPORT_APRON = KIND_BUILD_AIRPORT_APRON,
        }

        public enum eMAX_RECOMMEND
        {
            FRIEND_REWARD_COUNT = 0,
        }
    }

}

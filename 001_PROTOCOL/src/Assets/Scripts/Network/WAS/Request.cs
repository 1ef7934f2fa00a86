/*
 * Declares the message classes for the WAS namespace. Each one is a class of public get/set
 * properties with an empty or near-empty constructor and no other behavior. Every class whose name
 * ends in Request derives from Request, and so carries UserId, except UserLevelRequest and
 * GameServerStatusRequest. Every class ending in Response derives from Response, and so carries
 * ResultCode, except UserLevelResponse. Most requests have a response named to match, and many
 * responses nest small record classes declared beside them, such as ShopInAppInfo, MailListInfo
 * and MailReport. No constructor here creates a list or nested object, so every such property
 * stays null until assigned.
 */
using System.IO;

namespace Assets.Scripts.Network.WAS
{
	/// <summary>
	/// Base of the request messages. Its only member is UserId, so every derived request carries
	/// the user id as a long in addition to its own fields.
	/// </summary>
	public class Request
	{
		public Request()
		{
		}

		public long		UserId					{ get; set; }
	}

	public class Response
	{
		public Response()
		{
			// ResultCode starts at GeneralError. A response whose ResultCode is never assigned
			// therefore reads as that error rather than as the enum member whose value is zero.
			ResultCode	= ErrorCode.GeneralError;
		}

		public ErrorCode		ResultCode			{ get; set; }
	}

	public class ShopInfoRequest : Request
	{
		public ShopInfoRequest()
		{
		} 
		/// <summary>
		/// IsChina is an int, not a bool, here and in every other shop request that declares it.
		/// </summary>
		public int        GameServerId      { get; set; }
        public int        IsChina           { get; set; }
	}

	public class ShopInfoResponse : Response
    {
        public ShopInfoResponse()
		{
		}

        /// <summary>
        /// The list is null until assigned. Code reading Info has to treat a null list and an empty
        /// list as separate cases.
        /// </summary>
        public System.Collections.Generic.List<ShopInfoTable> Info				{ get; set; }
    }

    //------------
	public class ShopInAppInfo
	{
	    public ShopInAppInfo()
		{
		}

        /// <summary>
        /// A pair of strings, CashPackKind and ProductId. ShopInAppInfoResponse uses this one shape
        /// for all four of its lists, and ShopCustomizedPackageInfoResponse.Info3 reuses it.
        /// </summary>
        public string CashPackKind									{ get; set; }
        public string ProductId										{ get; set; }
    }

    //---------------------
	
	public class ShopInAppInfoRequest : Request
	{
		public ShopInAppInfoRequest()
		{
		} 
        /// <summary>
        /// This is the only request whose name starts with Shop that has no GameServerId. Platform
        /// and Region are plain ints beside the inherited UserId.
        /// </summary>
        public int        Platform                                 { get; set; }
        public int        Region                                   { get; set; }
	}

    public class ShopInAppInfoResponse : Response
	{
	    public ShopInAppInfoResponse()
		{
		}

        /// <summary>
        /// All four lists share the ShopInAppInfo element type, so code written for one reads any
        /// of them. Each list is independently null until assigned.
        /// </summary>
        public System.Collections.Generic.List<ShopInAppInfo>  PackageInfo			{ get; set; }
        public System.Collections.Generic.List<ShopInAppInfo>  GoldInfo				{ get; set; }
        public System.Collections.Generic.List<ShopInAppInfo>  PopupInfo				{ get; set; }
        public System.Collections.Generic.List<ShopInAppInfo>  PeriodPackageInfo		{ get; set; }
    }
    //---------------------
	
	public class ShopCustomizedPackageInfoRequest : Request
	{
		public ShopCustomizedPackageInfoRequest()
		{
		} 

        /// <summary>
        /// ShopPopupInfoRequest, ShopPeriodPackageInfoRequest, ShopGoldInfoRequest and
        /// ShopFirstPurchaseRewardInfoRequest declare the same four int fields: GameServerId,
        /// Language, IsChina and Platform.
        /// </summary>
        public int             GameServerId                         { get; set; }
        public int             Language                             { get; set; }
        public int             IsChina                              { get; set; }
        public int             Platform                             { get; set; }
    }

    public class ShopCustomizedPackageInfoResponse : Response
	{
	    public ShopCustomizedPackageInfoResponse()
		{
		}

        /// <summary>
        /// ShopUrl is the only single value. The lists Info1 to Info4 each have a different element
        /// type: in order, ServerShopPackageInfo, ServerPackageInfo, ShopInAppInfo and
        /// ShopBuyLimitInfo.
        /// </summary>
        public string                           ShopUrl    { get; set; }
        public System.Collections.Generic.List<ServerShopPackageInfo>  Info1			{ get; set; }
        public System.Collections.Generic.List<ServerPackageInfo>  Info2				{ get; set; }
        public System.Collections.Generic.List<ShopInAppInfo>  Info3					{ get; set; }
        public System.Collections.Generic.List<ShopBuyLimitInfo>  Info4					{ get; set; }
    }

    //---------------------
	
	public class MailPackageInfoRequest : Request
	{
		public MailPackageInfoRequest()
		{
		} 

        public int             Language                             { get; set; }
        /// <summary>
        /// The package is named by a CashPackKind string, the same field type that ShopInAppInfo
        /// carries, with Language as an int.
        /// </summary>
        public string          CashPackKind                         { get; set; }
    }

    public class MailPackageInfoResponse : Response
	{
	    public MailPackageInfoResponse()
		{
		}

        /// <summary>
        /// Unlike the shop responses, Info1 and Info2 here are single objects rather than lists,
        /// matching a request that names one CashPackKind.
        /// </summary>
        public ServerShopPackageInfo  Info1			{ get; set; }
        public ServerPackageInfo  Info2				{ get; set; }
    }

    //---------------------

	public class ShopPopupInfoRequest : Request
	{
		public ShopPopupInfoRequest()
		{
		} 

        public int             GameServerId                         { get; set; }
        public int             Language                             { get; set; }
        public int             IsChina                              { get; set; }
        public int             Platform                             { get; set; }
    }

    public class ShopPopupInfoResponse : Response
	{
	    public ShopPopupInfoResponse()
		{
		}

        /// <summary>
        /// Info2 has the ServerPackageInfo element type, the same as Info2 in
        /// ShopCustomizedPackageInfoResponse and ShopPeriodPackageInfoResponse. Info1 and Info3 use
        /// popup-specific types.
        /// </summary>
        public System.Collections.Generic.List<ServerShopPopupInfo>  Info1			{ get; set; }
        public System.Collections.Generic.List<ServerPackageInfo>  Info2				{ get; set; }
        public System.Collections.Generic.List<ShopPopupAppearInfo>  Info3					{ get; set; }
    }

    //---------------------

    public class ShopPopupAppearSetRequest : Request
    {
        public ShopPopupAppearSetRequest()
        {
        }

        /// <summary>
        /// The request names one PackageKind on one game server. IsPurchaseCoolTime is the only
        /// bool it adds to the inherited UserId.
        /// </summary>
        public int             GameServerId                         { get; set; }
        public int             PackageKind                          { get; set; }
        public bool            IsPurchaseCoolTime                   { get; set; }
    }

    public class ShopPopupAppearSetResponse : Response
    {
        public ShopPopupAppearSetResponse()
        {
        }

        /// <summary>
        /// PackageKind has the same name and type as the request's PackageKind, so a caller can
        /// pair the two. ShowCoolTime is an int.
        /// </summary>
        public int       PackageKind                                { get; set; }
        public int       ShowCoolTime                               { get; set; }
    }


    //---------------------

	public class ShopPeriodPackageInfoRequest : Request
	{
		public ShopPeriodPackageInfoRequest()
		{
		} 

        public int             GameServerId                         { get; set; }
        public int             Language                             { get; set; }
        public int             IsChina                              { get; set; }
        public int             Platform                             { get; set; }
    }

    public class ShopPeriodPackageInfoResponse : Response
	{
	    public ShopPeriodPackageInfoResponse()
		{
		}

        /// <summary>
        /// Info3 uses PeriodPackageInfo, the same PackageKind and RewardCount pair that
        /// PeriodPackageRewardResponse.RewardedList holds.
        /// </summary>
        public System.Collections.Generic.List<ServerShopPeriodPackageInfo>  Info1			{ get; set; }
        public System.Collections.Generic.List<ServerPackageInfo>  Info2					{ get; set; }
        public System.Collections.Generic.List<PeriodPackageInfo>  Info3					{ get; set; }
    }

    //---------------------

    public class PeriodPackageRewardRequest : Request
    {
        public PeriodPackageRewardRequest()
        {
        }

        /// <summary>
        /// UserKey is a long separate from the inherited UserId. The two bonus-package requests
        /// below declare the same UserKey and GameServerId pair.
        /// </summary>
        public long				UserKey				{ get; set; }
        public int				GameServerId		{ get; set; }
    }

    public class PeriodPackageInfo
    {
        public PeriodPackageInfo()
        {
        }

        /// <summary>
        /// Pairs a PackageKind with its RewardCount. It serves both as
        /// ShopPeriodPackageInfoResponse.Info3 elements and as
        /// PeriodPackageRewardResponse.RewardedList elements.
        /// </summary>
        public int				PackageKind			{ get; set; }
        public int				RewardCount			{ get; set; }
    }

    public class PeriodPackageRewardResponse : Response
    {
        public PeriodPackageRewardResponse()
        {
        }

        public System.Collections.Generic.List<PeriodPackageInfo>  RewardedList			{ get; set; }
    }

    //---------------------

    public class BonusPackageRewardInfoRequest : Request
    {
        public BonusPackageRewardInfoRequest()
        {
        }

        public long				UserKey				{ get; set; }
        public int				GameServerId		{ get; set; }
    }

    public class BonusPackageRewardInfo
    {
        public BonusPackageRewardInfo()
        {
        }

        /// <summary>
        /// ShopId is an int here. The delete request and response below carry the shop id as the
        /// string delShopId, so matching the two needs an int-to-string conversion.
        /// </summary>
        public int				ShopId				{ get; set; }
        public int				RewardCount			{ get; set; }
    }

    public class BonusPackageRewardInfoResponse : Response
    {
        public BonusPackageRewardInfoResponse()
        {
        }

        public System.Collections.Generic.List<BonusPackageRewardInfo>  RewardedList			{ get; set; }
    }
    
    //---------------------

    public class BonusPackageRewardDelRequest : Request
    {
        public BonusPackageRewardDelRequest()
        {
        }

        public long				UserKey				{ get; set; }
        public int				GameServerId		{ get; set; }
        public string			delShopId			{ get; set; }
    }

    public class BonusPackageRewardDelResponse : Response
    {
        public BonusPackageRewardDelResponse()
        {
        }
        /// <summary>
        /// Has the same name and type as the request's delShopId, so a caller can pair a delete
        /// response with its request.
        /// </summary>
        public string			delShopId			{ get; set; }
    }

    //-------------------
    public class DradevoLogCommonInfo
    {
        public DradevoLogCommonInfo()
        {
        }
        /// <summary>
        /// Like InAppProductPriceInfo and the purchase log info class, these properties use
        /// snake_case names. PurchaseInAppRequest holds one of these objects as LogCommonInfo.
        /// </summary>
        public int    game_user_level                               { get; set; }
        public string game_build_version                            { get; set; }
        public int    os_id                                         { get; set; }
        public string os_version                                    { get; set; }
        public string device_id                                     { get; set; }
        public string device_model                                  { get; set; }
        public string tracker_account_id                            { get; set; }
        public string ad_id                                         { get; set; }
    }

    public class InAppProductPriceInfo
    {
        public InAppProductPriceInfo()
        {
        }

        public string product_id                                    { get; set; }
        public string currency_code                                 { get; set; }
        /// <summary>
        /// A double price with its currency_code string, given per product_id. The purchase log
        /// info class keeps a list of these under price_Infos.
        /// </summary>
        public double price                                         { get; set; }
    }
    public class DradevoLogPurchaseRequestInfo
    {
        public DradevoLogPurchaseRequestInfo()
        {
        }
        /// <summary>
        /// currency_code and price sit at the top level, beside price_Infos, a list whose entries
        /// repeat those two fields for each product.
        /// </summary>
        public string currency_code                                 { get; set; }
        public double price                                         { get; set; }

        public System.Collections.Generic.List<InAppProductPriceInfo>  price_Infos			{ get; set; }
    }

    //---------------------

	public class PurchaseInAppRequest : Request
	{
		public PurchaseInAppRequest()
		{
		} 

        /// <summary>
        /// Every field of this class, including the two log objects, is inherited by
        /// PurchaseInAppQARequest and PurchasePackageBonusRequest. Adding a field here adds it to
        /// both.
        /// </summary>
        public long            SN                                   { get; set; }
        public long            UserKey                              { get; set; }
		public int			   GlobalFlag							{ get; set; }
		public string		   PaymentKey							{ get; set; }
        public int             ServerID                             { get; set; }
        public int             Language                             { get; set; }

        public bool            Restore                              { get; set; }


        /// <summary>
        /// Both log objects start null, since the constructor creates neither.
        /// </summary>
        public DradevoLogCommonInfo LogCommonInfo                    { get; set; }
        public DradevoLogPurchaseRequestInfo LogPurchaseInfo         { get; set; }
	}

	public class PurchaseInAppResponse : Response
	{
	    public PurchaseInAppResponse()
		{
		}

        public string       PaymentKey                              { get; set; }
        /// <summary>
        /// Status is a PurchaseStatus separate from the inherited ResultCode, so this response
        /// holds two status values. PaymentKey has the same name and type as the request's field.
        /// </summary>
        public PurchaseStatus Status                                { get; set; }
    }
    //---------------------
    public class PurchaseInAppQARequest : PurchaseInAppRequest
    {
        public PurchaseInAppQARequest()
        {
        }

        /// <summary>
        /// Adds a productId string on top of the full purchase request. PurchaseInAppQAResponse
        /// carries productId in place of PaymentKey.
        /// </summary>
        public string       productId                                { get; set; }
    }

    public class PurchaseInAppQAResponse : Response
    {
        public PurchaseInAppQAResponse()
        {
        }

        public string       productId                               { get; set; }
        public PurchaseStatus Status                                { get; set; }
    }

    //--------------------------

    public class PurchasePackageBonusRequest : PurchaseInAppRequest
    {
        public PurchasePackageBonusRequest()
        {
        }

        /// <summary>
        /// Adds a shopId string on top of the full purchase request. PurchasePackageBonusResponse
        /// pairs a shopId with a PurchaseStatus, the same shape as the QA response.
        /// </summary>
        public string shopId { get; set; }
    }
    public class PurchasePackageBonusResponse : Response
    {
        public PurchasePackageBonusResponse()
        {
        }

        public string       shopId                              { get; set; }
        public PurchaseStatus Status                                { get; set; }
    }
    //------------------------
    public class WriteLogRequest : Request
    {
        public WriteLogRequest()
        {
        }

		public int      ServerID                              		{ get; set; }
		public int		Language										{ get; set; }
		
		public int		LogCommand									{ get; set; }
		public int		LogReason									{ get; set; }

		public long		SN											{ get; set; }
		
		/// <summary>
		/// An unassigned C is null, not an empty array.
		/// </summary>
		public string[]	C											{ get; set; }
	}
	
	public class WriteLogResponse : Response
	{
	    /// <summary>
	    /// WriteLogResponse declares no members, so ResultCode is all it carries. ReloadResponse,
	    /// UpdateResponse and TestMailItemResponse have the same shape.
	    /// </summary>
	    public WriteLogResponse()
		{
		}
	}
	//-------------------------
	public class ReloadRequest : Request
	{
		public ReloadRequest()
		{
		} 
		/// <summary>
		/// Token is the only field added to the inherited UserId. UpdateRequest pairs the same
		/// Token field with a File byte array.
		/// </summary>
		public string Token                                    		{ get; set; }
	}

	public class ReloadResponse : Response
	{
	    public ReloadResponse()
		{
		}
	}
	//-------------------------
	public class UpdateRequest : Request
	{
		public UpdateRequest()
		{
		} 
		public string Token                                    		{ get; set; }
		/// <summary>
		/// No separate length or name travels with File, so its size is File.Length.
		/// </summary>
		public byte[] File                                   	 	{ get; set; }
	}

	public class UpdateResponse : Response
	{
	    public UpdateResponse()
		{
		}
	}
	//-------------------------
	public class UserCustomizedShop
	{
		public UserCustomizedShop()
		{
		} 
		/// <summary>
		/// This class derives from nothing, so it declares its own UserId instead of inheriting
		/// one. LastBuyTime and CoolTimeReset are longs.
		/// </summary>
		public long UserId		                                    { get; set; }
		public int OrderNum                                    		{ get; set; }
		public int PackageKind                                 		{ get; set; }
		public int BuyCnt                                      		{ get; set; }
		public long LastBuyTime                                     { get; set; }
		public long CoolTimeReset                                   { get; set; }
	}
    //-------------------------
    public class BattleDataRequest : Request
	{
		public BattleDataRequest()
		{
		} 
		/// <summary>
		/// A battle is named by both MailID and BattleID on one ServerID. BattleDataResponse
		/// carries the same two ids.
		/// </summary>
		public int ServerID											{ get; set; }
		public long MailID											{ get; set; }
		public long BattleID										{ get; set; }
	}
	//-------------------------
	public class BattleDataResponse : Response
	{
		public BattleDataResponse()
		{
		} 
		public long MailID											{ get; set; }
		public long BattleID										{ get; set; }
		/// <summary>
		/// OriginalSize and ZipSize are ints stored beside BattleData, and Final is a single byte.
		/// None of them is computed from the array in this class.
		/// </summary>
		public byte[] BattleData									{ get; set; }
		public int OriginalSize										{ get; set; }
		public int ZipSize											{ get; set; }
		public byte Final											{ get; set; }
	}
	//-------------------------
	public class MailListInfoRequest : Request
	{
		public MailListInfoRequest()
		{
		} 
		public int ServerID											{ get; set; }
		public byte Category										{ get; set; }
		public long PivotMailID										{ get; set; }
		/// <summary>
		/// MailCount is a byte here, so it ranges from 0 to 255, but MailNewListInfoRequest
		/// declares it as an int. Category is a byte, as are the Category fields of the list and
		/// delete messages.
		/// </summary>
		public byte MailCount										{ get; set; }
		public bool IsFirst											{ get; set; }
	}
    //-------------------------
    public class MailListInfo
    {
        public MailListInfo()
        {
        }

        public long MailID											{ get; set; }
        public long SendTime										{ get; set; }
        public long ExpireTime										{ get; set; }
        public bool IsKeep											{ get; set; }
        public bool IsRead											{ get; set; }
        public bool HasAppendings									{ get; set; }
        /// <summary>
        /// MailType is a short while MailCategory is a byte. SendTime and ExpireTime are longs.
        /// </summary>
        public short MailType										{ get; set; }
        public byte MailCategory									{ get; set; }
        public string Title											{ get; set; }
        public string Summary                                       { get; set; }
    }
    //-------------------------
    public class MailListInfoResponse : Response
	{
		public MailListInfoResponse()
		{
		} 
		/// <summary>
		/// Category and IsFirst have the same names and types as the request's fields, so a page of
		/// Titles can be paired with the request that asked for it.
		/// </summary>
		public byte Category										{ get; set; }
		public System.Collections.Generic.List<MailListInfo> Titles	{ get; set; }
		public bool IsFirst											{ get; set; }
	}
	//-----------------------------
	public class MailInfoRequest : Request
	{
		public MailInfoRequest()
		{
		} 
		public int ServerID											{ get; set; }
		/// <summary>
		/// Names one MailID on one ServerID. MailInfoResponse wraps the answer in a MailInfo object
		/// and adds NewCount.
		/// </summary>
		public long MailID											{ get; set; }
	}
	//-----------------------------
	public class MailInfo
	{
		public MailInfo()
		{
		} 
		public long MailID											{ get; set; }

		public string GuildName										{ get; set; }

		public string LordName										{ get; set; }
		public byte LordImgID										{ get; set; }
		public string Contents										{ get; set; }
		/// <summary>
		/// Appendings, Param and BillingInfo are plain strings, so any structure inside them is
		/// left to the reader. IsBilling is a byte, not a bool.
		/// </summary>
		public string Appendings									{ get; set; }
		public string Param											{ get; set; }
		public byte IsBilling										{ get; set; }
		public string BillingInfo									{ get; set; }

		public string ProfilePath									{ get; set; }
	}

	public class ProfileInfoResult
	{
		public ProfileInfoResult()
		{
		}

		/// <summary>
		/// ProfileInfoResult derives from nothing, so it has no ResultCode. ProfilePath matches the
		/// field of the same name in MailInfo and ProfileUploadResponse.
		/// </summary>
		public string	ProfilePath			{ get; set; }
		public long	ProfileCoolTime	{ get; set; }
		public int	ProfileRegCount	{ get; set; }
	}

	//-------------------------
	public class MailInfoResponse : Response
	{
		public MailInfoResponse()
		{
		} 
		/// <summary>
		/// Contents is a MailInfo object, not text. The mail body string is therefore reached as
		/// Contents.Contents.
		/// </summary>
		public MailInfo Contents									{ get; set; }
		public int NewCount											{ get; set; }
	}
	//-------------------------
	public class MailNewListInfoRequest : Request
	{
		public MailNewListInfoRequest()
		{
		} 
		public int ServerID											{ get; set; }
		public long PivotMailID										{ get; set; }
		/// <summary>
		/// This request has no Category, unlike MailListInfoRequest, and MailCount is an int rather
		/// than a byte. The response returns MailCount and IsFirst beside Titles.
		/// </summary>
		public int MailCount										{ get; set; }
		public bool IsFirst											{ get; set; }
	}
    //-------------------------
    public class MailNewListInfoResponse : Response
	{
		public MailNewListInfoResponse()
		{
		} 
		public System.Collections.Generic.List<MailListInfo> Titles	{ get; set; }
		public int MailCount										{ get; set; }
		public bool IsFirst											{ get; set; }
	}
	//-------------------------
	public class MailDeleteRequest : Request
	{
		public MailDeleteRequest()
		{
		}
		public int ServerID											{ get; set; }
		public byte Category										{ get; set; }
		/// <summary>
		/// SelectedMailIDs is a list, so one request can delete several mails in a single Category.
		/// </summary>
		public System.Collections.Generic.List<long> SelectedMailIDs{ get; set; }
	}
	//-------------------------
	public class MailReadRequest : Request
	{
		public MailReadRequest()
		{
		}
		public int ServerID											{ get; set; }
		/// <summary>
		/// MailIDs is a list, so one request can mark several mails at once.
		/// </summary>
		public System.Collections.Generic.List<long> MailIDs		{ get; set; }
	}
	//-------------------------
	public class MailDeleteResponse : Response
	{
		public MailDeleteResponse()
		{
		} 
		public byte Category										{ get; set; }
		/// <summary>
		/// DeletedMailIDs is a separate list from the request's SelectedMailIDs, so the two can
		/// hold different ids. NewCount is an int, as in MailInfoResponse.
		/// </summary>
		public System.Collections.Generic.List<long> DeletedMailIDs { get; set; }
		public int NewCount											{ get; set; }
	}
	//-------------------------
	public class UserLevelRequest
	{
		public UserLevelRequest()
		{
		}

		/// <summary>
		/// Neither UserLevelRequest nor UserLevelResponse derives from the base classes. UserId is
		/// declared directly, and the response reports through its own int Result instead of
		/// ResultCode.
		/// </summary>
		public long	UserId			{ get; set; }
	}

	//-------------------------
	public class UserLevelResponse
	{
		public UserLevelResponse()
		{
		} 

		public int	Result			{ get; set; }
		public long	UserId			{ get; set; }
		public int	Level			{ get; set; }
	}

	//-------------------------
	public class ProfileUploadResponse : Response
	{
		public ProfileUploadResponse()
		{
		} 

		/// <summary>
		/// userID starts with a lower-case letter, unlike the UserId properties elsewhere, and
		/// Response itself has no user id.
		/// </summary>
		public long		userID			{ get; set; }
		public string	ProfilePath		{ get; set; }
	}

	public class ProfileDeleteRequest : Request
	{
		public ProfileDeleteRequest()
		{
		} 
		/// <summary>
		/// Adds only ServerID to the inherited UserId.
		/// </summary>
		public int ServerID											{ get; set; }
	}
	//-------------------------
	public class LoginAuthRequest : Request
	{
		public LoginAuthRequest()
		{
		} 
		
		public string AccessToken                                    		{ get; set; }
		public string RefreshToken                                    		{ get; set; }
		public string Scope                                    		        { get; set; }

		public string Udid                                    		        { get; set; }
		public string ClientVersion                                    		{ get; set; }
		public int NationalCode                                    		    { get; set; }
		public string DeviceID                                    		    { get; set; }
		public long MarketID                                    		    { get; set; }
		/// <summary>
		/// OSID is a long here, but os_id in the log info class is an int, so copying a large value
		/// from one to the other narrows it.
		/// </summary>
		public long OSID                                    		        { get; set; }
		public string TrackerAccountID                                    	{ get; set; }
		public short LanguageKind                                       	{ get; set; }
	}

	public class LoginAuthResponse : Response
	{
	    public LoginAuthResponse()
		{
		}

		public string GameToken														{ get; set; }
		public int GameServerID														{ get; set; }
		public string GameServerIP													{ get; set; }
		/// <summary>
		/// GameServerPort is a short, so its largest positive value is 32767. A port such as 40000
		/// cannot be stored as a positive number here.
		/// </summary>
		public short GameServerPort													{ get; set; }
		public long  MaintenanceTime												{ get; set; }
		/// <summary>
		/// Title and content come as five parallel string pairs, one per prefix: Eng, Jpn, Kor, Nan
		/// and Zho. Any of them is null until assigned.
		/// </summary>
		public string  EngTitle														{ get; set; }
		public string  JpnTitle														{ get; set; }
		public string  KorTitle														{ get; set; }
		public string  NanTitle														{ get; set; }
		public string  ZhoTitle														{ get; set; }
		public string  EngContent													{ get; set; }
		public string  JpnContent													{ get; set; }
		public string  KorContent													{ get; set; }
		public string  NanContent													{ get; set; }
		public string  ZhoContent													{ get; set; }
	}

    //-------------------------
    public class RedisTestResponse : Response
    {
        public RedisTestResponse()
        {
        }

        /// <summary>
        /// Carries one Key and one Value string on top of ResultCode.
        /// </summary>
        public string Key           { get; set; }
        public string Value         { get; set; }
    }

    //-------------------------
    public class PushTokenUpdateRequest : Request
    {
        public PushTokenUpdateRequest()
        {
        }

        public int      ServerID    { get; set; }

        /// <summary>
        /// PushToken is a string sent with ServerID, and IsDevice is a bool beside it.
        /// </summary>
        public string   PushToken  { get; set; }

        public bool         IsDevice    { get; set; }
    }
    //-------------------------

    //-------------------------
    public class VersionCheckRequest : Request
    {
        public VersionCheckRequest()
        {
        }

        /// <summary>
        /// AccountID is a string separate from the inherited long UserId. ClientVersion is a
        /// string, while the response returns MajorVersion and BundleVersion as ints, so comparing
        /// them means parsing ClientVersion.
        /// </summary>
        public string AccountID                                               { get; set; }
        public string ClientVersion                                           { get; set; }
    }

    //-------------------------
    public class VersionCheckResponse : Response
    {
        public VersionCheckResponse()
        {
        }

        public int MajorVersion                                               { get; set; }
        public int BundleVersion                                              { get; set; }
    }

    //-------------------------

    public class MailCountInfoRequest : Request
    {
        public MailCountInfoRequest()
        {
        }
        public int ServerID { get; set; }
    }
    //-------------------------
    public class MailCountInfoResponse : Response
    {
        public MailCountInfoResponse()
        {
        }
        /// <summary>
        /// The four counters are ints, returned together in one response.
        /// </summary>
        public int ReportCount      { get; set; }
        public int MessageCount     { get; set; }
        public int NoticeCount      { get; set; }
        public int NoticeGuild      { get; set; }
    }

    //-------------------------
    public class MailReportRequest : Request
    {
        public MailReportRequest()
        {
        }

        /// <summary>
        /// This request has no ServerID, unlike every other mail request in this namespace.
        /// StartMailID is a long and MailCount an int.
        /// </summary>
        public long           StartMailID                          { get; set; }
        public int            MailCount                            { get; set; }
    }
    //-------------------------
    public class MailReport
    {
        public MailReport()
        {
        }

        public long           MailID                               { get; set; }
        public bool           IsDestroy                            { get; set; }
        /// <summary>
        /// CellX and CellY are shorts, so each ranges from -32768 to 32767.
        /// </summary>
        public short           CellX                               { get; set; }
        public short           CellY                               { get; set; }

        public long           BattleID                             { get; set; }
        public long           GuildID                              { get; set; }

        public int            BuildKind                            { get; set; }
        public int            LostDurability                       { get; set; }
        public int            CurrentDurability                    { get; set; }
        public int            MaxDurability                        { get; set; }
        public int            LostBattlePower                      { get; set; }
        /// <summary>
        /// TotalUnitCount, InjuredUnitCount and SurvivedUnitCount are independent ints. Nothing in
        /// the class ties the last two to the first.
        /// </summary>
        public int            TotalUnitCount                       { get; set; }
        public int            InjuredUnitCount                     { get; set; }
        public int            SurvivedUnitCount                    { get; set; }

        public long           SendTime                             { get; set; }

        public string         GuildNickName                        { get; set; }
    }

    //-------------------------
    public class MailReportResponse : Response
    {
        public MailReportResponse()
        {
        }
                                                                                            
        /// <summary>
        /// Reports is null until assigned.
        /// </summary>
        public System.Collections.Generic.List<MailReport> Reports                          { get; set; }
    }

    //-------------------------
    public class PurchasePriceInfoRequest : Request
    {
    }

    /// <summary>
    /// PurchasePriceInfoRequest declares no members and no constructor, so it carries only UserId.
    /// This response returns a list of PriceInfo.
    /// </summary>
    public class PurchasePriceInfoResponse : Response
    {
        public PurchasePriceInfoResponse()
        {
        }
        public System.Collections.Generic.List<PriceInfo> Info					{ get; set; }
    }

	//--------------------------------------------------

    
    //-------------------------------------
    public class ShopGoldInfo
    {
        public ShopGoldInfo()
        {
        } 

        /// <summary>
        /// Holds the same fields as a ShopGoldTable row. That class's column names equal these
        /// property names one for one, with Gold here standing for VC_GOLD there.
        /// </summary>
        public int                              ID			{ get; set; }

        public int                              ItemKind			{ get; set; }
        /// <summary>
        /// IsFirstPurchaseProduct is an int here. The same idea of a first-purchase flag is a byte
        /// in ShopGoldFirstPuchaseRewardInfo and a bool in ShopFirstPurchaseRewardInfoResponse.
        /// </summary>
        public int                              IsFirstPurchaseProduct			{ get; set; }
        public int                              ItemCount			{ get; set; }

        public int                              PriceType			{ get; set; }
        public int                              ItemPrice			{ get; set; }

        public string                           ProductCodeAndroid			{ get; set; }
        public string                           ProductCodeIOS				{ get; set; }

        
        /// <summary>
        /// Five product code strings sit side by side, so the one for a given store is chosen by
        /// property. Any code left unset is null.
        /// </summary>
        public string                           ProductCodeAndroid_QA			{ get; set; }
        public string                           ProductCodeIOS_QA				{ get; set; }
        public string                           ProductCodeBaidu				{ get; set; }

        /// <summary>
        /// Gold is a long, while ItemCount and ItemPrice are ints.
        /// </summary>
        public long                             Gold			{ get; set; }

        public string                           GoldTitle			{ get; set; }
        public string                           GoldContents			{ get; set; }

        public string                           Mail_Title			{ get; set; }
        public string                           Mail_Contents			{ get; set; }

        public string                           Icon_Atlas			{ get; set; }
        public string                           Icon			{ get; set; }

        public string							Name { get; set; }

        public string							MainCategory			{ get; set; }
        public string							SubCategory			{ get; set; }

    }

    //-------------------------------------
    public class ShopGoldFirstPuchaseRewardInfo
    {
        public ShopGoldFirstPuchaseRewardInfo()
        {
        } 
        /// <summary>
        /// Pairs an ItemKind with a byte flag. ShopFirstPurchaseRewardInfoResponse holds a list of
        /// these beside its own bool of the same name.
        /// </summary>
        public int                              ItemKind			{ get; set; }
        public byte                             IsPossibleFirstPurchaseReward			{ get; set; }
    }
    //------------------
	
	public class ShopGoldInfoRequest : Request
	{
		public ShopGoldInfoRequest()
		{
		} 

        public int             GameServerId                         { get; set; }
        public int             Language                             { get; set; }
        public int             IsChina                              { get; set; }
        public int             Platform                             { get; set; }
    }
    //----------------------------
	public class ShopFirstPurchaseRewardInfoRequest : Request
	{
		public ShopFirstPurchaseRewardInfoRequest()
		{
		} 

        public int             GameServerId                         { get; set; }
        public int             Language                             { get; set; }
        public int             IsChina                              { get; set; }
        public int             Platform                             { get; set; }
    }

    //----------------------

    public class ShopGoldInfoResponse : Response
	{
	    public ShopGoldInfoResponse()
		{
		}

        /// <summary>
        /// Info holds ShopGoldInfo rows. PackageInfo uses ServerPackageInfo, the element type of
        /// the Info2 lists in the package responses.
        /// </summary>
        public System.Collections.Generic.List<ShopGoldInfo>  Info				{ get; set; }
        public System.Collections.Generic.List<ServerPackageInfo> PackageInfo   { get; set; }
	}
    //-----------------------
    public class  ShopFirstPurchaseRewardInfoResponse : Response
	{
	    public ShopFirstPurchaseRewardInfoResponse()
		{
		}

        public bool           IsPossibleFirstPurchaseReward        { get; set; }
        public System.Collections.Generic.List<ShopGoldFirstPuchaseRewardInfo>  GoldFirstPurchaseRewardInfo { get; set; }
    }
    //--------------------------------------------------

    public class GameServerStatusRequest
    {
        public GameServerStatusRequest()
        {
        }

        /// <summary>
        /// GameServerStatusRequest derives from nothing, so it has no UserId. ServerIP, a string,
        /// is its only field.
        /// </summary>
        public string ServerIP { get; set; }
    }

	public class PromotionInfoRequest : Request
	{
		public PromotionInfoRequest()
		{
		} 
		public int ServerID                                         { get; set; }
		/// <summary>
		/// UserKey is a string here but a long in the purchase, reward and test-mail requests.
		/// UserSN is a separate long.
		/// </summary>
		public string UserKey                                   	{ get; set; }
		public long UserSN                                          { get; set; }
	}

	public class PromotionInfoResponse : Response
	{
	    public PromotionInfoResponse()
		{
		}

        /// <summary>
        /// SendMailCount is the only field added to ResultCode.
        /// </summary>
        public int SendMailCount										{ get; set; }
	}
    //--------------------------------------------------

    public class TestMailItemRequest : Request
    {
        public  TestMailItemRequest()
        {
        }  

        public int              ServerID                            { get; set; }
        public long             UserKey                             { get; set; }
        /// <summary>
        /// Kind and Count are ints, and UserKey is a long held beside the inherited UserId.
        /// </summary>
        public int              Kind                                { get; set; }
        public int              Count                               { get; set; }
    }
	
	public class TestMailItemResponse : Response
    {
        public TestMailItemResponse()
        {
        }
    }

	//-------------------------
	public class PromotionGameInfoUpdateRequest : Request
	{
		public PromotionGameInfoUpdateRequest()
		{
		} 
		/// <summary>
		/// Same three fields and types as PromotionInfoRequest, with UserKey again a string.
		/// </summary>
		public int ServerID                                         { get; set; }
		public string UserKey                                       { get; set; }
		public long UserSN                                          { get; set; }
	}

    //---------------------
    
    public class ServerStatus
    {
        public ServerStatus()
        {
        }

        /// <summary>
        /// ServerId is a short, narrower than the int server id fields elsewhere, so values above
        /// 32767 do not fit. Status is a byte and Dau an int.
        /// </summary>
        public short          ServerId                              { get; set; }
        public byte           Status                                { get; set; }
        public int            Dau                                   { get; set; }
    }

    //-------------------------
    public class ServerStatusResponse : Response
    {
        public ServerStatusResponse()
        {
        }

		/// <summary>
		/// serverStatus starts with a lower-case letter, unlike the other list properties, and is
		/// null until assigned.
		/// </summary>
		public System.Collections.Generic.List<ServerStatus> serverStatus    { get; set; }
    }
    
}

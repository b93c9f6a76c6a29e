/// <summary>
/// Compile-time constants for the game's SDK and channel integrations: numeric channel, platform
/// and result codes, per-channel strings (labels, package names, symbol lists, plugin paths, store
/// URLs), third-party ids, keys and endpoints, and text fragments for share posts. The class has no
/// state and no methods, and every member is const, so the C# compiler copies each value into the
/// code that reads it; a changed value only takes effect in assemblies rebuilt against it. Several
/// groups run in parallel by name suffix, for example CHANNEL_CODE_MI, CHANNEL_STR_MI, PNAME_MI,
/// DEFINE_MI and FILENAME_MI, but the groups do not cover the same channels.
/// </summary>
public static class SDKConst
{
	/// <summary>
	/// Held as a string, not an int, so a numeric comparison needs parsing first; it is separate
	/// from the int channel codes even where the digits coincide.
	/// </summary>
	public const string VN_VERSION_CODE = "51";
	/// <summary>
	/// Platform ids are 1 and 2; a platform field left at the int default of 0 matches neither.
	/// </summary>
	public const int PLATFORM_IOS = 1;
	public const int PLATFORM_AND = 2;
	/// <summary>
	/// NONE is 0, the same as default(int), so an int channel field that was never assigned
	/// compares equal to NONE.
	/// </summary>
	public const int CHANNEL_CODE_NONE = 0;
	/// <summary>
	/// Channel codes are neither in numeric order nor in one block, and every CHANNEL_CODE value
	/// here is distinct; a new code must avoid all of them, and a switch over these constants would
	/// reject two equal case labels at compile time.
	/// </summary>
	public const int CHANNEL_CODE_UC = 7;
	public const int CHANNEL_CODE_360 = 104;

	public const int CHANNEL_CODE_Anzhi = 113;
	public const int CHANNEL_CODE_YYH = 114;
	public const int CHANNEL_CODE_BAIDU = 116;
	public const int CHANNEL_CODE_kupai = 124;
	public const int CHANNEL_CODE_dangle = 125;
	public const int CHANNEL_CODE_huawei = 129;
	public const int CHANNEL_CODE_zgdx = 131;
	public const int CHANNEL_CODE_jinli = 132;
	public const int CHANNEL_CODE_Lenovo = 137;
	public const int CHANNEL_CODE_37wanMZ = 141;
	public const int CHANNEL_CODE_zgyd = 143;
	public const int CHANNEL_CODE_Mzw = 145;
	public const int CHANNEL_CODE_oppo = 148;
	public const int CHANNEL_CODE_PPS = 151;
	public const int CHANNEL_CODE_Pptv = 152;
	public const int CHANNEL_CODE_qidian = 153;
	public const int CHANNEL_CODE_Sogou = 159;
	public const int CHANNEL_CODE_zglt = 162;
	public const int CHANNEL_CODE_vivo = 164;
	public const int CHANNEL_CODE_WDJ = 165;
	public const int CHANNEL_CODE_MI = 169;
	public const int CHANNEL_CODE_xunlei = 170;
	public const int CHANNEL_CODE_yg = 171;
	public const int CHANNEL_CODE_QQ = 174;
	/// <summary>
	/// These three come after 174 in the listing but take 103, 102 and 101, so finding a free
	/// number means checking the whole group, not the last line.
	/// </summary>
	public const int CHANNEL_CODE_ccpay = 103;
	public const int CHANNEL_CODE_23QMYX = 102;
	public const int CHANNEL_CODE_6KWAN = 101;
	public const int CHANNEL_CODE_HM = 182;
	/// <summary>
	/// 201 to 210 form their own run, skipping 205 and 209; dangle_ios at 206 is a separate code
	/// from dangle at 125, so one store name can carry two codes.
	/// </summary>
	public const int CHANNEL_CODE_iTools = 201;
	public const int CHANNEL_CODE_XY = 202;
	public const int CHANNEL_CODE_TBT = 203;
	public const int CHANNEL_CODE_i4 = 204;
	public const int CHANNEL_CODE_dangle_ios = 206;
	public const int CHANNEL_CODE_KY = 207;
	public const int CHANNEL_CODE_91 = 208;
	public const int CHANNEL_CODE_PP = 210;

	/// <summary>
	/// 60 stands alone, outside both the 38 to 54 run and the codes from 101 upward.
	/// </summary>
	public const int CHANNEL_CODE_GAMEONE = 60;

	/// <summary>
	/// The 38 to 48 run mixes CIB entries with FB at 41 and IAPPPAY at 45; 46 and 49 are not
	/// assigned in this class, and LJ takes 50.
	/// </summary>
	public const int CHANNEL_CODE_CIB_VN_IOS = 38;
	public const int CHANNEL_CODE_CIB_VN_ANDROID = 39;
	public const int CHANNEL_CODE_CIB_JALNOREX = 40;
	public const int CHANNEL_CODE_CIB_ID = 47;
	public const int CHANNEL_CODE_CIB_MM = 48;
	public const int CHANNEL_CODE_FB = 41;
	public const int CHANNEL_CODE_CIB_ANDROID = 42;
	public const int CHANNEL_CODE_CIB_IOS = 43;
	public const int CHANNEL_CODE_CIB = 44;
	public const int CHANNEL_CODE_IAPPPAY	= 45;
	public const int CHANNEL_CODE_LJ		= 50;
			
	/// <summary>
	/// The DORSALIO codes 51, 52 and 54 surround KF at 53, so the group is not contiguous.
	/// </summary>
	public const int CHANNEL_CODE_DORSALIO_APPSTORE	= 51;
	public const int CHANNEL_CODE_DORSALIO_ANDROID	= 52;
	public const int CHANNEL_CODE_KF			= 53;
	public const int CHANNEL_CODE_DORSALIO_IOS		= 54;
			
	/// <summary>
	/// Success is 0 in all four result families, so a zero test detects success in any of them; the
	/// other numbers mean different things per family.
	/// </summary>
	public const int REGISTER_RESULT_SUCCESSFULLY = 0;
	public const int REGISTER_RESULT_CANCELL = 1;
	public const int REGISTER_RESULT_FAILED = 2;
	public const int REGISTER_RESULT_SAMENAME = 3;
			
	public const int LOGIN_RESULT_SUCCESSFULLY = 0;
	public const int LOGIN_RESULT_CANCELL = 1;
	public const int LOGIN_RESULT_FAILED = 2;
			
	/// <summary>
	/// Init failure is 1 here, while the REGISTER, LOGIN and PURCHASE families use 1 for cancel and
	/// 2 for failure, so an init result must be checked against this constant, not against another
	/// family's FAILED value of 2.
	/// </summary>
	public const int PURCHASE_INIT_RESULT_SUCCESSFULLY = 0;
	public const int PURCHASE_INIT_RESULT_FAILED = 1;
			
	/// <summary>
	/// 3 means WAITING for a purchase but SAMENAME for a register result, so a result code has to
	/// be read together with the kind of call that produced it.
	/// </summary>
	public const int PURCHASE_RESULT_SUCCESSFULLY = 0;
	public const int PURCHASE_RESULT_CANCELL = 1;
	public const int PURCHASE_RESULT_FAILED = 2;
	public const int PURCHASE_RESULT_WAITING = 3;
			
	/// <summary>
	/// App id and key form a pair; the Jalnorex symbol lists carry CHANNEL_CODE_CIB_APPSFLYER, the
	/// symbol that matches this pair by name.
	/// </summary>
	public const string APPSFLYER_APPID = "YOUR_APPSFLYER_APPID";
	public const string APPSFLYER_KEY = "YOUR_APPSFLYER_KEY";
			
	/// <summary>
	/// An unsuffixed property id and an _IOS one split by platform; the currency value follows the
	/// ISO 4217 three-letter form.
	/// </summary>
	public const string GOOGLE_PROPERTY_ID 		= "YOUR_GOOGLE_PROPERTY_ID";
	public const string GOOGLE_PROPERTY_ID_IOS 	= "YOUR_GOOGLE_PROPERTY_ID_IOS";
	public const string GOOGLE_CURRENCY_CODE 	= "USD";
			
	public const string VN_BRISAVIO_APP_ID 			= "YOUR_VN_BRISAVIO_APP_ID";
	public const int    VN_BRISAVIO_GAME_ID 		= 0;
	/// <summary>
	/// The refill and check endpoints share host and path prefix and differ only in the final
	/// segment.
	/// </summary>
	public const string VN_BRISAVIO_REFILL_URL  	= "http://payapi.example/dpay/showNotify";
	public const string VN_CHECK_SHOW_URL  			= "http://payapi.example/dpay/chkshownotify";
	
	public const int MM_MERCHANTID = 0;
	/// <summary>
	/// Each market has a test and a live payment URL; the MM and ID test constants hold the same
	/// string, so either test choice reaches one endpoint.
	/// </summary>
	public const string GV_MM_TEST_URL = "http://dev-id.gudangvoucher.com/payment.php";
	public const string GV_MM_URL = "https://www.evoucher.com.mm/payment.php";
	
	/// <summary>
	/// Same layout as the MM group: a merchant id plus test and live URLs.
	/// </summary>
	public const int ID_MERCHANTID = 0;
	public const string GV_ID_TEST_URL = "http://dev-id.gudangvoucher.com/payment.php";
	public const string GV_ID_URL = "https://www.gudangvoucher.com/payment.php";

	//Document Id
	public const string PARTNER_CODE = "DESTINYOFTHRONES";
	//Merchant Code
	public const string WALLET_PAYMENT_MERCHANT_CODE = "DestinyOfThrones";
	//Merchant Key
	public const string WALLET_PAYMENT_MERCHANT_KEY = "YOUR_WALLET_PAYMENT_MERCHANT_KEY";
	/// <summary>
	/// A second merchant code and key, distinct from the WALLET_PAYMENT pair; keep each key with
	/// its own code.
	/// </summary>
	public const string PAYMENT_MERCHANT_CODE = "DestinyOfThronesRefillCenter";
	public const string PAYMENT_MERCHANT_KEY = "YOUR_PAYMENT_MERCHANT_KEY";
	
	/// <summary>
	/// PNAME_JALNOREX, PNAME_JALNOREX_VN and PNAME_JALNOREX_MM repeat the package ids inside the
	/// matching _ANDROID links, so renaming a package means editing both places.
	/// </summary>
	public const string APP_LINK_JALNOREX_ANDROID 	= "https://play.google.com/store/apps/details?id=com.jalnorex.dot";
	public const string APP_LINK_JALNOREX_IOS 		= "https://itunes.apple.com/MY/app/id1062507721?mt=8";
	public const string	APP_LINK_VN_ANDROID			= "https://play.google.com/store/apps/details?id=vn.jalnorex.dot";
	public const string APP_LINK_VN_IOS				= "https://itunes.apple.com/VN/app/id1101561686?mt=8";
	public const string APP_LINK_MM_ANDROID			= "https://play.google.com/store/apps/details?id=com.alribex.dot";

	/// <summary>
	/// One FB link for each of the five APP_LINK combinations above; neither group has an MM iOS or
	/// an ID entry.
	/// </summary>
	public const string FB_APP_LINK_JALNOREX_ANDROID = "https://fb.me/1269353886458712";
	public const string FB_APP_LINK_JALNOREX_IOS 	 = "https://fb.me/1274032732657494";
	public const string FB_APP_LINK_VN_ANDROID 		 = "https://fb.me/1582053051811876";
	public const string FB_APP_LINK_VN_IOS			 = "https://fb.me/1582197971797384";
	public const string FB_APP_LINK_MM_ANDROID		 = "https://fb.me/1081636395298476";
	
	/// <summary>
	/// Four share images, one each for invite, win, reward and level-up posts, all under one folder
	/// path.
	/// </summary>
	public const string FB_INVITE_IMAGE_LINK			= "http://cdn.gamesite.example/files/DOT/image/inviteimg.jpg";
	public const string FB_SHARE_WINNER_IMAGE_LINK		= "http://cdn.gamesite.example/files/DOT/image/winner.jpg";
	public const string FB_SHARE_REWARD_IMAGE_LINK		= "http://cdn.gamesite.example/files/DOT/image/gachaimg.jpg";
	public const string FB_SHARE_LEVELUP_IMAGE_LINK		= "http://cdn.gamesite.example/files/DOT/image/lvlupimg.jpg";
		
	/// <summary>
	/// Share kinds run from 1 to 3; 0 is not a share type here.
	/// </summary>
	public const int shareTypeLevelUp   = 1;
	public const int shareTypeGetReward = 2;
	public const int shareTypeWinMatch  = 3;
	
	/// <summary>
	/// Fragments carry their own spaces for concatenation: &lt;player&gt; + HERO_1 + &lt;item&gt; +
	/// HERO_2 gives "&lt;player&gt; has won &lt;item&gt; from a Gacha box", while HERO_3 follows
	/// the name directly and needs no item.
	/// </summary>
	public const string FB_SHARE_TITLE_GET_HERO_1		= " has won ";
	public const string FB_SHARE_TITLE_GET_HERO_2		= " from a Gacha box";
	public const string FB_SHARE_TITLE_GET_HERO_3		= " has won some reward from a Gacha box";
	public const string FB_SHARE_CONTENT_GET_HERO		= " Try your luck to obtain limited edition heroes, valuable skins and many more!";
	
	
	
	/// <summary>
	/// Example: "&lt;player&gt;" + TITLE_LEVEL_UP + "12" gives "&lt;player&gt; has Leveled up to
	/// LVL 12"; the content is CONTENT_LEVEL_UP_1 + name + CONTENT_LEVEL_UP_2, wrapping the name in
	/// the middle.
	/// </summary>
	public const string FB_SHARE_TITLE_LEVEL_UP			= " has Leveled up to LVL ";
	public const string FB_SHARE_CONTENT_LEVEL_UP_1		= "Join ";
	public const string FB_SHARE_CONTENT_LEVEL_UP_2		= " in Destiny of Thrones. Level up to gain several rewards and benefits!";
	
	/// <summary>
	/// The win title begins with a space so it can follow a name; the win content is a complete
	/// sentence with nothing inserted.
	/// </summary>
	public const string FB_SHARE_TITLE_WIN				= " has just won a match";
	public const string FB_SHARE_CONTENT_WIN			= "Play Destiny of Thrones and show off your pro skills as you challenge other players around the world!";
	
	/// <summary>
	/// App keys split by platform, an unsuffixed one and an _IOS one, as with the Google property
	/// ids.
	/// </summary>
	public const string UMSDK_APPKEY = "YOUR_UMSDK_APPKEY";
	public const string UMSDK_APPKEY_IOS = "YOUR_UMSDK_APPKEY_IOS";

	public const string UMSHARE_URL= "http://www.gamesite.example/";
	/// <summary>
	/// The QQ pair and the WECHAT pair are each an id with its matching key or secret, so each pair
	/// changes together.
	/// </summary>
	public const string UMSHARE_QQ_APPID = "YOUR_UMSHARE_QQ_APPID";
	public const string UMSHARE_QQ_APPKEY = "YOUR_UMSHARE_QQ_APPKEY";
	public const string UMSHARE_WECHAT_APPID = "YOUR_UMSHARE_WECHAT_APPID";
	public const string UMSHARE_WECHAT_SECRET = "YOUR_UMSHARE_WECHAT_SECRET";

	/// <summary>
	/// Android key and secret for SMSSDK, mirrored by the _IOS pair below.
	/// </summary>
	public const string SMSSDK_APPKEY_ANDROID  = "YOUR_SMSSDK_APPKEY_ANDROID";
	public const string SMSSDK_SECRET_ANDROID  = "YOUR_SMSSDK_SECRET_ANDROID";
	
	/// <summary>
	/// Kept as text, not an int, and shared by both platforms since it carries no _ANDROID or _IOS
	/// suffix.
	/// </summary>
	public const string SMSSDK_ZONE 	      = "86";

	public const string SMSSDK_APPKEY_IOS  = "YOUR_SMSSDK_APPKEY_IOS";
	public const string SMSSDK_SECRET_IOS  = "YOUR_SMSSDK_SECRET_IOS";

	/// <summary>
	/// Matches by name the CHANNEL_CODE_DATAEYE symbol, which appears in every DEFINE_ list except
	/// the six Jalnorex ones.
	/// </summary>
	public const string DATAEYE_APPID = "YOUR_DATAEYE_APPID";

	/// <summary>
	/// Each CHANNEL_STR value is the exact text of its own name suffix; MELSAVO has a string but no
	/// CHANNEL_CODE_MELSAVO, and its symbol list names CHANNEL_CODE_IAPPPAY instead.
	/// </summary>
	public const string CHANNEL_STR_MELSAVO = "MELSAVO";
	public const string CHANNEL_STR_LJ	  = "LJ";
	public const string CHANNEL_STR_UC    = "UC";
	public const string CHANNEL_STR_360   = "360";
	public const string CHANNEL_STR_MI    = "MI";
	public const string CHANNEL_STR_BAIDU = "BAIDU";
	public const string CHANNEL_STR_KF    = "KF";
	public const string CHANNEL_STR_QQ    = "QQ";
	public const string CHANNEL_STR_HUAWEI = "HUAWEI";
	public const string CHANNEL_STR_VIVO   = "VIVO";
	public const string CHANNEL_STR_CCPAY  = "CCPAY";
	public const string CHANNEL_STR_23QMYX = "23QMYX";
	public const string CHANNEL_STR_6KWAN  = "6KWAN";
	public const string CHANNEL_STR_WDJ    = "WDJ";
	public const string CHANNEL_STR_DORSALIO_ANDROID    = "DORSALIO_ANDROID";
	public const string CHANNEL_STR_DORSALIO_APPSTORE    = "DORSALIO_APPSTORE";
	public const string CHANNEL_STR_DORSALIO_IOS    = "DORSALIO_IOS";

	/// <summary>
	/// Labels are lower case and several differ from their suffix, such as YYB, YYH, BAIDU, LENOVO
	/// and WDJ, so match a label by value, not by constant name.
	/// </summary>
	public const string LJ_CHANNEL_LABEL_XIAOMI		= "xiaomi";
	public const string LJ_CHANNEL_LABEL_YYB		= "tencenty";
	public const string LJ_CHANNEL_LABEL_4399		= "4399";
	public const string LJ_CHANNEL_LABEL_MEIZU		= "meizu";
	public const string LJ_CHANNEL_LABEL_CHUYOU		= "chuyou";
	public const string LJ_CHANNEL_LABEL_GUOPAN		= "guopan";
	public const string LJ_CHANNEL_LABEL_OPPO		= "oppo";
	public const string LJ_CHANNEL_LABEL_SOGOU		= "sogou";
	public const string LJ_CHANNEL_LABEL_YOUMI		= "youmi";
	public const string LJ_CHANNEL_LABEL_LESHI		= "leshi";
	public const string LJ_CHANNEL_LABEL_YXT		= "yunxiaotang";
	public const string LJ_CHANNEL_LABEL_YOUKU   	= "youku";
	public const string LJ_CHANNEL_LABEL_ANZHI   	= "anzhi";
	public const string LJ_CHANNEL_LABEL_YYH   		= "appchina";
	public const string LJ_CHANNEL_LABEL_DANGLE   	= "dangle";
	public const string LJ_CHANNEL_LABEL_IGAME   	= "igame";
	public const string LJ_CHANNEL_LABEL_BAIDU   	= "baidumobilegame";
	public const string LJ_CHANNEL_LABEL_LENOVO   	= "lenovoopenid";
	public const string LJ_CHANNEL_LABEL_WDJ   		= "wandoujia";
	public const string LJ_CHANNEL_LABEL_JINLI   	= "jinli";
	public const string LJ_CHANNEL_LABEL_XY   		= "xy";	
	public const string LJ_CHANNEL_LABEL_HMW   		= "haimawan";
	public const string LJ_CHANNEL_LABEL_KY   		= "ky";
	public const string LJ_CHANNEL_LABEL_LE8   		= "le8";
	public const string LJ_CHANNEL_LABEL_IAPPLE		= "iapple";
	public const string LJ_CHANNEL_LABEL_ITOOLS		= "itools";
	/// <summary>
	/// dangle4 and dangle are separate labels; a prefix match on "dangle" would catch both.
	/// </summary>
	public const string LJ_CHANNEL_LABEL_DANGLE4   	= "dangle4";
	
	/// <summary>
	/// Store page URLs per channel; CHANNEL_URL_MI and CHANNEL_URL_WDJ embed the same package ids
	/// as PNAME_MI and PNAME_WDJ.
	/// </summary>
	public const string	CHANNEL_URL_BAIDU  	 = "http://shouji.baidu.com/game/9966342.html";
	public const string	CHANNEL_URL_360  	 = "http://zhushou.360.cn/detail/index/soft_id/3163557";
	public const string	CHANNEL_URL_UC  	 = "http://www.9game.cn/dtxy1/";
	public const string	CHANNEL_URL_MI  	 = "http://app.mi.com/details?id=com.melsavo.android.dotaxiyou.mi";
	public const string	CHANNEL_URL_QQ  	 = "http://a.app.qq.com/o/simple.jsp?pkgname=com.tencent.tmgp.dotaxiyou.melsavo.android";
	public const string	CHANNEL_URL_HUAWEI   = "http://app.hicloud.com/app/C10383643";
	public const string	CHANNEL_URL_OPPO   	 = "http://wap.game.oppomobile.com/game/index/gameId/110565254/sourceCode/2001/clickIndex/1";
	public const string	CHANNEL_URL_LENOVO   = "http://www.lenovomm.com/appdetail/com.melsavo.android.dotaxiyou.lenovo/0";
	public const string	CHANNEL_URL_JINLI    = "http://game.gionee.com/Front/Game/detail/?from=gn&id=6388";
	public const string	CHANNEL_URL_WDJ      = "http://www.wandoujia.com/apps/com.melsavo.android.dotaxiyou.wdj";
	public const string	CHANNEL_URL_YOUKU    = "";
	public const string	CHANNEL_URL_4399     = "http://a.4399.cn/game-id-90801.html";
	public const string	CHANNEL_URL_SOUGOU   = "http://shouyou.sogou.com/game-detail-wan_2127.html";
	public const string	CHANNEL_URL_MEIZU   = "http://app.flyme.cn/games/public/detail?package_name=com.melsavo.android.dotaxiyou.mz";
	public const string	CHANNEL_URL_DIANXIN   = "http://www.play.cn/game/gamedetail/5083185.htm";
	public const string	CHANNEL_URL_DANGLE   = "http://3g.d.cn/daotaxiyou";
	public const string	CHANNEL_URL_XY   	= "http://wap.xyzs.com/app/com.melsavo.dota";
	public const string	CHANNEL_URL_ITOOLS   = "http://m.itools.cn/index.php?m=details&id=12116";
	public const string	CHANNEL_URL_YXT   	 = "http://www.yxtsy.com/app/5028.htm";
	public const string	CHANNEL_URL_07073    = "http://www.07073sy.com/ands.html?kw=%E5%88%80%E5%A1%94%E8%A5%BF%E6%B8%B8";
	public const string	CHANNEL_URL_YYH    	 = "http://m.appchina.com/app/com.melsavo.android.dotaxiyou.yyh";
	public const string	CHANNEL_URL_GUOPAN 	 = "http://m.guopan.cn/dtxy/";
	public const string	CHANNEL_URL_IAPPLE 	 = "http://apps.iiapple.com/app/?soft_id=7000545";
	public const string	CHANNEL_URL_KUAIYONG  = "http://app.m.kuaiyong.com/view/com.melsavo.ios.dotaxiyou.ky";
	public const string	CHANNEL_URL_HAIMA  	  = "http://game.haimawan.com/Details.aspx?fromPage=webgame&sw_id=1B088132-846C-4A9B-99D2-F558CE48377B&t=0";
	public const string	CHANNEL_URL_QM  	  = "http://m.17168.com//index.php?act=morewonderful.getAppGameDetail&game_id=100023";
	public const string	CHANNEL_URL_6KWAN     = "http://www.6kw.com/games/34154.html";
	public const string	CHANNEL_URL_LESHI  	  = "http://game.letvstore.com/h5/detail/128731.html";
	public const string	CHANNEL_URL_OUWAN  	  = "http://m.ouwan.com/game/detail/11256/?q=%E5%88%80%E5%A1%94%E8%A5%BF%E6%B8%B8&from=search";

	/// <summary>
	/// Package or bundle identifiers in reverse-domain form, one per channel build; several of them
	/// reappear inside the APP_LINK and CHANNEL_URL strings above.
	/// </summary>
	public const string PNAME_MELSAVO	= "com.melsavo.dota";
	public const string PNAME_LJ   	= "com.ljapps.p1547";
	public const string PNAME_UC    = "com.melsavo.android.dotaxiyou.uc";
	public const string PNAME_WDJ   = "com.melsavo.android.dotaxiyou.wdj";
	public const string PNAME_MI    = "com.melsavo.android.dotaxiyou.mi";
	public const string PNAME_QQ    = "com.tencent.tmgp.dorsalio.dotaxiyou";
	public const string PNAME_360   = "com.melsavo.android.dotaxiyou.qihoo";
	public const string PNAME_BAIDU = "com.melsavo.android.dotaxiyou.baidu";
	public const string PNAME_KF    = "com.dorsalio.android.dotaxiyou.kf";
	public const string PNAME_HUAWEI    = "com.melsavo.android.dotaxiyou.huawei";
	public const string PNAME_VIVO   	= "com.melsavo.android.dotaxiyou.vivo";
	public const string PNAME_CCPAY   	= "com.melsavo.android.dotaxiyou.ccpay";
	public const string PNAME_23QMYX   	= "com.melsavo.android.dotaxiyou.qmyx";
	public const string PNAME_6KWAN   	= "com.melsavo.android.dotaxiyou.6kwan";
	
	public const string PNAME_JALNOREX    = "com.jalnorex.dot";
	public const string PNAME_JALNOREX_VN = "vn.jalnorex.dot";
	public const string PNAME_JALNOREX_MM = "com.alribex.dot";
	public const string PNAME_JALNOREX_ID = "com.alribex.iddot";
	
	public const string PNAME_DORSALIO_ANDROID = "com.dorsalio.android.dotaxiyou";
	public const string PNAME_DORSALIO_APPSTORE = "com.dorsalio.cmgedtxy";
	public const string PNAME_DORSALIO_IOS = "com.dorsalio.ios.dotaxiyou";
	
	/// <summary>
	/// Each DEFINE_ value is a list of symbol names separated by semicolons with no spaces. Names
	/// inside the string are plain text: CHANNEL_CODE_IAPPPAY here is not tied to the int constant
	/// of that name, and renaming one leaves the other unchanged. UNITY_YUNVAVIDEO appears in every
	/// DEFINE_ list.
	/// </summary>
	public const string DEFINE_MELSAVO	   = "CHANNEL_CODE_IAPPPAY;UNITY_YUNVAVIDEO;CHANNEL_CODE_SMS;CHANNEL_CODE_DATAEYE";
	public const string DEFINE_UC    	   = "CHANNEL_CODE_UC;UNITY_YUNVAVIDEO;CHANNEL_CODE_DATAEYE";
	public const string DEFINE_WDJ   	   = "CHANNEL_CODE_WDJ;UNITY_YUNVAVIDEO;CHANNEL_CODE_DATAEYE";
	public const string DEFINE_LJ   	   = "CHANNEL_CODE_LJ;UNITY_YUNVAVIDEO;CHANNEL_CODE_DATAEYE";
	/// <summary>
	/// From here the channel symbol comes last, while MELSAVO, UC, WDJ and LJ put it first, so a
	/// reader of these lists cannot take the channel from a fixed position.
	/// </summary>
	public const string DEFINE_MI    	   = "UNITY_YUNVAVIDEO;CHANNEL_CODE_DATAEYE;CHANNEL_CODE_MI";
	public const string DEFINE_QQ    	   = "UNITY_YUNVAVIDEO;CHANNEL_CODE_DATAEYE;CHANNEL_CODE_QQ";
	public const string DEFINE_360   	   = "UNITY_YUNVAVIDEO;CHANNEL_CODE_DATAEYE;CHANNEL_CODE_360";
	public const string DEFINE_BAIDU 	   = "UNITY_YUNVAVIDEO;CHANNEL_CODE_DATAEYE;CHANNEL_CODE_BAIDU";
	public const string DEFINE_KF    	   = "UNITY_YUNVAVIDEO;CHANNEL_CODE_DATAEYE;CHANNEL_CODE_KF";
	/// <summary>
	/// The symbol is CHANNEL_CODE_HUAWEI in upper case while the int constant is
	/// CHANNEL_CODE_huawei; symbol names are case-sensitive, as with VIVO and vivo.
	/// </summary>
	public const string DEFINE_HUAWEI      = "UNITY_YUNVAVIDEO;CHANNEL_CODE_DATAEYE;CHANNEL_CODE_HUAWEI";
	public const string DEFINE_VIVO   	   = "UNITY_YUNVAVIDEO;CHANNEL_CODE_DATAEYE;CHANNEL_CODE_VIVO";
	public const string DEFINE_CCPAY   	   = "UNITY_YUNVAVIDEO;CHANNEL_CODE_DATAEYE;CHANNEL_CODE_CCPAY";
	public const string DEFINE_23QMYX   	= "UNITY_YUNVAVIDEO;CHANNEL_CODE_DATAEYE;CHANNEL_CODE_23QMYX";
	public const string DEFINE_6KWAN   		= "UNITY_YUNVAVIDEO;CHANNEL_CODE_DATAEYE;CHANNEL_CODE_6KWAN";
	/// <summary>
	/// Jalnorex defines switch on the CIB, AppsFlyer, Google Analytics, Facebook and Tapjoy
	/// integrations together.
	/// </summary>
	public const string DEFINE_JALNOREX    = "CHANNEL_CODE_CIB;CHANNEL_CODE_CIB_JALNOREX;UNITY_YUNVAVIDEO;CHANNEL_CODE_CIB_APPSFLYER;CHANNEL_CODE_CIB_GOOGLE_ANALYTICS;CHANNEL_CODE_CIB_FACEBOOK;CHANNEL_CODE_CIB_TAPJOY";
	/// <summary>
	/// The iOS list is the base Jalnorex list with UNITY_APPSTORE appended; the VN pair below
	/// follows the same rule.
	/// </summary>
	public const string DEFINE_JALNOREX_IOS= "CHANNEL_CODE_CIB;CHANNEL_CODE_CIB_JALNOREX;UNITY_YUNVAVIDEO;CHANNEL_CODE_CIB_APPSFLYER;CHANNEL_CODE_CIB_GOOGLE_ANALYTICS;CHANNEL_CODE_CIB_FACEBOOK;CHANNEL_CODE_CIB_TAPJOY;UNITY_APPSTORE";
	/// <summary>
	/// VN lists are the base lists with CHANNEL_CODE_CIB_VN put in front.
	/// </summary>
	public const string DEFINE_JALNOREX_VN = "CHANNEL_CODE_CIB_VN;CHANNEL_CODE_CIB;CHANNEL_CODE_CIB_JALNOREX;UNITY_YUNVAVIDEO;CHANNEL_CODE_CIB_APPSFLYER;CHANNEL_CODE_CIB_GOOGLE_ANALYTICS;CHANNEL_CODE_CIB_FACEBOOK;CHANNEL_CODE_CIB_TAPJOY";
	public const string DEFINE_JALNOREX_IOS_VN = "CHANNEL_CODE_CIB_VN;CHANNEL_CODE_CIB;CHANNEL_CODE_CIB_JALNOREX;UNITY_YUNVAVIDEO;CHANNEL_CODE_CIB_APPSFLYER;CHANNEL_CODE_CIB_GOOGLE_ANALYTICS;CHANNEL_CODE_CIB_FACEBOOK;CHANNEL_CODE_CIB_TAPJOY;UNITY_APPSTORE";
	/// <summary>
	/// The MM and ID variants leave out the Google Analytics symbol, unlike the other Jalnorex
	/// builds.
	/// </summary>
	public const string DEFINE_JALNOREX_MM = "CHANNEL_CODE_CIB_MM;CHANNEL_CODE_CIB_TAPJOY;CHANNEL_CODE_CIB;CHANNEL_CODE_CIB_JALNOREX;UNITY_YUNVAVIDEO;CHANNEL_CODE_CIB_APPSFLYER;CHANNEL_CODE_CIB_FACEBOOK";
	/// <summary>
	/// Identical to the MM list except the first symbol, CHANNEL_CODE_CIB_ID in place of
	/// CHANNEL_CODE_CIB_MM.
	/// </summary>
	public const string DEFINE_JALNOREX_ID = "CHANNEL_CODE_CIB_ID;CHANNEL_CODE_CIB_TAPJOY;CHANNEL_CODE_CIB;CHANNEL_CODE_CIB_JALNOREX;UNITY_YUNVAVIDEO;CHANNEL_CODE_CIB_APPSFLYER;CHANNEL_CODE_CIB_FACEBOOK";
	
	/// <summary>
	/// UNITY_APPSTORE is absent from these three lists, the APPSTORE and IOS ones included; only
	/// the two Jalnorex iOS lists contain it.
	/// </summary>
	public const string DEFINE_DORSALIO_ANDROID    	   = "UNITY_YUNVAVIDEO;CHANNEL_CODE_DATAEYE;CHANNEL_CODE_DORSALIO_ANDROID";
	public const string DEFINE_DORSALIO_APPSTORE   	   = "UNITY_YUNVAVIDEO;CHANNEL_CODE_DATAEYE;CHANNEL_CODE_DORSALIO_APPSTORE";
	public const string DEFINE_DORSALIO_IOS   	   = "UNITY_YUNVAVIDEO;CHANNEL_CODE_DATAEYE;CHANNEL_CODE_DORSALIO_IOS";
	
	/// <summary>
	/// The second constant is the file-name part of the first path, so renaming the file means
	/// editing both.
	/// </summary>
	public const string FILENAME_IOS_UMENG  = "iosmuds/UMeng/UMGameAnalyticsLibForiOS.dll";
	public const string FILENAME_IOS_UMENGDLL  = "UMGameAnalyticsLibForiOS.dll";
	
	/// <summary>
	/// Channel plugin paths without extension: the four Jalnorex ones under SDKPlugins/CIB, the
	/// rest under SDKPlugins/Melsavo, with no entry for DORSALIO_APPSTORE or DORSALIO_IOS. The
	/// MELSAVO path ends in Android_Iapppay, matching the CHANNEL_CODE_IAPPPAY symbol in
	/// DEFINE_MELSAVO.
	/// </summary>
	public const string FILENAME_MELSAVO     = "SDKPlugins/Melsavo/Android_Iapppay";
	public const string FILENAME_LJ     = "SDKPlugins/Melsavo/Android_LJ";
	public const string FILENAME_UC     = "SDKPlugins/Melsavo/Android_UC";
	public const string FILENAME_WDJ    = "SDKPlugins/Melsavo/Android_WDJ";
	public const string FILENAME_MI     = "SDKPlugins/Melsavo/Android_MI";
	public const string FILENAME_QQ     = "SDKPlugins/Melsavo/Android_QQ";
	public const string FILENAME_360    = "SDKPlugins/Melsavo/Android_360";
	public const string FILENAME_BAIDU  = "SDKPlugins/Melsavo/Android_BAIDU";
	public const string FILENAME_KF     = "SDKPlugins/Melsavo/Android_KF";
	public const string FILENAME_DORSALIO_ANDROID     = "SDKPlugins/Melsavo/Android_DORSALIO";
	public const string FILENAME_JALNOREX     = "SDKPlugins/CIB/JalnoRex";
	public const string FILENAME_JALNOREX_VN  = "SDKPlugins/CIB/JalnoRex_VN";
	public const string FILENAME_JALNOREX_MM  = "SDKPlugins/CIB/JalnoRex_MM";
	public const string FILENAME_JALNOREX_ID  = "SDKPlugins/CIB/JalnoRex_ID";
	public const string FILENAME_HUAWEI    = "SDKPlugins/Melsavo/Android_HUAWEI";
	public const string FILENAME_VIVO      = "SDKPlugins/Melsavo/Android_VIVO";
	public const string FILENAME_CCPAY     = "SDKPlugins/Melsavo/Android_CCPAY";
	public const string FILENAME_23QMYX    = "SDKPlugins/Melsavo/Android_23QMYX";
	public const string FILENAME_6KWAN     = "SDKPlugins/Melsavo/Android_6Kwan";
	
	/// <summary>
	/// The APPSTORE values are all strings, so version and number fields keep their exact text.
	/// </summary>
	public const string DORSALIO_APPSTORE_APPKEY = "YOUR_DORSALIO_APPSTORE_APPKEY";
	public const string DORSALIO_APPSTORE_GAMENAME = "DOTAXIYOU";
	public const string DORSALIO_APPSTORE_GAMEVER = "1.6.1";
	public const string DORSALIO_APPSTORE_EMAIL = "support@gamesite.example";
	public const string DORSALIO_APPSTORE_PHONE = "4000000000";
	
	
	/// <summary>
	/// BAIDU_APPID is an int while MI_APPID and the other app ids below are strings, so each must
	/// be handed over in the type its constant has.
	/// </summary>
	public const int  BAIDU_APPID   = 0;
	public const string  BAIDU_APPKEY  = "YOUR_BAIDU_APPKEY";
	
	public const string MI_APPID = "YOUR_MI_APPID";
	public const string MI_APPKEY = "YOUR_MI_APPKEY";
	
	/// <summary>
	/// QQ_LOGIN (2) and WX_LOGIN (1) are distinct login kinds; QQ_LOGIN_TYPE holds 0, equal to
	/// neither.
	/// </summary>
	public const int QQ_LOGIN_TYPE = 0;
	public const int QQ_LOGIN = 2;
	public const int WX_LOGIN = 1;

	//腾讯应用宝
	public const string QQ_APPKEY = "YOUR_QQ_APPKEY";
	public const string WX_APPKEY = "YOUR_WX_APPKEY";
	public const string OFFERID  = "YOUR_OFFERID";
	
	public const string HUAWEI_APP_ID  = "YOUR_HUAWEI_APP_ID";
	public const string HUAWEI_BUO_SECRET  = "YOUR_HUAWEI_BUO_SECRET";
	public const string HUAWEI_PAY_ID  = "YOUR_HUAWEI_PAY_ID";
	public const string COMPANY_NAME  = "示例工作室";
	
	public const string VIVO_APP_ID = "YOUR_VIVO_APP_ID";
	
	/// <summary>
	/// The leading underscore is needed because a C# identifier cannot begin with a digit.
	/// </summary>
	public const string _6KWAN_APP_ID = "YOUR_6KWAN_APP_ID";
	public const string _6KWAN_LOGIN_KEY = "YOUR_6KWAN_LOGIN_KEY";
	
	/// <summary>
	/// WDJ ids are ints, unlike the string ids of most other channels.
	/// </summary>
	public const int    WDJ_cpID     	 = 0;
	public const int    WDJ_gameId    	 = 0;
	public const int    WDJ_serverId  	 = 0;
	/// <summary>
	/// As a const bool, any if on WDJ_debugMode is fixed when compiled, and the C# compiler can
	/// warn that the branch it rules out is unreachable.
	/// </summary>
	public const bool   WDJ_debugMode    = false;
}

/*
 * Holds constants and process-wide static settings shared by several builds: build codes, version
 * labels, log, message, report and registration tags, and defaults. The compile-time build code
 * feeds the version-text constants, while the run-time URL fields start empty and are filled only
 * by SetGlobalsForTargetBuild, which the three URL getters call before they read a field. Because
 * those URL fields are static and shared, each getter call rewrites all four of them for the build
 * it is given, so the last call decides what every other reader sees. The extension helpers
 * shorten or sanitise text, and two predicates sort e-mail addresses into admin and super-user
 * groups.
 */
namespace Zallerio.Shared;

public static class SharedConfig
{
    #region Settings for development vs staging vs live build

    /// <summary>
    /// These three codes are the only values SetGlobalsForTargetBuild accepts; the switch matches
    /// them exactly and case-sensitively, so "dev" or "Live" falls to its default branch and
    /// returns false.
    /// </summary>
    public const string BUILD_DEV = "DEV";
    public const string BUILD_STG = "STG";
    public const string BUILD_LIVE = "LIV";

    // Build Configuration--TCONHUB/WEBAPI/SERVICE

    public const string TARGET_BUILD_MASTER = BUILD_DEV; // BUILD_DEV / BUILD_STG / BUILD_LIVE

 
    // Version label
    public const string TCONHUB_VERSION = "1.70";
    /// <summary>
    /// Being const, these labels and TARGET_BUILD_MASTER are copied into each referencing assembly
    /// at compile time, so a change reaches that assembly only after it is rebuilt.
    /// </summary>
    public const string TCONWEBAPI_VERSION = "1.713";
    public const string TCONSERVICE_VERSION = "1.713";

    // DEVELOPMENT Build Configuration---

    // Logging
    public const bool IS_DEBUG_LOGGING = true;

    //TCONWEBAPI URLS
    public const string zallerioWebApiUrl_Dev = @"https://webapi-dev.example";
    public const string zallerioWebApiUrl_Stg = @"https://webapi-stg.example";
    public const string zallerioWebApiUrl_Live = @"https://webapi.example";

    // PROCUUR API URLS

    public const string procuurApiBaseUrl_Dev = @"https://api.procuur-dev.com/v1/";
    public const string procuurApiBaseUrl_Stg = @"https://api.procuur-staging.com/v1/";
    public const string procuurApiBaseUrl_Live = @"https://api.procuur.com/v1/";

    public const string procuurAccountsBaseUrl_Dev = @"https://accounts.procuur-dev.com/v1/";
    public const string procuurAccountsBaseUrl_Stg = @"https://accounts.procuur-staging.com/v1/";
    public const string procuurAccountsBaseUrl_Live = @"https://accounts.procuur.com/v1/";

    // Defaults
    public static string zallerioWebApiUrl = "";

    /// <summary>
    /// These URL fields stay empty until SetGlobalsForTargetBuild runs with a known build code; an
    /// unknown code leaves them holding whatever they had before, which on a first call is still
    /// empty.
    /// </summary>
    public static string procuurApiBaseUrl = "";

    public static string procuurAccountsBaseUrl = "";

    /// <summary>
    /// Set alongside the other three URLs, but no getter here returns it, so read it directly once
    /// SetGlobalsForTargetBuild has run.
    /// </summary>
    public static string procuurHomePageUrl = "";

    /// <summary>
    /// Composed at compile time from constants, so it always names the build in
    /// TARGET_BUILD_MASTER; with "1.713" and "DEV" it reads "ZallerioWebAPI_v1.713_DEV".
    /// </summary>
    public const string TCONWEBAPI_VERSIONTEXT = "ZallerioWebAPI_v" + TCONWEBAPI_VERSION + "_" + TARGET_BUILD_MASTER;

    /// <summary>
    /// With the current constants this version text ends in "_v1.70_DEV".
    /// </summary>
    public const string TCONHUB_VERSIONTEXT = "ZallerioHub_v" + TCONHUB_VERSION + "_" + TARGET_BUILD_MASTER;

    public const string TCONHUB_COPYRIGHT = "(c) Example Vendor Ltd";

    // Defaults
    public const string labManager_SellerTeamUuid_default = "00000000-0000-0000-0000-000000000000";

    public const string Email_labManagerEmail_default = "owner@mail.example";

    public const string Email_supportAtMivedexSystems_CC = "owner@mail.example";

    public const string labManagerCompanyName_default = "Dental Lab";

    public const string devmode_override_linkfilespath = "";


    public const string Email_supportAtMivedexSystems = "SUPPORT@MAKER.EXAMPLE";

    public const string EmailFromCompanyName_MivedexSystems = "Example Vendor";

    public const string Email_EmailerServerSender = @"noreply@maker.example";


    public const string Email_procuurAtMivedexSystems = "procuur@maker.example";

    public const string EmailFromCompanyName_Procuur = "Procuur";

    public const string ZallerioHub_AdminUserName = "ADMIN@MAKER.EXAMPLE"; // Fixed

    public const string Email_adminAtMivedexSystems = @"OWNER@MAIL.EXAMPLE";

    #endregion

    // LOGGING
    public const string LOG_LOG = "LOG";
    public const string LOG_SYSTEM = "LOG_SYSTEM";
    public const string LOG_DEBUG = "LOG_DEBUG";
    public const string LOG_MISC = "LOG_MISC";

    /// <summary>
    /// These event tags drop the LOG_ prefix in their values, unlike the entries above and
    /// LOG_LOGIN below, so match on the constants rather than on a prefix.
    /// </summary>
    public const string LOG_NEWORDER = "NEWORDER";
    public const string LOG_MSGFROMBUYER = "MSGFROMBUYER";
    public const string LOG_MSGFROMSELLER = "MSGFROMSELLER";
    public const string LOG_UPDATEORDER = "UPDATEORDER";
    public const string LOG_FILEFROMBUYER = "FILEFROMBUYER";
    public const string LOG_FILEFROMSELLER = "FILEFROMSELLER";
    public const string LOG_LOGIN = "LOG_LOGIN";
    public const string LOG_LOGOUT = "LOG_LOGOUT";

    public const string LOG_LMREG = "LOG_LMREG";

    // SignalR MESSAGES (ZallerioHub to ZallerioService)

    public const string SR_MESSAGE_ACKNOWLEDGEPING = "AcknowledgePing";
    public const string SR_MESSAGE_PINGALLSELLERTCONNECTS = "PINGALLSELLERTCONNECTS";
    public const string SR_MESSAGE_TERMINATE_YOURSELF = "TERMINATE_YOURSELF";

    public const string SR_NOTIFY_NEWMESSAGEFMBUYER = "NOTIFY_NEWMESSAGEFMBUYER";
    public const string SR_NOTIFY_NEWORDERFMBUYER = "NOTIFY_NEWORDERFMBUYER";
    public const string SR_NOTIFY_ATTACHMENTSFMBUYER = "NOTIFY_ATTACHMENTSFMBUYER";

    public const string SR_ACKNOWLEDGEATTACHMENTSFMBUYER_RECEIVED = "AcknowledgeAttachmentsFmBuyerReceived";

    public const string SR_ACKNOWLEDGEORDERFMBUYERRECEIVED = "AcknowledgeOrderFmBuyerReceived";

    public const string SR_ACKNOWLEDGEMESSAGEFMBUYERRECEIVED = "AcknowledgeMessageFmBuyerReceived";

    public const string SR_ORDERUPDATEFMSELLER = "OrderUpdateFmSeller";

    public const string SR_ORDERCREATEFMSELLER = "OrderCreateFmSeller";

    public const string SR_BUYERACKNOWLEDGEDMESSAGE = "BuyerAcknowledgedMessage";

    // TOKEN CLAIM TYPES
    public const string TOKENCLAIMTYPE_ADMIN = "Admin";
    public const string TOKENCLAIMTYPE_DEVELOPER = "ZallerioDeveloper";
    public const string TOKENCLAIMTYPE_CLIENTUSER = "ClientUser";
    public const string TOKENCLAIMTYPE_ADMINUSER = "AdminUser";

    // SUPPORT REPORTS

    public const string SUPPORTREPORT_TYPE_TCONSERVICE_TCONHUBLOGIN = "TYPE_TCONSERVICE_TCONHUBLOGIN";
    public const string SUPPORTREPORT_TYPE_TCONWEBAPI = "TYPE_TCONWEBAPI";
    public const string SUPPORTREPORT_TYPE_TCONSERVICE_PCOUT = "TYPE_TCONSERVICE_PCOUT";
    public const string SUPPORTREPORT_TYPE_TCONSERVICE_PCIN = "TYPE_TCONSERVICE_PCIN";
    public const string SUPPORTREPORT_TYPE_TCONSERVICE_LMREG = "TYPE_TCONSERVICE_LMREG";

    public const string SUPPORTREPORT_LEVEL_INFO = "LEVEL_INFO";
    public const string SUPPORTREPORT_LEVEL_WARNING = "LEVEL_WARNING";
    public const string SUPPORTREPORT_LEVEL_CRITICAL = "LEVEL_CRITICAL";

    /// <summary>
    /// FLAGALL and FLAGFAILNONEMATCHED below both equal 0, so a bare int result cannot tell them
    /// apart; FLAGFAIL and FLAGOK are -1 and 1.
    /// </summary>
    public const int FLAGFAIL = -1;
    public const int FLAGALL = 0;
    public const int FLAGOK = 1;
    public const string EMAIL_ALREADY_EXISTS = "EMAIL-ALREADY-EXISTS";

    public const int FLAGFAILNONEMATCHED = 0;

    public const int MESSAGETYPE_FMBUYER = 1;
    public const int MESSAGETYPE_FMSELLER = 2;

    public const string TC__Order1_Uuid = "54668c6e-5c56-11eb-ae93-0242ac130002";
    public const string TC__Order2_Uuid = "34504a8-5fc6-11eb-ae93-0242ac130002";
    public const string TC__Client1_Uuid = "YOUR_CLIENT_ID";


    // PROCUUR v2 API

    public const string RES_TAG_BADJSON = "RES_TAG_BADJSON";

    // REGISTRATION
    public const string REGTYPE_TRIAL = "T";             // 30 days
    /// <summary>
    /// The trial and live lengths of 30 and 45 days sit beside their type codes "T" and "L"; keep
    /// each pair in step when one changes.
    /// </summary>
    public const int REG_NUMDAYS_REGTYPE_TRIAL = 30;
    public const string REGTYPE_LIVE = "L";              // 45 days
    public const int REG_NUMDAYS_REGTYPE_LIVE = 45;

    public const int REG_EXPIRYSAFETYMARGINDAYS_DEFAULT = 15;

    public const int REG_JUMPCODEREC_NUMDAYS_DEFAULT = 60;
    /// <summary>
    /// Resolves to "L", the live registration type.
    /// </summary>
    public const string REG_JUMPCODEREC_REGTYPETOAPPLY_DEFAULT = REGTYPE_LIVE;
    public const int REG_JUMPCODEREC_CODEVALIDDAYSFROMNEWCODE_DEFAULT = 45;

    public const string TAG_STOP = "TAG_STOP";
    public const string TAG_API_ERROR = "TAG_API_ERROR";
    public const string TAG__BADJSONFILE = "TAG__BADJSONFILE";

    /// <summary>
    /// A const may name one declared after it, so this resolves to "D" even though
    /// REG_CHECK_INTERVAL_D follows.
    /// </summary>
    public const string REG_CHECK_INTERVAL_DEFAULT = REG_CHECK_INTERVAL_D;
    public const string REG_CHECK_INTERVAL_D = "D";
    public const string REG_CHECK_INTERVAL_M = "M";
    public const string REG_CHECK_INTERVAL_A = "A";
    public const string REG_CHECK_INTERVAL_N = "N";

    /// <summary>
    /// Resolves to "P" in the same way, through the constant declared on the next line.
    /// </summary>
    public const string REG_EDITION_DEFAULT = REG_EDITION_PREMIUM;
    public const string REG_EDITION_PREMIUM = "P";
    public const string REG_EDITION_STANDARD = "S";

    public const string REG_REG_OK = "REG_OK";
    public const string REG_SYSTEM_ERROR = "SYSTEM_ERROR";
    public const string REG_ALREADY_EXISTS = "REG_ALREADY_EXISTS";
    public const string REG_TRIAL_ALREADY_EXISTS = "REG_TRIAL_ALREADY_EXISTS";
    public const string REG_AWAITING_EMAILCONFIRMATION = "REG_AWAITING_EMAILCONFIRMATION";
    public const string REG_FAILED_ERROR = "REG_FAILED_ERROR";
    public const string REG_NOT_FOUND = "REG_NOT_FOUND";

    public const int REG_NUMUSERS_COMMAND_DELETE = -1;
    public const string REG_FROM_WOO_NEW = "REG_FROM_WOO_NEW";
    public const string REG_FROM_WOO_UPDATE = "REG_FROM_WOO_UPDATE";
    public const string REG_REGISTRATION_DELETED = "REG_REGISTRATION_DELETED";

    public const int LOG_MAXTABLESIZE_DAYS = 30;
    public const int LOG_JSONDISPLAY_MAXCHARS_DEFAULT = 128;
    public const int LOG_TIMEDISPLAYOFFSET_HOURS_DEFAULT = 0;
    public const int LOG_DISPLAY_DAYS_DEFAULT = 14;

    /// <summary>
    /// Starts empty, and nothing in this class assigns it, so it must be set before any code reads
    /// it.
    /// </summary>
    public static string ConnectionString { get; set; } = "";

    public static string mivedexHelpProcuur_Url = @"https://maker.example/help/v83help/Procuur.html";

    public static string mivedexSystemsHomePageUrl = @"https://maker.example";

    /// <summary>
    /// Run-time copies of the display defaults, 128 characters and 14 days, that can be changed
    /// without touching the constants.
    /// </summary>
    public static int Log_JsonDisplay_MaxChars = LOG_JSONDISPLAY_MAXCHARS_DEFAULT;
    public static int Log_Display_Days = LOG_DISPLAY_DAYS_DEFAULT;

    public static string CleanString(this string origString, int maxChars = 0)
    {
        // Null or empty input returns this empty string rather than null.
        string ret = string.Empty;
        // A maxChars of 0 means no limit: it becomes the input length, and since the cleaning
        // below never lengthens the text, the length test then always passes.
        maxChars = maxChars == 0 ? (origString?.Length ?? 0) : maxChars;

        if (!String.IsNullOrEmpty(origString))
        {
            // Each '!' becomes a space, then splitting on the platform's invalid file-name
            // characters and joining the pieces removes those characters; "a/b!c" becomes "ab c",
            // as '/' is invalid on every platform.
            origString = origString.Replace("!", " ");
            ret = string.Concat(origString.Split(Path.GetInvalidFileNameChars()));

            // The ellipsis is added after the cut, so the output can run to maxChars plus three
            // characters: "ab c" with maxChars 2 gives "ab...".
            ret = ret.Length <= maxChars ? ret : ret.Substring(0, maxChars) + "...";
        }
        return ret;
    }


    /// <summary>
    /// Turns path separators into spaces; the "//" pass runs first so a double slash yields one
    /// space, not two, as in "a//b" giving "a b". The input must not be null, because Replace is
    /// called on it directly.
    /// </summary>
    public static string CleanSlashes(this string origString)
    {
        origString = origString.Replace("//", " ");
        origString = origString.Replace(@"\", " ");
        origString = origString.Replace("/", " ");

        return origString;
    }

    /// <summary>
    /// Unlike CleanString, null comes back as null and no characters are removed; "abcdef" with
    /// maxChars 3 gives "abc...", six characters long.
    /// </summary>
    public static string Truncate(this string value, int maxChars)
    {
        if (value != null)
        {
            return value.Length <= maxChars ? value : value.Substring(0, maxChars) + "...";
        }

        return value;
    }

    // returns a string with the first and last four characters and ... in between
    public static string GetStartAndEndString(string value)
    {
        // Null comes back as null.
        if (value != null)
        {
            int length = value.Length;
            // For "abcdefgh" the result is "abcd...efgh". Strings of up to seven characters
            // repeat the overlapping characters: "ab" gives "ab...ab".
            return value.Substring(0, Math.Min(4, length)) + "..." + value.Substring(Math.Max(0, length - 4));
        }

        return value;
    }

    /// <summary>
    /// Each of these getters first calls SetGlobalsForTargetBuild, so it also overwrites all four
    /// shared URL fields, and it returns an empty string for an unrecognised build code.
    /// </summary>
    public static string GetZallerioWebApiUrl(string targetBuild)
    {
        return SetGlobalsForTargetBuild(targetBuild) ? zallerioWebApiUrl : "";
    }

    public static string GetProcuurApiBaseUrl(string targetBuild)
    {
        return SetGlobalsForTargetBuild(targetBuild) ? procuurApiBaseUrl : "";
    }


    public static string GetProcuurAccountsBaseUrl(string targetBuild)
    {
        return SetGlobalsForTargetBuild(targetBuild) ? procuurAccountsBaseUrl : "";
    }

    /// <summary>
    /// Copies one build's URL constants into the four shared static fields and reports whether the
    /// code was recognised; the caller's argument, not TARGET_BUILD_MASTER, picks the set. On false
    /// nothing is written, so the earlier values remain.
    /// </summary>
    public static bool SetGlobalsForTargetBuild(string TargetBuild)
    {
        bool ret = true;

        switch (TargetBuild)
        {
            case BUILD_LIVE:
                zallerioWebApiUrl = zallerioWebApiUrl_Live;
                procuurApiBaseUrl = procuurApiBaseUrl_Live;
                procuurAccountsBaseUrl = procuurAccountsBaseUrl_Live;
                procuurHomePageUrl = "https://procuur.com";
                break;
            case BUILD_STG:
                zallerioWebApiUrl = zallerioWebApiUrl_Stg;
                procuurApiBaseUrl = procuurApiBaseUrl_Stg;
                procuurAccountsBaseUrl = procuurAccountsBaseUrl_Stg;
                procuurHomePageUrl = "https://procuur-staging.com";
                break;
            case BUILD_DEV:
                zallerioWebApiUrl = zallerioWebApiUrl_Dev;
                procuurApiBaseUrl = procuurApiBaseUrl_Dev;
                procuurAccountsBaseUrl = procuurAccountsBaseUrl_Dev;
                procuurHomePageUrl = "https://procuur-dev.com";
                break;
            default:
                ret = false;
                break;
        }

        return ret;
    }


    /// <summary>
    /// Upper-cases and trims the address, then accepts it if it ends with either of two fixed
    /// domains or equals one of several fixed addresses, so case and surrounding spaces do not
    /// matter. A null argument throws, since ToUpper is called on it directly.
    /// </summary>
    public static bool IsAdminUser(string userEmail)
    {
        string email = userEmail.ToUpper().Trim();

        // Email_adminAtMivedexSystems is compared with the upper-cased input, so it has to remain
        // in upper case to match.
        return email.EndsWith("@MAKER.EXAMPLE") ||
               email.EndsWith("@PROCUUR.COM") ||
               email == "DEV1@MAIL.EXAMPLE" ||
               email == "USER3@MAIL.EXAMPLE" ||
               email == "USER4@MAIL.EXAMPLE" ||
               email == "USER1@MAIL.EXAMPLE" ||
               email == "USER2@MAIL.EXAMPLE" ||
               email == Email_adminAtMivedexSystems;
    }

    public static bool IsAdminSuperUser(string userEmail)
    {
        string email = userEmail.ToUpper().Trim();

        // Only exact matches after the same upper-casing and trimming count here; every address
        // accepted is also accepted by IsAdminUser, through its domain test or the same exact
        // matches.
        return email == "ADMIN1@MAKER.EXAMPLE" || email == "ADMIN2@MAKER.EXAMPLE" || email == "USER1@MAIL.EXAMPLE" || email == "USER2@MAIL.EXAMPLE" || email == Email_adminAtMivedexSystems;
    }

    /// <summary>
    /// Nested in the static class, so callers name it SharedConfig.EnSortByIdNameDescription.
    /// </summary>
    public enum EnSortByIdNameDescription
    {
        id,
        name,
        description
    }
}

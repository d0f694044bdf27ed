/*
 * Parses registration requests and responses from JSON, reporting success or failure through a
 * ResultPack the caller passes in, and offers helpers for expiry dates, HMAC-SHA1 signing and
 * string cleaning. Both parse methods share one generic parser and wrap its result in an already
 * completed task, so no asynchronous work happens.
 */
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using Zallerio.Shared.Classes;
using Zallerio.Shared.Models;
using static Zallerio.Shared.SharedConfig;

namespace Zallerio.Shared.Services;

public class LmRegService : ILmRegService
{
    /// <summary>
    /// Web defaults match property names case-insensitively, so camelCase JSON keys bind to the
    /// PascalCase properties.
    /// </summary>
    private static readonly JsonSerializerOptions JsonOptions = new(JsonSerializerDefaults.Web);

    /// <summary>
    /// This is added to the base day count of each known reg type, and it can be changed per
    /// instance.
    /// </summary>
    public int ExpirySafetyMarginDays { get; set; } = REG_EXPIRYSAFETYMARGINDAYS_DEFAULT;

    public Task<LmRegRequest> ParseRegRequestJSON(string json, ResultPack res)
    {
        LmRegRequest ret = ParseJSON<LmRegRequest>(json, res);
        return Task.FromResult(ret);
    }

    public Task<LmRegDTO> ParseRegResponseJSON(string json, ResultPack res)
    {
        LmRegDTO ret = ParseJSON<LmRegDTO>(json, res);
        return Task.FromResult(ret);
    }

    private static T ParseJSON<T>(string json, ResultPack res) where T : class
    {
        T ret = null;
        // This fallback is used when deserialization returns null without throwing, as it does for
        // the JSON literal null.
        string message = "The JSON holds no object.";
        try
        {
            ret = JsonSerializer.Deserialize<T>(json, JsonOptions);
        }
        catch (Exception ex) when (ex is JsonException || ex is ArgumentNullException)
        {
            message = ex.Message;
        }

        // The flag is written on both paths, so a reused pack never keeps an earlier flag; on
        // success Tag and Message are left as they were.
        if (ret != null)
        {
            res.Flag = FLAGOK;
        }
        else
        {
            res.Flag = FLAGFAIL;
            res.Tag = RES_TAG_BADJSON;
            res.Message = message;
        }
        return ret;
    }

    public DateTime GetNextExpiryDateFromRegType(string regType)
    {
        // Unknown or null types fall to zero days, giving today; with the margin set to 0, a live
        // registration expires exactly REG_NUMDAYS_REGTYPE_LIVE days from today.
        int numDays = regType switch
        {
            REGTYPE_TRIAL => REG_NUMDAYS_REGTYPE_TRIAL + ExpirySafetyMarginDays,
            REGTYPE_LIVE => REG_NUMDAYS_REGTYPE_LIVE + ExpirySafetyMarginDays,
            _ => 0
        };
        // DateTime.Today has no time of day, so the result is always at local midnight.
        DateTime ret = DateTime.Today.AddDays(numDays);
        return ret;
    }

    public string CalcHashHMACSHA1P(string key, string dataToSign)
    {
        // Key and data are both UTF-8 encoded, and the 20-byte digest is returned as a
        // 28-character Base64 string.
        byte[] hash = HMACSHA1.HashData(Encoding.UTF8.GetBytes(key), Encoding.UTF8.GetBytes(dataToSign));
        string ret = Convert.ToBase64String(hash);
        return ret;
    }

    public string CleanString(string strIn)
    {
        string ret = strIn.CleanString();
        return ret;
    }

    public string SafeString(string stringvalue)
    {
        string ret = stringvalue ?? "";
        return ret;
    }

    public string CleanCompanyName(string strIn)
    {
        // Slashes become spaces before the general cleanup, and outer spaces are trimmed last; for
        // example " // " ends up empty and so falls back to the default name.
        string ret = strIn == null ? "" : strIn.CleanSlashes().CleanString().Trim();
        if (ret.Length == 0)
        {
            ret = labManagerCompanyName_default;
        }
        return ret;
    }
}

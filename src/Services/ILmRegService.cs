/*
 * Declares a service contract with two asynchronous JSON parsers, a method mapping a regType
 * string to a DateTime, a keyed hash over two strings, and three string-to-string transforms.
 */
using System;
using System.Threading.Tasks;
using Zallerio.Shared.Classes;
using Zallerio.Shared.Models;


namespace Zallerio.Shared.Services
{
    public interface ILmRegService
    {
        int ExpirySafetyMarginDays { get; set; }

        /// <summary>
        /// Each parser takes a ResultPack alongside the JSON as well as returning a task.
        /// </summary>
        Task<LmRegRequest> ParseRegRequestJSON(string json, ResultPack res);

        Task<LmRegDTO> ParseRegResponseJSON(string json, ResultPack res);

        DateTime GetNextExpiryDateFromRegType(string regType);

        string CalcHashHMACSHA1P(string key, string dataToSign);

        string CleanString(string strIn);

        string SafeString(string stringvalue);

        string CleanCompanyName(string strIn);
    }
}

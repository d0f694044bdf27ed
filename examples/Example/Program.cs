/*
 * Sets the shared globals for one build target, then reads a JSON registration request from the
 * file named by the first argument and parses it through the service. A parse failure prints the
 * pack's tag and message and exits with 1; otherwise the email, cleaned company name and expiry
 * date are printed and the exit code is 0.
 */
using Zallerio.Shared.Classes;
using Zallerio.Shared.Models;
using Zallerio.Shared.Services;
using static Zallerio.Shared.SharedConfig;

// This must run before the URL lines, because they print globals that this call sets.
SetGlobalsForTargetBuild(TARGET_BUILD_MASTER);
Console.WriteLine(TCONWEBAPI_VERSIONTEXT);
Console.WriteLine($"Web API:  {zallerioWebApiUrl}");
Console.WriteLine($"API:      {procuurApiBaseUrl}");
Console.WriteLine($"Accounts: {procuurAccountsBaseUrl}");

string text = File.ReadAllText(args[0]);
Console.WriteLine($"Request:  {text.Truncate(Log_JsonDisplay_MaxChars)}");

ILmRegService regService = new LmRegService();
ResultPack res = new ResultPack();
LmRegRequest request = await regService.ParseRegRequestJSON(text, res);
if (res.Flag != FLAGOK)
{
    Console.WriteLine($"{res.Tag}: {res.Message}");
    return 1;
}

Console.WriteLine($"Email:    {request.Email} (admin: {IsAdminUser(request.Email)})");
Console.WriteLine($"Company:  {regService.CleanCompanyName(request.CompanyName)}");
Console.WriteLine($"Expires:  {regService.GetNextExpiryDateFromRegType(request.RegType):yyyy-MM-dd}");
return 0;

/*
 * xUnit tests for the registration service, each creating a fresh LmRegService through its
 * interface. They cover camelCase request and response parsing, failure reporting for bad input,
 * expiry dates for each reg type with and without the margin, the HMAC helper against a fixed
 * digest, and company name cleaning with its fallback.
 */
using Xunit;
using Zallerio.Shared.Classes;
using Zallerio.Shared.Services;
using static Zallerio.Shared.SharedConfig;

namespace Zallerio.Shared.Tests;

public class LmRegServiceTests
{
    [Fact]
    public async Task ParsesCamelCaseRequestAndResponse()
    {
        ILmRegService service = new LmRegService();
        ResultPack res = new ResultPack();
        var request = await service.ParseRegRequestJSON(
            "{\"email\":\"a@b.example\",\"regType\":\"L\",\"numUsers\":-1}", res);
        Assert.Equal(FLAGOK, res.Flag);
        // companyName is absent from the JSON, so it keeps its default, and the -1 given for
        // numUsers must equal REG_NUMUSERS_COMMAND_DELETE.
        Assert.Equal(("a@b.example", REGTYPE_LIVE, REG_NUMUSERS_COMMAND_DELETE, labManagerCompanyName_default),
            (request.Email, request.RegType, request.NumUsers, request.CompanyName));

        // A fresh pack ensures the next assertions depend only on the response parse.
        res = new ResultPack();
        var response = await service.ParseRegResponseJSON(
            "{\"companyName\":\"Lab\",\"regStatus\":\"REG_OK\",\"checkInterval\":\"M\",\"expiryDate\":\"2027-02-01T00:00:00\"}", res);
        Assert.Equal(FLAGOK, res.Flag);
        // The date string has no offset, so it binds to midnight on that day and compares equal to
        // a plain DateTime.
        Assert.Equal(("Lab", REG_REG_OK, REG_CHECK_INTERVAL_M, new DateTime(2027, 2, 1)),
            (response.CompanyName, response.RegStatus, response.CheckInterval, response.ExpiryDate));
    }

    /// <summary>
    /// These cover three failure routes: a syntax error and an empty string both throw
    /// JsonException, while the literal null deserializes to null and takes the fallback message.
    /// </summary>
    [Theory]
    [InlineData("{not json")]
    [InlineData("")]
    [InlineData("null")]
    public async Task BadJsonIsReportedInTheResultPack(string json)
    {
        ILmRegService service = new LmRegService();
        ResultPack res = new ResultPack();
        Assert.Null(await service.ParseRegRequestJSON(json, res));
        Assert.Equal((FLAGFAIL, RES_TAG_BADJSON), (res.Flag, res.Tag));
        // The message is non-empty on every route, holding either the exception text or the fixed
        // fallback.
        Assert.False(string.IsNullOrEmpty(res.Message));

        res = new ResultPack();
        Assert.Null(await service.ParseRegResponseJSON(json, res));
        Assert.Equal((FLAGFAIL, RES_TAG_BADJSON), (res.Flag, res.Tag));
    }

    [Fact]
    public void ExpiryDependsOnRegTypeAndMargin()
    {
        ILmRegService service = new LmRegService();
        DateTime today = DateTime.Today;
        Assert.Equal(today.AddDays(REG_NUMDAYS_REGTYPE_TRIAL + REG_EXPIRYSAFETYMARGINDAYS_DEFAULT), service.GetNextExpiryDateFromRegType(REGTYPE_TRIAL));
        Assert.Equal(today.AddDays(REG_NUMDAYS_REGTYPE_LIVE + REG_EXPIRYSAFETYMARGINDAYS_DEFAULT), service.GetNextExpiryDateFromRegType(REGTYPE_LIVE));
        // An unknown type adds no days at all, not even the margin.
        Assert.Equal(today, service.GetNextExpiryDateFromRegType("X"));

        // With the margin at zero, only the base day count remains, which shows that the margin is
        // added on top of it.
        service.ExpirySafetyMarginDays = 0;
        Assert.Equal(today.AddDays(REG_NUMDAYS_REGTYPE_LIVE), service.GetNextExpiryDateFromRegType(REGTYPE_LIVE));
    }

    [Fact]
    public void HmacSha1MatchesRfc2202()
    {
        ILmRegService service = new LmRegService();
        // The expected value is the Base64 form of the digest for this key and message.
        Assert.Equal("7/zfauXrL6LSdBbV8YTfnCWafHk=", service.CalcHashHMACSHA1P("Jefe", "what do ya want for nothing?"));
    }

    [Fact]
    public void CleanCompanyNameFallsBackToTheDefault()
    {
        ILmRegService service = new LmRegService();
        // The slash becomes a space before cleanup, so the words stay apart; the trailing mark is
        // dropped and the outer spaces are trimmed.
        Assert.Equal("Smile Works", service.CleanCompanyName(" Smile/Works! "));
        Assert.Equal(labManagerCompanyName_default, service.CleanCompanyName(" // "));
        Assert.Equal(labManagerCompanyName_default, service.CleanCompanyName(null));
    }
}

/*
 * Tests for the shared configuration: build-target switching of the three service URLs, the string
 * helper extensions, and the admin checks. The URL globals are static, so the assertions in the
 * first test depend on the order of its calls.
 */
using Xunit;
using static Zallerio.Shared.SharedConfig;

namespace Zallerio.Shared.Tests;

public class SharedConfigTests
{
    [Fact]
    public void BuildTargetsSetTheirUrlsAndAnUnknownCodeKeepsThePreviousOnes()
    {
        Assert.True(SetGlobalsForTargetBuild(BUILD_LIVE));
        Assert.Equal((zallerioWebApiUrl_Live, procuurApiBaseUrl_Live, procuurAccountsBaseUrl_Live),
            (zallerioWebApiUrl, procuurApiBaseUrl, procuurAccountsBaseUrl));
        // Each URL getter also switches all three globals to the build it is given, which is why
        // the next line sees the dev value.
        Assert.Equal(zallerioWebApiUrl_Dev, GetZallerioWebApiUrl(BUILD_DEV));
        Assert.Equal(procuurApiBaseUrl_Dev, procuurApiBaseUrl);
        Assert.Equal(procuurApiBaseUrl_Live, GetProcuurApiBaseUrl(BUILD_LIVE));
        Assert.Equal(procuurAccountsBaseUrl_Stg, GetProcuurAccountsBaseUrl(BUILD_STG));
        // The last getter call, for staging, has set this web API URL too.
        Assert.Equal(zallerioWebApiUrl_Stg, zallerioWebApiUrl);

        // An unknown code returns false here and empty strings from the getters, including for
        // null, and it leaves the globals unchanged.
        Assert.False(SetGlobalsForTargetBuild("XXX"));
        Assert.Equal("", GetZallerioWebApiUrl("XXX"));
        Assert.Equal("", GetProcuurApiBaseUrl("XXX"));
        Assert.Equal("", GetProcuurAccountsBaseUrl(null));
        Assert.Equal((zallerioWebApiUrl_Stg, procuurApiBaseUrl_Stg, procuurAccountsBaseUrl_Stg),
            (zallerioWebApiUrl, procuurApiBaseUrl, procuurAccountsBaseUrl));
    }

    [Fact]
    public void StringHelpersCleanCutAndShorten()
    {
        Assert.Equal("ab cd", "a/b!c\0d".CleanString());
        // With a length argument, CleanString also shortens the text and appends an ellipsis, the
        // same way Truncate does.
        Assert.Equal("abc...", "abcdef".CleanString(3));
        Assert.Equal("", ((string)null).CleanString());
        Assert.Equal("a b c d", @"a//b\c/d".CleanSlashes());
        Assert.Equal("abc...", "abcdef".Truncate(3));
        Assert.Equal("abc", "abc".Truncate(3));
        // Truncate passes null through, while CleanString turns null into an empty string.
        Assert.Null(((string)null).Truncate(3));
        Assert.Equal("abcd...efgh", GetStartAndEndString("abcdefgh"));
        // A string shorter than the four characters taken from each end is shown whole on both
        // sides; eight characters give the first four and the last four.
        Assert.Equal("ab...ab", GetStartAndEndString("ab"));
        Assert.Null(GetStartAndEndString(null));
    }

    [Fact]
    public void AdminChecksIgnoreCaseAndSpacesAndSuperUsersAreFewer()
    {
        // Case and surrounding spaces are ignored, and a domain entry admits any user at that
        // domain but not a longer domain that begins the same way.
        Assert.True(IsAdminUser("  anyone@Maker.Example "));
        Assert.True(IsAdminUser("dev1@mail.example"));
        Assert.False(IsAdminUser("dev1@mail.example.org"));
        // Super users are a narrower set: a listed address qualifies, but another user at the
        // admin domain does not.
        Assert.True(IsAdminSuperUser(" Admin1@maker.example"));
        Assert.False(IsAdminSuperUser("anyone@maker.example"));
    }
}

/*
 * Registration request bound from JSON; most properties start at shared defaults, so keys missing
 * from the JSON keep those values, as the company name in the service tests shows.
 */
using static Zallerio.Shared.SharedConfig;

namespace Zallerio.Shared.Models;

public class LmRegRequest
{
    public string Email { get; set; } = Email_labManagerEmail_default;

    public string CompanyName { get; set; } = labManagerCompanyName_default;

    public string SellerTeamUuid { get; set; } = labManager_SellerTeamUuid_default;

    /// <summary>
    /// This has no default and stays null when absent, which GetNextExpiryDateFromRegType treats as
    /// an unknown type.
    /// </summary>
    public string RegType { get; set; }

    public string Edition { get; set; } = REG_EDITION_DEFAULT;

    public int NumUsers { get; set; }
}

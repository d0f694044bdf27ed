/*
 * Response model: the request fields plus check interval, expiry date and status, with a default
 * interval kept when the JSON omits it.
 */
using static Zallerio.Shared.SharedConfig;

namespace Zallerio.Shared.Models;

public class LmRegDTO : LmRegRequest
{
    public string CheckInterval { get; set; } = REG_CHECK_INTERVAL_DEFAULT;

    public DateTime ExpiryDate { get; set; }

    public string RegStatus { get; set; }
}

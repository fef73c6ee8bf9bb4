using ZALVATIA.Auth.Shared.Models.Interfaces;
using ZALVATIA.Data.Shared.EF;

namespace ZALVATIA.Auth.Shared.Models;

/// <summary>
/// Claim row belonging to the authorization with the same Username and ApplicationCode.
/// </summary>
public class AuthClaim : EFEntityLogical, IAuthClaim
{
    public int? ID { get; set; }
    public string? Username { get; set; }
    public string? ApplicationCode { get; set; }
    public string Key { get; set; } = string.Empty;
    public string Value { get; set; } = string.Empty;
}

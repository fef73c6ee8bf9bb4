using ZALVATIA.Auth.Shared.Models.Interfaces;
using ZALVATIA.Data.Shared.EF;

namespace ZALVATIA.Auth.Shared.Models;

/// <summary>
/// User row; authorizations refer to it by Username.
/// </summary>
public class AuthUser : EFEntityLogical, IAuthUser
{
    public Guid ID { get; set; } = Guid.Empty;
    public string Username { get; set; } = string.Empty;
    public string Password { get; set; } = string.Empty;
    public virtual IList<AuthAuthorization> Authorizations { get; set; } = new List<AuthAuthorization>();
}

using ZALVATIA.Auth.Shared.Models.Interfaces;

namespace ZALVATIA.Auth.Shared.Services.Interfaces;

/// <summary>
/// An identity read from a JWT; it adds nothing to IAuthIdentity.
/// </summary>
public interface IAuthIdentityJwt : IAuthIdentity
{
}

/*
 * Wraps an IJwtService to turn JWT claims into AuthClaim objects and an identity. Only
 * GetIdentityJwt checks the token first; the claim readers decode whatever they are given without
 * checking signature or expiry. The Async methods run synchronously and return a completed task.
 */
using ZALVATIA.Auth.Shared.Misc;
using ZALVATIA.Auth.Shared.Models;
using ZALVATIA.Auth.Shared.Models.Interfaces;
using ZALVATIA.Auth.Shared.Services.Interfaces;

namespace ZALVATIA.Auth.Shared.Services;

/// <summary>
/// Reads claims and identities from JWTs through an IJwtService.
/// </summary>
public class AuthJwtService : IAuthJwtService
{
    private readonly IJwtService jwtService;

    public AuthJwtService(IJwtService jwtService)
    {
        this.jwtService = jwtService;
    }

    public bool IsTokenValid(string jwttoken) => jwtService.IsTokenValid(jwttoken);

    public Task<bool> IsTokenValidAsync(string jwttoken) => Task.FromResult(IsTokenValid(jwttoken));

    public IAuthClaimBase GetClaimFromJwt(string jwttoken, string claim)
    {
        return new AuthClaim { Key = claim, Value = jwtService.GetClaimFromJwt(jwttoken, claim) };
    }

    public Task<IAuthClaimBase> GetClaimFromJwtAsync(string jwttoken, string claim) => Task.FromResult(GetClaimFromJwt(jwttoken, claim));

    public IList<IAuthClaimBase> GetClaimsListFromJwt(string jwttoken)
    {
        return jwtService.GetJwtClaimsList(jwttoken).Result
            .Select(c => new AuthClaim { Key = c.Type, Value = c.Value }).ToList<IAuthClaimBase>();
    }

    public Task<IList<IAuthClaimBase>> GetClaimsListFromJwtAsync(string jwttoken) => Task.FromResult(GetClaimsListFromJwt(jwttoken));

    public IAuthIdentityJwt GetIdentityJwt(string jwttoken)
    {
        if (!IsTokenValid(jwttoken))
        {
            return new AuthIdentityJwt();
        }
        // The list holds every claim in the token, including registered ones such as exp, so the
        // identity's Claims carry them too.
        var claims = GetClaimsListFromJwt(jwttoken);
        string Value(eAuthClaimsExtension name) => claims.FirstOrDefault(c => c.Key == name.ToString())?.Value ?? string.Empty;
        // An empty value means the token has no Application claim, as after a plain Authenticate,
        // and the identity then gets a null Application.
        var application = Value(eAuthClaimsExtension.Application);
        // A missing or malformed UserId leaves id as Guid.Empty rather than failing.
        Guid.TryParse(Value(eAuthClaimsExtension.UserId), out var id);
        return new AuthIdentityJwt
        {
            IsAuthenticated = true,
            User = new AuthUser { ID = id, Username = Value(eAuthClaimsExtension.UserName) },
            Application = application.Length > 0 ? new AuthApplication { Code = application } : null,
            Claims = claims,
        };
    }

    public Task<IAuthIdentityJwt> GetIdentityJwtAsync(string jwttoken) => Task.FromResult(GetIdentityJwt(jwttoken));
}

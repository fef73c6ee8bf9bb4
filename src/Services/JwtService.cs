/*
 * Builds and checks the JWT pairs used by the services. GenerateTokens gathers the user's identity
 * claims plus the claims of the grant for the requested application. Issue then signs them twice:
 * once as the access token, and once with a Refresh marker as the longer-lived refresh token.
 * RefreshToken validates that refresh token with the settings passed to each call and reissues its
 * claims, while IsTokenValid uses the configuration from the constructor. Any validation failure
 * becomes null, which callers turn into a refusal.
 */
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Text;
using Microsoft.IdentityModel.Tokens;
using ZALVATIA.Auth.Shared.Misc;
using ZALVATIA.Auth.Shared.Misc.Interfaces;
using ZALVATIA.Auth.Shared.Models.Interfaces;
using ZALVATIA.Auth.Shared.Services.Interfaces;

namespace ZALVATIA.Auth.Shared.Services;

/// <summary>
/// Issues HMAC-SHA256 signed access and refresh tokens with the settings of each call, and checks
/// tokens against the configuration it is created with.
/// </summary>
public class JwtService : IJwtService
{
    private static readonly string Refresh = eAuthClaimsExtension.Refresh.ToString();
    /// <summary>
    /// These are the claims the token library writes from the issuer, audience and time settings,
    /// plus the Refresh marker. RefreshToken drops them so the reissued pair gets fresh values and
    /// the new access token carries no marker.
    /// </summary>
    private static readonly HashSet<string> Registered = new() { "iss", "aud", "exp", "nbf", "iat", Refresh };
    /// <summary>
    /// With inbound mapping off, short claim names such as UserName are read back unchanged instead
    /// of being mapped to long claim-type URIs.
    /// </summary>
    private readonly JwtSecurityTokenHandler handler = new() { MapInboundClaims = false };
    private readonly IJwtConfiguration configuration;

    public JwtService(IJwtConfiguration configuration)
    {
        this.configuration = configuration;
    }

    public IAuthCredential GenerateTokens(IJwtConfig jwtConfig, IAuthCredential credential, IAuthUser user)
    {
        var claims = new List<Claim>
        {
            new(eAuthClaimsExtension.UserId.ToString(), user.ID.ToString()),
            new(eAuthClaimsExtension.UserName.ToString(), user.Username),
        };
        // Only the first authorization with the credential's application code counts. With no
        // match, the token holds just UserId and UserName.
        var authorization = user.Authorizations.FirstOrDefault(a => a.ApplicationCode == credential.Application);
        if (authorization != null)
        {
            claims.Add(new(eAuthClaimsExtension.Application.ToString(), authorization.ApplicationCode));
            claims.Add(new(eAuthClaimsExtension.RoleCode.ToString(), authorization.RoleCode));
            claims.AddRange(authorization.Claims.Select(c => new Claim(c.Key, c.Value)));
        }
        return Issue(jwtConfig, credential, claims);
    }

    public IAuthCredential RefreshToken(IJwtConfig jwtConfig, IAuthCredential credential)
    {
        var principal = Validate(credential.JwtRefreshToken, jwtConfig.Issuer, jwtConfig.Audience, jwtConfig.Secret);
        // The Refresh check stops an access token from being exchanged for a new pair, since it is
        // signed the same way but has no marker.
        if (principal == null || !principal.HasClaim(c => c.Type == Refresh))
        {
            return Refuse(credential);
        }
        return Issue(jwtConfig, credential, principal.Claims.Where(c => !Registered.Contains(c.Type)).ToList());
    }

    public string GetClaimFromJwt(string jwttoken, string claim)
    {
        return handler.ReadJwtToken(jwttoken).Claims.FirstOrDefault(c => c.Type == claim)?.Value ?? string.Empty;
    }

    public Task<IList<Claim>> GetJwtClaimsList(string jwttoken)
    {
        return Task.FromResult<IList<Claim>>(handler.ReadJwtToken(jwttoken).Claims.ToList());
    }

    public bool IsTokenValid(string jwttoken)
    {
        return Validate(jwttoken, configuration.Issuer, configuration.Audience, configuration.Secret) != null;
    }

    /// <summary>
    /// Empties both tokens of a credential that is refused.
    /// </summary>
    internal static IAuthCredential Refuse(IAuthCredential credential)
    {
        credential.JwtAccessToken = credential.JwtRefreshToken = string.Empty;
        return credential;
    }

    private IAuthCredential Issue(IJwtConfig jwtConfig, IAuthCredential credential, List<Claim> claims)
    {
        credential.JwtAccessToken = Sign(jwtConfig, claims, jwtConfig.AccessExpirationInMinutes);
        credential.JwtRefreshToken = Sign(jwtConfig, claims.Append(new Claim(Refresh, "true")), jwtConfig.RefreshExpirationInMinutes);
        return credential;
    }

    private string Sign(IJwtConfig jwtConfig, IEnumerable<Claim> claims, short minutes)
    {
        var signing = new SigningCredentials(Key(jwtConfig.Secret), SecurityAlgorithms.HmacSha256);
        // For example, 15 minutes gives an exp 15 minutes after the current UTC time, and a
        // negative value gives a token that has already expired.
        return handler.WriteToken(new JwtSecurityToken(jwtConfig.Issuer, jwtConfig.Audience, claims,
            expires: DateTime.UtcNow.AddMinutes(minutes), signingCredentials: signing));
    }

    private ClaimsPrincipal? Validate(string jwttoken, string issuer, string audience, string secret)
    {
        var parameters = new TokenValidationParameters
        {
            ValidIssuer = issuer,
            ValidAudience = audience,
            IssuerSigningKey = Key(secret),
        };
        try
        {
            return handler.ValidateToken(jwttoken, parameters, out _);
        }
        catch (Exception)
        {
            return null;
        }
    }

    private static SymmetricSecurityKey Key(string secret) => new(Encoding.UTF8.GetBytes(secret));
}

/*
 * Exercises JwtService directly on an in-memory user, with no database. It covers the claims put
 * into each token, refresh with good and bad tokens, validity checks, and identity reading through
 * AuthJwtService. Tokens made with another secret or a negative lifetime come from the same Issue
 * helper with a changed config.
 */
using ZALVATIA.Auth.Shared.Misc;
using ZALVATIA.Auth.Shared.Models;
using ZALVATIA.Auth.Shared.Models.Interfaces;
using ZALVATIA.Auth.Shared.Services;

namespace ZALVATIA.Auth.Shared.Tests;

public class JwtServiceTests
{
    /// <summary>
    /// Secrets are 32 bytes or more because HMAC-SHA256 signing in the token library rejects
    /// shorter keys. The minutes argument sets only the access token's lifetime.
    /// </summary>
    internal static JwtConfig Config(string secret = "a-test-secret-of-at-least-32-bytes!", short minutes = 5) =>
        new() { Issuer = "issuer", Audience = "audience", Secret = secret, AccessExpirationInMinutes = minutes, RefreshExpirationInMinutes = 60 };

    private static readonly AuthUser User = new()
    {
        ID = Guid.NewGuid(),
        Username = "ann",
        Authorizations = { new AuthAuthorization { ApplicationCode = "APP", RoleCode = "ADMIN", Claims = { new AuthClaim { Key = "team", Value = "red" } } } },
    };

    private readonly JwtService jwt = new(Config());

    /// <summary>
    /// Application APP matches the user's only grant, so the role and team claims are included.
    /// </summary>
    private IAuthCredential Issue(JwtConfig? config = null) =>
        jwt.GenerateTokens(config ?? Config(), new AuthCredential { Application = "APP" }, User);

    [Fact]
    public void IssuedTokensCarryTheUserAndItsGrant()
    {
        var credential = Issue();
        Assert.Equal(User.ID.ToString(), jwt.GetClaimFromJwt(credential.JwtAccessToken, "UserId"));
        Assert.Equal("ann", jwt.GetClaimFromJwt(credential.JwtAccessToken, "UserName"));
        Assert.Equal("APP", jwt.GetClaimFromJwt(credential.JwtAccessToken, "Application"));
        Assert.Equal("ADMIN", jwt.GetClaimFromJwt(credential.JwtAccessToken, "RoleCode"));
        Assert.Equal("red", jwt.GetClaimFromJwt(credential.JwtAccessToken, "team"));
        // The access token carries no Refresh claim, and GetClaimFromJwt returns an empty string
        // for a missing claim.
        Assert.Equal(string.Empty, jwt.GetClaimFromJwt(credential.JwtAccessToken, "Refresh"));
        Assert.Equal("true", jwt.GetClaimFromJwt(credential.JwtRefreshToken, "Refresh"));
    }

    [Fact]
    public void RefreshIssuesANewPairOnlyForAValidRefreshToken()
    {
        var refreshed = jwt.RefreshToken(Config(), new AuthCredential { JwtRefreshToken = Issue().JwtRefreshToken });
        Assert.True(jwt.IsTokenValid(refreshed.JwtAccessToken));
        Assert.Equal("red", jwt.GetClaimFromJwt(refreshed.JwtAccessToken, "team"));
        Assert.Equal(string.Empty, jwt.GetClaimFromJwt(refreshed.JwtAccessToken, "Refresh"));
        Assert.Equal("true", jwt.GetClaimFromJwt(refreshed.JwtRefreshToken, "Refresh"));

        var forged = Issue(Config("another-secret-of-at-least-32-bytes!")).JwtRefreshToken;
        // The access token lacks the Refresh claim, the forged token fails the signature check,
        // and garbage cannot be parsed, so each one is refused.
        foreach (var token in new[] { Issue().JwtAccessToken, forged, "garbage" })
        {
            // Setting an old access token shows that a refusal also clears it.
            var refused = jwt.RefreshToken(Config(), new AuthCredential { JwtAccessToken = "old", JwtRefreshToken = token });
            Assert.Equal(string.Empty, refused.JwtAccessToken + refused.JwtRefreshToken);
        }
    }

    [Fact]
    public void OnlyAnUntouchedUnexpiredTokenOfTheConfiguredSecretIsValid()
    {
        var token = Issue().JwtAccessToken;
        Assert.True(jwt.IsTokenValid(token));
        Assert.False(jwt.IsTokenValid(Issue(Config("another-secret-of-at-least-32-bytes!")).JwtAccessToken));
        // Ten minutes in the past is beyond the token library's default five-minute clock skew, so
        // validation sees the token as expired.
        Assert.False(jwt.IsTokenValid(Issue(Config(minutes: -10)).JwtAccessToken));
        var parts = token.Split('.');
        // Every occurrence of the payload's sixth character is swapped for A or B, whichever
        // differs. The payload therefore changes while the signature stays the old one.
        Assert.False(jwt.IsTokenValid(parts[0] + "." + parts[1].Replace(parts[1][5], parts[1][5] == 'A' ? 'B' : 'A') + "." + parts[2]));
        Assert.False(jwt.IsTokenValid("garbage"));
    }

    [Fact]
    public void IdentityIsReadOnlyFromAValidToken()
    {
        var reader = new AuthJwtService(jwt);
        var identity = reader.GetIdentityJwt(Issue().JwtAccessToken);
        Assert.True(identity.IsAuthenticated);
        Assert.Equal((User.ID, "ann"), (identity.User!.ID, identity.User.Username));
        Assert.Equal("APP", identity.Application!.Code);
        Assert.Contains(identity.Claims, c => c.Key == "RoleCode" && c.Value == "ADMIN");
        Assert.Contains(identity.Claims, c => c.Key == "team" && c.Value == "red");
        Assert.False(reader.GetIdentityJwt(Issue(Config(minutes: -10)).JwtAccessToken).IsAuthenticated);
    }
}

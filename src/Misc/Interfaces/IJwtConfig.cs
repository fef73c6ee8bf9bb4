/*
 * Describes JWT settings: issuer, audience, secret, and the access and refresh token lifetimes in
 * minutes.
 */
namespace ZALVATIA.Auth.Shared.Misc.Interfaces
{
    public interface IJwtConfig
    {
        string Issuer { get; set; }
        string Audience { get; set; }
        string Secret { get; set; }
        short AccessExpirationInMinutes { get; set; }
        short RefreshExpirationInMinutes { get; set; }
    }
}

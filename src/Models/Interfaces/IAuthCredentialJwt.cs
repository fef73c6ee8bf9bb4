/*
 * Extends the username and password pair with a JWT access token and refresh token.
 */
namespace ZALVATIA.Auth.Shared.Models.Interfaces
{
    public interface IAuthCredentialJwt : IAuthCredentialBase
    {
        string Username { get; set; }
        string Password { get; set; }
        string JwtAccessToken { get; set; }
        string JwtRefreshToken { get; set; }
    }
}

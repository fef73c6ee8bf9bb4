/*
 * Extends the basic username and password contract with JWT access and refresh token strings.
 */
namespace ZALVATIA.Auth.Shared.Models.Interfaces
{
    public interface IAuthJwtCredential : IAuthCredentialBasic
    {
        string Username { get; set; }

        string Password { get; set; }

        string JwtAccessToken { get; set; }

        string JwtRefreshToken { get; set; }
    }
}

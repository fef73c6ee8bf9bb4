/*
 * Credential without an application or login token: a username and password plus a JWT access and
 * refresh pair, each defaulting to empty.
 */
using ZALVATIA.Auth.Shared.Models.Interfaces;

namespace ZALVATIA.Auth.Shared.Models
{
    public class AuthCredentialJwt : IAuthCredentialJwt
    {
        public string Username { get; set; } = string.Empty;
        public string Password { get; set; } = string.Empty;
        public string JwtAccessToken { get; set; } = string.Empty;
        public string JwtRefreshToken { get; set; } = string.Empty;
    }
}

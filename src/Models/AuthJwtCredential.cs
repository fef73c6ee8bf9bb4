/*
 * A mutable credential that pairs a username and password with JWT access and refresh tokens.
 * Every property starts as an empty string rather than null.
 */
using ZALVATIA.Auth.Shared.Models.Interfaces;

namespace ZALVATIA.Auth.Shared.Models
{
    public class AuthJwtCredential : IAuthJwtCredential
    {
        public string Username { get; set; } = string.Empty;
        public string Password { get; set; } = string.Empty;
        public string JwtAccessToken { get; set; } = string.Empty;
        public string JwtRefreshToken { get; set; } = string.Empty;
    }
}

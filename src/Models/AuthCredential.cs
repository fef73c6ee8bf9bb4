/*
 * Mutable credential that is passed to and returned from IAuthService calls, holding login input,
 * a login token and a JWT pair.
 */
using ZALVATIA.Auth.Shared.Models.Interfaces;

namespace ZALVATIA.Auth.Shared.Models
{
    public class AuthCredential : IAuthCredential
    {
        public string Username { get; set; } = string.Empty;
        public string Password { get; set; } = string.Empty;
        public string Application { get; set; } = string.Empty;
        /// <summary>
        /// Every field defaults to an empty string, so callers test for empty rather than null.
        /// </summary>
        public string LoginToken { get; set; } = string.Empty;
        public string JwtAccessToken { get; set; } = string.Empty;
        public string JwtRefreshToken { get; set; } = string.Empty;
    }
}

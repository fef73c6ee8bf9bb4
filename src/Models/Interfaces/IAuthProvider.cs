/*
 * Contract for an external authentication provider: its name, endpoint URLs, credentials, tokens
 * and how credentials are sent.
 */
namespace ZALVATIA.Auth.Shared.Models.Interfaces
{
    public interface IAuthProvider : IAuthCredentialBase, IAuthCredentialJwt
    {
        string Name { get; set; }
        string Url { get; set; }
        string UrlData { get; set; }
        string Username { get; set; }
        string Password { get; set; }
        string JwtAccessToken { get; set; }
        string JwtRefreshToken { get; set; }
        /// <summary>
        /// Held as a string, while eAuthProviderSendCredentialMode names the JSON_BODY and
        /// FORM_DATA modes.
        /// </summary>
        string SendCredentialMode { get; set; }

        bool SupportAuthentication();
    }
}

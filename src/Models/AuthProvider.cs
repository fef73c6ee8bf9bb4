using ZALVATIA.Auth.Shared.Models.Interfaces;

namespace ZALVATIA.Auth.Shared.Models;

/// <summary>
/// A configured external identity provider.
/// </summary>
public class AuthProvider : IAuthProvider
{
    public string Name { get; set; } = string.Empty;
    public string Url { get; set; } = string.Empty;
    public string UrlData { get; set; } = string.Empty;
    public string Username { get; set; } = string.Empty;
    public string Password { get; set; } = string.Empty;
    public string JwtAccessToken { get; set; } = string.Empty;
    public string JwtRefreshToken { get; set; } = string.Empty;
    public string SendCredentialMode { get; set; } = string.Empty;

    /// <summary>
    /// True when Url is set and SendCredentialMode names an eAuthProviderSendCredentialMode.
    /// </summary>
    public bool SupportAuthentication()
    {
        return !string.IsNullOrEmpty(Url) && Enum.IsDefined(typeof(eAuthProviderSendCredentialMode), SendCredentialMode);
    }
}

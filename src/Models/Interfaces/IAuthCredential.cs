/*
 * Full credential contract; it redeclares the members of both bases, so one public property set
 * can satisfy all three interfaces.
 */
namespace ZALVATIA.Auth.Shared.Models.Interfaces
{
    public interface IAuthCredential : IAuthCredentialBase, IAuthCredentialJwt
    {
        string Username { get; set; }
        string Password { get; set; }
        string Application { get; set; }
        string LoginToken { get; set; }
        string JwtAccessToken { get; set; }
        string JwtRefreshToken { get; set; }
    }
}

/*
 * Username and password pair for users, with the same shape as IAuthCredentialBase.
 */
namespace ZALVATIA.Auth.Shared.Models.Interfaces
{
    public interface IAuthUserBase
    {
        string Password { get; set; }
        string Username { get; set; }
    }
}

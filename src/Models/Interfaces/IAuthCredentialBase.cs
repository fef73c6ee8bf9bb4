/*
 * Smallest credential contract, a username and password pair that other credentials build on.
 */
namespace ZALVATIA.Auth.Shared.Models.Interfaces
{
    public interface IAuthCredentialBase
    {
        string Username { get; set; }
        string Password { get; set; }
    }
}

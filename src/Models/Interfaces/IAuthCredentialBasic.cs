/*
 * A minimal contract with a username and password that can be read and set.
 */
namespace ZALVATIA.Auth.Shared.Models.Interfaces
{
    public interface IAuthCredentialBasic
    {
        string Username { get; set; }

        string Password { get; set; }
    }
}

/*
 * Declares a user's username and password as settable string properties.
 */
namespace ZALVATIA.Auth.Shared.Models.Interfaces
{
    public interface IAuthUserBasic
    {
        string Password { get; set; }

        string Username { get; set; }
    }
}

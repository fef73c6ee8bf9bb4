/*
 * Contract for a role grant; it exposes the concrete AuthUser, AuthApplication and AuthClaim types
 * rather than interfaces, so implementers depend on those models.
 */
namespace ZALVATIA.Auth.Shared.Models.Interfaces
{
    public interface IAuthAuthorization
    {
        int ID { get; set; }
        string RoleCode { get; set; }
        string Username { get; set; }
        AuthUser? User { get; set; }
        string ApplicationCode { get; set; }
        AuthApplication? Application { get; set; }
        IList<AuthClaim> Claims { get; set; }
    }
}

/*
 * Contract for a login token that links one user to one application until Expiration.
 */
namespace ZALVATIA.Auth.Shared.Models.Interfaces
{
    public interface IAuthLoginToken
    {
        DateTime Expiration { get; set; } 
        Guid ID { get; set; }
        Guid UserID { get; set; }
        Guid ApplicationID { get; set; }
    }
}

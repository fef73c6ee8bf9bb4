/*
 * Claim tied to a user and an application; all three added fields are nullable.
 */
namespace ZALVATIA.Auth.Shared.Models.Interfaces
{
    public interface IAuthClaim : IAuthClaimBase
    {
        int? ID { get; set; }
        string? Username { get; set; }
        string? ApplicationCode { get; set; }
    }
}

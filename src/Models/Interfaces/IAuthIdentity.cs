/*
 * Contract for a resolved identity: an optional user and application, a claim list and an
 * authenticated flag.
 */
namespace ZALVATIA.Auth.Shared.Models.Interfaces
{
    public interface IAuthIdentity
    {
        IAuthUser? User { get; set; }
        IAuthApplication? Application { get; set; }
        IList<IAuthClaimBase> Claims { get; set; }
        bool IsAuthenticated { get; set; }
    }
}

/*
 * Resolved identity with an optional user and application, a flag that starts false, and claims as
 * key-value pairs.
 */
using ZALVATIA.Auth.Shared.Models.Interfaces;

namespace ZALVATIA.Auth.Shared.Models
{
    public class AuthIdentity : IAuthIdentity
    {
        public IAuthUser? User { get; set; }
        public IAuthApplication? Application { get; set; }
        public bool IsAuthenticated { get; set; } = false;
        /// <summary>
        /// Empty by default, so claims can be added without a null check.
        /// </summary>
        public IList<IAuthClaimBase> Claims { get; set; } = new List<IAuthClaimBase>();
    }
}

/*
 * Persisted login token that ties one user ID to one application ID until an expiry time.
 */
using ZALVATIA.Auth.Shared.Models.Interfaces;
using ZALVATIA.Data.Shared.EF;

namespace ZALVATIA.Auth.Shared.Models
{
    public class AuthLoginToken : EFEntityLogical, IAuthLoginToken
    {
        public Guid ID { get; set; } = Guid.Empty;
        public Guid UserID { get; set; } = Guid.Empty;
        public Guid ApplicationID { get; set; } = Guid.Empty;
        /// <summary>
        /// Defaults to local DateTime.Now, so a token left unset is already at its expiry.
        /// </summary>
        public DateTime Expiration { get; set; } = DateTime.Now;
    }
}

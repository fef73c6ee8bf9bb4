/*
 * Persisted application record that joins the logical EF entity base with the IAuthApplication
 * contract.
 */
using ZALVATIA.Auth.Shared.Models.Interfaces;
using ZALVATIA.Data.Shared.EF;

namespace ZALVATIA.Auth.Shared.Models
{
    public class AuthApplication : EFEntityLogical, IAuthApplication
    {
        /// <summary>
        /// ID defaults to Guid.Empty until set, and the strings default to empty rather than null.
        /// </summary>
        public Guid ID { get; set; } = Guid.Empty;
        public string Code { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public string AppLink { get; set; } = string.Empty;
        /// <summary>
        /// Defaults to false, so a new application starts disabled unless set.
        /// </summary>
        public bool Enabled { get; set; }
    }
}

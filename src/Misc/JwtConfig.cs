/*
 * A plain settings holder that satisfies both IJwtConfig and IJwtConfiguration with one set of
 * auto-properties.
 */
using ZALVATIA.Auth.Shared.Misc.Interfaces;

namespace ZALVATIA.Auth.Shared.Misc
{
    public class JwtConfig : IJwtConfig, IJwtConfiguration
    {
        public string Issuer { get; set; }
        public string Audience { get; set; }
        public string Secret { get; set; }
        /// <summary>
        /// Because the type is short, each lifetime can be at most 32767 minutes.
        /// </summary>
        public short AccessExpirationInMinutes { get; set; }
        public short RefreshExpirationInMinutes { get; set; }
    }
}

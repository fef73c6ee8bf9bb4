/*
 * Settings contract for JWTs: issuer, audience, signing secret, and the lifetimes of access and
 * refresh tokens.
 */
namespace ZALVATIA.Auth.Shared.Misc.Interfaces
{
    public interface IJwtConfiguration
    {
        public string Issuer { get; set; }
        public string Audience { get; set; }
        public string Secret { get; set; }
        /// <summary>
        /// Both lifetimes are shorts, so each is capped at 32767 minutes, about 22 days.
        /// </summary>
        public short AccessExpirationInMinutes { get; set; }
        public short RefreshExpirationInMinutes { get; set; }
    }
}

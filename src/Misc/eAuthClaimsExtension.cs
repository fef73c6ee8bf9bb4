/*
 * Names for extra claim kinds: user ID and name, role, application and refresh data.
 */
namespace ZALVATIA.Auth.Shared.Misc
{
    public enum eAuthClaimsExtension
    {
        UserId,
        UserName,
        RoleCode,
        Application,
        Refresh,
        RefreshToken
    }
}

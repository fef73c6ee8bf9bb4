/*
 * Fixed role codes; roles and authorizations store their codes as strings, not as this enum.
 */
namespace ZALVATIA.Auth.Shared.Models
{
    public enum eAuthRoleCodes
    {
        ADMIN,
        GUEST,
        USER,
        PWUSER,
        APP,
        CUST,
        SUPP,
    }
}

/*
 * Declares an internal class, visible only inside its assembly, with no members.
 */
namespace ZALVATIA.Auth.Shared.Misc
{
    class JwtProvidersManager
    {
    }
}

/*
 * Plain key-value claim, used as the element type of identity and JWT claim lists.
 */
namespace ZALVATIA.Auth.Shared.Models.Interfaces
{
    public interface IAuthClaimBase
    {
        string Key { get; set; }
        string Value { get; set; }
    }
}

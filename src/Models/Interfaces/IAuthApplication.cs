/*
 * Contract for an application record with a Guid ID, a code, a description, a link and an enabled
 * flag.
 */
namespace ZALVATIA.Auth.Shared.Models.Interfaces
{
    public interface IAuthApplication
    {
        Guid ID { get; set; }
        string Code { get; set; }
        string Description { get; set; }
        string AppLink { get; set; }
        bool Enabled { get; set; }
    }
}

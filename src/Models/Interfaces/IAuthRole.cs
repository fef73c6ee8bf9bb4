/*
 * Role contract scoped by CompanyCode, with a code, description, enabled flag and numeric ID.
 */
namespace ZALVATIA.Auth.Shared.Models.Interfaces
{
    public interface IAuthRole
    {
        string Code { get; set; }
        string CompanyCode { get; set; }
        string Description { get; set; }
        bool Enabled { get; set; }
        int ID { get; set; }
    }
}

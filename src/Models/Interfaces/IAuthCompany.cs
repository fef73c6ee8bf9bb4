/*
 * Company record contract; its flag is named Enable, while applications and roles use Enabled.
 */
namespace ZALVATIA.Auth.Shared.Models.Interfaces
{
    public interface IAuthCompany
    {
        int ID { get; set; }
        string Code { get; set; }
        string Description { get; set; }
        bool Enable { get; set; }
    }
}

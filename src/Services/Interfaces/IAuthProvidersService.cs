/*
 * Finds configured auth providers: the one used for authentication, or any provider by name, which
 * can return null.
 */
using ZALVATIA.Auth.Shared.Models.Interfaces;
using System.Threading.Tasks;

namespace ZALVATIA.Auth.Shared.Services.Interfaces
{
    public interface IAuthProvidersService
    {
        Task<IAuthProvider> GetAuthenticationProvider();
        Task<IAuthProvider?> GetProvider(string ProviderName);
    }
}

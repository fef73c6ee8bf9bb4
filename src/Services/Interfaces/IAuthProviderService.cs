/*
 * Looks up authentication providers asynchronously: either a default provider or one chosen by its
 * name.
 */
using ZALVATIA.Auth.Shared.Models.Interfaces;
using System.Threading.Tasks;

namespace ZALVATIA.Auth.Shared.Services.Interfaces
{
    public interface IAuthProviderService
    {
        Task<IAuthProvider> GetAuthenticationProvider();

        Task<IAuthProvider> GetProvider(string ProviderName);
    }
}

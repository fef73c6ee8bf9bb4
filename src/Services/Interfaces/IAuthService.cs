/*
 * Authentication contract: log in with credentials, log into an application, redeem a login token,
 * refresh tokens, and load users and their authorizations.
 */
using ZALVATIA.Auth.Shared.Models.Interfaces;
using ZALVATIA.Data.Shared.Filters.Interfaces;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVATIA.Auth.Shared.Services.Interfaces
{
    public interface IAuthService
    {
        Task<IAuthCredential> Authenticate(IAuthCredential authentication);
        Task<IAuthCredential> AuthenticateToApplication(IAuthCredential authentication);
        Task<IAuthCredential> ValidateLoginToken(string loginToken);
        Task<IAuthCredential> RefreshAuthentication(IAuthCredential authentication);
        /// <summary>
        /// Two overloads, one by user ID string and one by username and password; both can return
        /// null.
        /// </summary>
        Task<IAuthUser?> LoadUser(string userID);
        Task<IAuthUser?> LoadUser(string username, string password);
        /// <summary>
        /// IEPSFilter narrows which users are returned.
        /// </summary>
        Task<IList<IAuthUser>> LoadUsers(IEPSFilter filter);
        Task<IList<IAuthAuthorization>> LoadAuthorizations(string userID);
    }
}

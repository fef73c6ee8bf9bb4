/*
 * Contract for reading JWTs: validate a token, take one claim or all claims, or build an identity,
 * each in a synchronous and an asynchronous form.
 */
using ZALVATIA.Auth.Shared.Models.Interfaces;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVATIA.Auth.Shared.Services.Interfaces
{
    public interface IAuthJwtService
    {
        bool IsTokenValid(string jwttoken);
        Task<bool> IsTokenValidAsync(string jwttoken);
        /// <summary>
        /// Returns a non-nullable claim for the requested name.
        /// </summary>
        IAuthClaimBase GetClaimFromJwt(string jwttoken, string claim);
        Task<IAuthClaimBase> GetClaimFromJwtAsync(string jwttoken, string claim);
        IList<IAuthClaimBase> GetClaimsListFromJwt(string jwttoken);
        Task<IList<IAuthClaimBase>> GetClaimsListFromJwtAsync(string jwttoken);
        /// <summary>
        /// Returns the JWT-specific identity type rather than the plain IAuthIdentity.
        /// </summary>
        IAuthIdentityJwt GetIdentityJwt(string jwttoken);
        Task<IAuthIdentityJwt> GetIdentityJwtAsync(string jwttoken);
    }
}

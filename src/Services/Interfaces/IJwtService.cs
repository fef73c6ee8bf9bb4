/*
 * A contract for issuing, refreshing and inspecting JWTs. Generating and refreshing tokens take
 * the settings as an argument, while reading claims and validating use only the token string.
 */
using ZALVATIA.Auth.Shared.Misc.Interfaces;
using ZALVATIA.Auth.Shared.Models.Interfaces;
using System.Collections.Generic;
using System.Security.Claims;
using System.Threading.Tasks;

namespace ZALVATIA.Auth.Shared.Services.Interfaces
{
    public interface IJwtService
    {
        IAuthCredential GenerateTokens(IJwtConfig jwtConfig, IAuthCredential credential, IAuthUser user);

        IAuthCredential RefreshToken(IJwtConfig jwtConfig, IAuthCredential credential);

        string GetClaimFromJwt(string jwttoken, string claim);

        /// <summary>
        /// Reading the full claim list is asynchronous, unlike reading a single claim.
        /// </summary>
        Task<IList<Claim>> GetJwtClaimsList(string jwttoken);

        bool IsTokenValid(string jwttoken);
    }
}

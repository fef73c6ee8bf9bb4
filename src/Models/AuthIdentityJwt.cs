/*
 * Empty subclass of AuthIdentity that lets an identity be returned as IAuthIdentityJwt.
 */
using ZALVATIA.Auth.Shared.Models.Interfaces;
using ZALVATIA.Auth.Shared.Services.Interfaces;

namespace ZALVATIA.Auth.Shared.Models;

public class AuthIdentityJwt : AuthIdentity, IAuthIdentityJwt
{
}

/*
 * Checks passwords, login tokens and refresh tokens against the database. It returns the caller's
 * own credential object, either filled with tokens from IJwtService or with both tokens emptied by
 * JwtService.Refuse. Each sign-in loads the user through the Users query, so the user's grants,
 * their applications and their claims are present when GenerateTokens copies them into the token.
 */
using Microsoft.EntityFrameworkCore;
using ZALVATIA.Auth.Shared.Misc.Interfaces;
using ZALVATIA.Auth.Shared.Models;
using ZALVATIA.Auth.Shared.Models.Interfaces;
using ZALVATIA.Auth.Shared.Services.Interfaces;
using ZALVATIA.Data.Shared.Filters.Interfaces;

namespace ZALVATIA.Auth.Shared.Services;

/// <summary>
/// Signs users in against the AuthDbContext and hands out tokens through an IJwtService.
/// </summary>
public class AuthService : IAuthService
{
    private readonly AuthDbContext context;
    private readonly IJwtService jwtService;
    private readonly IJwtConfig jwtConfig;

    public AuthService(AuthDbContext context, IJwtService jwtService, IJwtConfig jwtConfig)
    {
        this.context = context;
        this.jwtService = jwtService;
        this.jwtConfig = jwtConfig;
    }

    /// <summary>
    /// Users with their authorizations, and the application and claims of each.
    /// </summary>
    private IQueryable<AuthUser> Users => context.Users
        .Include(u => u.Authorizations).ThenInclude(a => a.Application)
        .Include(u => u.Authorizations).ThenInclude(a => a.Claims);

    public async Task<IAuthCredential> Authenticate(IAuthCredential authentication)
    {
        var user = await LoadUser(authentication.Username, authentication.Password);
        return user == null ? JwtService.Refuse(authentication) : jwtService.GenerateTokens(jwtConfig, authentication, user);
    }

    public async Task<IAuthCredential> AuthenticateToApplication(IAuthCredential authentication)
    {
        var user = await LoadUser(authentication.Username, authentication.Password);
        // Access needs an authorization for the requested code whose application is enabled. For
        // example, a grant to a disabled application refuses the sign-in even when the password is
        // right.
        var granted = user != null && user.Authorizations.Any(a => a.ApplicationCode == authentication.Application && a.Application!.Enabled);
        return granted ? jwtService.GenerateTokens(jwtConfig, authentication, user!) : JwtService.Refuse(authentication);
    }

    public async Task<IAuthCredential> ValidateLoginToken(string loginToken)
    {
        var credential = new AuthCredential { LoginToken = loginToken };
        // A string that is not a GUID, an unknown ID and an expired token all leave token null,
        // and each ends in a credential with no tokens. Expiration is compared with local time.
        var token = Guid.TryParse(loginToken, out var id)
            ? await context.LoginTokens.FirstOrDefaultAsync(t => t.ID == id && t.Expiration > DateTime.Now)
            : null;
        var user = token == null ? null : await LoadUser(token.UserID.ToString());
        var application = token == null ? null : await context.Applications.FindAsync(token.ApplicationID);
        if (user == null || application == null)
        {
            return credential;
        }
        // The row is deleted before the tokens are issued, so a later call with the same ID finds
        // nothing.
        context.LoginTokens.Remove(token!);
        await context.SaveChangesAsync();
        credential.Username = user.Username;
        credential.Application = application.Code;
        return jwtService.GenerateTokens(jwtConfig, credential, user);
    }

    public Task<IAuthCredential> RefreshAuthentication(IAuthCredential authentication)
    {
        return Task.FromResult(jwtService.RefreshToken(jwtConfig, authentication));
    }

    public async Task<IAuthUser?> LoadUser(string userID)
    {
        return Guid.TryParse(userID, out var id) ? await Users.FirstOrDefaultAsync(u => u.ID == id) : null;
    }

    public async Task<IAuthUser?> LoadUser(string username, string password)
    {
        return await Users.FirstOrDefaultAsync(u => u.Username == username && u.Password == password);
    }

    public async Task<IList<IAuthUser>> LoadUsers(IEPSFilter filter)
    {
        // There are no includes here, so the listed users come without authorizations. An empty
        // Search matches every user.
        return (await context.Users.Where(u => u.Username.Contains(filter.Search)).ToListAsync()).ToList<IAuthUser>();
    }

    public async Task<IList<IAuthAuthorization>> LoadAuthorizations(string userID)
    {
        var user = await LoadUser(userID);
        // An unknown or malformed ID gives an empty list rather than null.
        return user?.Authorizations.ToList<IAuthAuthorization>() ?? new List<IAuthAuthorization>();
    }
}

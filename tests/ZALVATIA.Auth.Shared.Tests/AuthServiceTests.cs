/*
 * Runs AuthService against an in-memory SQLite database that is seeded fresh for each test, since
 * xUnit builds a new instance per test. The seed covers each refusal path: a second user for
 * searches, a disabled application, an application with no grant, and an expired login token next
 * to a valid one. Tokens are read back with the same JwtService the service issues with.
 */
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using ZALVATIA.Auth.Shared.Models;
using ZALVATIA.Auth.Shared.Services;
using ZALVATIA.Data.Shared.Filters;

namespace ZALVATIA.Auth.Shared.Tests;

public class AuthServiceTests
{
    private static readonly Guid Ann = Guid.NewGuid(), App = Guid.NewGuid(), Valid = Guid.NewGuid(), Expired = Guid.NewGuid();
    private readonly JwtService jwt = new(JwtServiceTests.Config());
    private readonly AuthService service;

    public AuthServiceTests()
    {
        // An in-memory SQLite database exists only while its connection is open. The connection is
        // therefore opened here and handed to the context instead of a connection string.
        var connection = new SqliteConnection("DataSource=:memory:");
        connection.Open();
        var context = new AuthDbContext(new DbContextOptionsBuilder<AuthDbContext>().UseSqlite(connection).Options);
        context.Database.EnsureCreated();
        context.Users.AddRange(new AuthUser { ID = Ann, Username = "ann", Password = "pw" }, new AuthUser { ID = Guid.NewGuid(), Username = "bob", Password = "pw" });
        // OFF is not set to enabled and NOGRANT has no authorization; these are the two cases
        // AuthenticateToApplication must refuse.
        context.Applications.AddRange(new AuthApplication { ID = App, Code = "APP", Enabled = true },
            new AuthApplication { ID = Guid.NewGuid(), Code = "OFF" }, new AuthApplication { ID = Guid.NewGuid(), Code = "NOGRANT", Enabled = true });
        context.Authorizations.AddRange(new AuthAuthorization { Username = "ann", ApplicationCode = "APP", RoleCode = "ADMIN", Claims = { new AuthClaim { Key = "team", Value = "red" } } },
            new AuthAuthorization { Username = "ann", ApplicationCode = "OFF", RoleCode = "USER" });
        context.LoginTokens.AddRange(new AuthLoginToken { ID = Valid, UserID = Ann, ApplicationID = App, Expiration = DateTime.Now.AddMinutes(5) },
            new AuthLoginToken { ID = Expired, UserID = Ann, ApplicationID = App, Expiration = DateTime.Now.AddMinutes(-5) });
        context.SaveChanges();
        // Clearing the tracked entities makes later queries load rows from the database through
        // the includes, instead of reusing the objects added above.
        context.ChangeTracker.Clear();
        service = new AuthService(context, jwt, JwtServiceTests.Config());
    }

    private static AuthCredential Credential(string password = "pw", string application = "") =>
        new() { Username = "ann", Password = password, Application = application };

    [Fact]
    public async Task SignInNeedsTheRightPassword()
    {
        // GetClaimFromJwt reads without validating, so this checks only the claim, not the
        // signature.
        Assert.Equal("ann", jwt.GetClaimFromJwt((await service.Authenticate(Credential())).JwtAccessToken, "UserName"));
        var refused = await service.Authenticate(Credential("wrong"));
        // Joining both tokens shows in one assertion that both were emptied.
        Assert.Equal(string.Empty, refused.JwtAccessToken + refused.JwtRefreshToken);
    }

    [Fact]
    public async Task SignInToApplicationNeedsAGrantForAnEnabledApplication()
    {
        var credential = await service.AuthenticateToApplication(Credential(application: "APP"));
        Assert.Equal("ADMIN", jwt.GetClaimFromJwt(credential.JwtAccessToken, "RoleCode"));
        Assert.Equal("APP", jwt.GetClaimFromJwt(credential.JwtAccessToken, "Application"));
        // OFF has a grant but is not enabled, and NOGRANT is enabled but ann has no grant there.
        foreach (var application in new[] { "OFF", "NOGRANT" })
        {
            var refused = await service.AuthenticateToApplication(Credential(application: application));
            Assert.Equal(string.Empty, refused.JwtAccessToken + refused.JwtRefreshToken);
        }
    }

    [Fact]
    public async Task LoginTokenIsExchangedOnceBeforeItExpires()
    {
        var credential = await service.ValidateLoginToken(Valid.ToString());
        Assert.Equal(("ann", "APP"), (credential.Username, credential.Application));
        Assert.Equal("ADMIN", jwt.GetClaimFromJwt(credential.JwtAccessToken, "RoleCode"));
        // The same valid ID fails the second time because the first exchange removed its row.
        Assert.Equal(string.Empty, (await service.ValidateLoginToken(Valid.ToString())).JwtAccessToken);
        Assert.Equal(string.Empty, (await service.ValidateLoginToken(Expired.ToString())).JwtAccessToken);
    }

    [Fact]
    public async Task RefreshGivesAValidPair()
    {
        var credential = await service.RefreshAuthentication(await service.Authenticate(Credential()));
        Assert.True(jwt.IsTokenValid(credential.JwtAccessToken));
    }

    [Fact]
    public async Task LookUps()
    {
        Assert.Equal("ann", (await service.LoadUser(Ann.ToString()))!.Username);
        Assert.Null(await service.LoadUser("not-a-guid"));
        Assert.Equal(new[] { "ann" }, (await service.LoadUsers(new EPSFilter { Search = "an" })).Select(u => u.Username));
        // An empty Search matches both users.
        Assert.Equal(2, (await service.LoadUsers(new EPSFilter())).Count);
        var authorizations = await service.LoadAuthorizations(Ann.ToString());
        // Ordering makes the check independent of the order in which rows are loaded.
        Assert.Equal(new[] { "APP", "OFF" }, authorizations.Select(a => a.Application!.Code).Order());
        Assert.Equal("red", authorizations.Single(a => a.ApplicationCode == "APP").Claims.Single().Value);
        Assert.Empty(await service.LoadAuthorizations(Guid.NewGuid().ToString()));
    }
}

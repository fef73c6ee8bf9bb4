// Example caller: signs a user in every way the library offers, against a fresh SQLite file.
using Microsoft.EntityFrameworkCore;
using ZALVATIA.Auth.Shared.Misc;
using ZALVATIA.Auth.Shared.Models;
using ZALVATIA.Auth.Shared.Models.Interfaces;
using ZALVATIA.Auth.Shared.Services;
using ZALVATIA.Data.Shared.Filters;

// The database file sits in the temp folder under a fixed name, so each run reuses the same path.
var path = Path.Combine(Path.GetTempPath(), "zalvatia-auth-example.db");
using var db = new AuthDbContext(new DbContextOptionsBuilder<AuthDbContext>().UseSqlite($"Data Source={path}").Options);
// Each run drops any file left by an earlier run before creating the schema. This gives every run
// the same seed rows and avoids clashes on the unique Username and Code values.
db.Database.EnsureDeleted();
db.Database.EnsureCreated();
var user = new AuthUser { ID = Guid.NewGuid(), Username = "ann", Password = "secret" };
var app = new AuthApplication { ID = Guid.NewGuid(), Code = "SHOP", Enabled = true };
// Expiration uses local time because ValidateLoginToken compares it with DateTime.Now, and ten
// minutes keeps the exchange below well inside that window.
var loginToken = new AuthLoginToken { ID = Guid.NewGuid(), UserID = user.ID, ApplicationID = app.ID, Expiration = DateTime.Now.AddMinutes(10) };
// The grant links to the user and the application by Username and ApplicationCode, not by ID. Its
// claim gets both of those values from the grant on save, through the composite foreign key.
db.AddRange(user, app, loginToken, new AuthAuthorization
{
    Username = "ann", ApplicationCode = "SHOP", RoleCode = nameof(eAuthRoleCodes.ADMIN), Claims = { new AuthClaim { Key = "region", Value = "EU" } },
});
db.SaveChanges();

// The same object serves JwtService as the configuration it validates against and AuthService as
// the settings it issues with, so issued tokens pass IsTokenValid. Access tokens last 15 minutes
// and refresh tokens 600.
var config = new JwtConfig { Issuer = "example", Audience = "example", Secret = "example-secret-of-at-least-32-bytes", AccessExpirationInMinutes = 15, RefreshExpirationInMinutes = 600 };
var jwt = new JwtService(config);
var reader = new AuthJwtService(jwt);
var auth = new AuthService(db, jwt, config);
var providers = new AuthProvidersService(new IAuthProvider[] { new AuthProvider { Name = "corp", Url = "http://localhost:5000/login", SendCredentialMode = "JSON_BODY" } });

// A refused credential has both tokens emptied, so an empty access token means refusal.
string Tokens(IAuthCredential c) => c.JwtAccessToken == string.Empty ? "refused" : $"tokens issued ({c.JwtAccessToken.Length} + {c.JwtRefreshToken.Length} chars)";
var signedIn = await auth.Authenticate(new AuthCredential { Username = "ann", Password = "secret" });
Console.WriteLine($"Authenticate: {Tokens(signedIn)}");
var toApp = await auth.AuthenticateToApplication(new AuthCredential { Username = "ann", Password = "secret", Application = "SHOP" });
Console.WriteLine($"AuthenticateToApplication: {Tokens(toApp)}");
var identity = reader.GetIdentityJwt(toApp.JwtAccessToken);
Console.WriteLine($"Identity: {identity.User?.Username}, application {identity.Application?.Code}, role {identity.Claims.First(c => c.Key == "RoleCode").Value}");
// The refresh writes the new pair into toApp itself, so toApp holds the refreshed tokens after
// this line.
Console.WriteLine($"RefreshAuthentication: {Tokens(await auth.RefreshAuthentication(toApp))}");
var exchanged = await auth.ValidateLoginToken(loginToken.ID.ToString());
Console.WriteLine($"ValidateLoginToken: {exchanged.Username} to {exchanged.Application}, {Tokens(exchanged)}");
// The first exchange deleted the login token, so this one is refused.
Console.WriteLine($"ValidateLoginToken again: {Tokens(await auth.ValidateLoginToken(loginToken.ID.ToString()))}");
Console.WriteLine($"Wrong password: {Tokens(await auth.Authenticate(new AuthCredential { Username = "ann", Password = "guess" }))}");
Console.WriteLine($"LoadUsers(\"an\"): {string.Join(", ", (await auth.LoadUsers(new EPSFilter { Search = "an" })).Select(u => u.Username))}");
Console.WriteLine($"LoadAuthorizations: {string.Join(", ", (await auth.LoadAuthorizations(user.ID.ToString())).Select(a => $"{a.ApplicationCode} as {a.RoleCode}"))}");
Console.WriteLine($"GetAuthenticationProvider: {(await providers.GetAuthenticationProvider()).Name}");

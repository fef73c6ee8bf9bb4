/*
 * Tests name lookup and the choice of authentication provider over three providers. Only form has
 * both a Url and the mode the test treats as known.
 */
using ZALVATIA.Auth.Shared.Models;
using ZALVATIA.Auth.Shared.Services;

namespace ZALVATIA.Auth.Shared.Tests;

public class AuthProvidersServiceTests
{
    private readonly AuthProvidersService service = new(new[]
    {
        new AuthProvider { Name = "no-url", SendCredentialMode = "JSON_BODY" },
        new AuthProvider { Name = "no-mode", Url = "http://localhost/a", SendCredentialMode = "XML" },
        new AuthProvider { Name = "form", Url = "http://localhost/b", SendCredentialMode = "FORM_DATA" },
    });

    [Fact]
    public async Task ProviderIsFoundByName()
    {
        Assert.Equal("http://localhost/a", (await service.GetProvider("no-mode"))!.Url);
        // An unknown name gives null rather than throwing.
        Assert.Null(await service.GetProvider("unknown"));
    }

    [Fact]
    public async Task AuthenticationProviderNeedsAUrlAndAKnownMode()
    {
        Assert.Equal("form", (await service.GetAuthenticationProvider()).Name);
    }
}

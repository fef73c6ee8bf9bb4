/*
 * Picks identity providers out of the injected collection, either the first able to authenticate
 * or the first whose Name matches, and returns each as an already completed task.
 */
using ZALVATIA.Auth.Shared.Models.Interfaces;
using ZALVATIA.Auth.Shared.Services.Interfaces;

namespace ZALVATIA.Auth.Shared.Services;

/// <summary>
/// Looks up the configured identity providers; serves both names of the provider service.
/// </summary>
public class AuthProvidersService : IAuthProvidersService, IAuthProviderService
{
    private readonly IEnumerable<IAuthProvider> providers;

    public AuthProvidersService(IEnumerable<IAuthProvider> providers)
    {
        this.providers = providers;
    }

    public Task<IAuthProvider> GetAuthenticationProvider()
    {
        // First throws InvalidOperationException when no provider passes SupportAuthentication.
        return Task.FromResult(providers.First(p => p.SupportAuthentication()));
    }

    public Task<IAuthProvider?> GetProvider(string ProviderName)
    {
        // The match is exact and case-sensitive; no match gives null.
        return Task.FromResult(providers.FirstOrDefault(p => p.Name == ProviderName));
    }
}

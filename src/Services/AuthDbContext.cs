/*
 * Maps the auth tables and links them through natural keys rather than IDs. An authorization
 * points at its user by Username and at its application by Code, and it owns its claims through
 * the Username and ApplicationCode pair. Each HasPrincipalKey on a non-key property makes EF Core
 * treat that property as an alternate key, so those values must be unique in their table.
 */
using Microsoft.EntityFrameworkCore;
using ZALVATIA.Auth.Shared.Models;

namespace ZALVATIA.Auth.Shared.Services;

/// <summary>
/// Store of users, applications, grants, claims and login tokens; the caller picks the database.
/// </summary>
public class AuthDbContext : DbContext
{
    public AuthDbContext(DbContextOptions<AuthDbContext> options) : base(options)
    {
    }

    public DbSet<AuthUser> Users => Set<AuthUser>();
    public DbSet<AuthApplication> Applications => Set<AuthApplication>();
    public DbSet<AuthAuthorization> Authorizations => Set<AuthAuthorization>();
    public DbSet<AuthClaim> Claims => Set<AuthClaim>();
    public DbSet<AuthLoginToken> LoginTokens => Set<AuthLoginToken>();

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        var authorization = modelBuilder.Entity<AuthAuthorization>();
        authorization.HasOne(a => a.User).WithMany(u => u.Authorizations)
            .HasForeignKey(a => a.Username).HasPrincipalKey(u => u.Username);
        authorization.HasOne(a => a.Application).WithMany()
            .HasForeignKey(a => a.ApplicationCode).HasPrincipalKey(p => p.Code);
        authorization.HasMany(a => a.Claims).WithOne()
            .HasForeignKey(c => new { c.Username, c.ApplicationCode }).HasPrincipalKey(a => new { a.Username, a.ApplicationCode });
    }
}

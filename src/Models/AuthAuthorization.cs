/*
 * Persisted role grant that links a user and an application by name, with optional navigation
 * entities and attached claims.
 */
using ZALVATIA.Auth.Shared.Models.Interfaces;
using ZALVATIA.Data.Shared.EF;
using System.ComponentModel.DataAnnotations;

namespace ZALVATIA.Auth.Shared.Models;

public class AuthAuthorization : EFEntityLogical, IAuthAuthorization
{
    public int ID { get; set; }
    public string RoleCode { get; set; } = string.Empty;
    public string Username { get; set; } = string.Empty;
    /// <summary>
    /// Virtual navigation paired with Username; it can be null when not loaded.
    /// </summary>
    public virtual AuthUser? User { get; set; }
    public string ApplicationCode { get; set; } = string.Empty;
    public virtual AuthApplication? Application { get; set; }
    /// <summary>
    /// Starts as an empty list, so it is never null unless replaced.
    /// </summary>
    public IList<AuthClaim> Claims { get; set; } = new List<AuthClaim>();
}

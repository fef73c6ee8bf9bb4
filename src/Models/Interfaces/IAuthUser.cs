namespace ZALVATIA.Auth.Shared.Models.Interfaces;

/// <summary>
/// A user with its ID, which login tokens point at, and its grants.
/// </summary>
public interface IAuthUser : IAuthUserBase
{
    Guid ID { get; set; }
    IList<AuthAuthorization> Authorizations { get; set; }
}

// Stand-in for the maker's data library (ZALVATIA.Data.Shared), which no registry serves.
namespace ZALVATIA.Data.Shared.EF;

/// <summary>
/// Base of the EF entities; nothing here calls a member of it.
/// </summary>
public abstract class EFEntityLogical
{
}

// Stand-in for the maker's data library (ZALVATIA.Data.Shared), which no registry serves.
namespace ZALVATIA.Data.Shared.Filters.Interfaces;

/// <summary>
/// Filter for list look-ups; Search is matched against the listed names.
/// </summary>
public interface IEPSFilter
{
    string Search { get; set; }
}

// Stand-in for the maker's data library (ZALVATIA.Data.Shared), which no registry serves.
using ZALVATIA.Data.Shared.Filters.Interfaces;

namespace ZALVATIA.Data.Shared.Filters;

public class EPSFilter : IEPSFilter
{
    public string Search { get; set; } = string.Empty;
}

/*
 * Names the rows of a case overview, from totals to warnings.
 */
namespace OncoBox2.Features.Prostata.Overview.Models;

public enum OverviewRowType
{
    TotalCases,
    NotRelevant,
    NotUsable,
    Usable,
    WithoutDeficit,
    Deficits,
    Warnings,
}

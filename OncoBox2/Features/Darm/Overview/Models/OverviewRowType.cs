/*
 * Lists the seven kinds of row in the overview table, from total cases to warnings.
 */
namespace OncoBox2.Features.Darm.Overview.Models
{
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
}

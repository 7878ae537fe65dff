/*
 * Lists four row kinds: primary, non-primary and total cases, and total patients.
 */
namespace OncoBox2.Features.Darm.Overview.Models
{
    public enum TumorRowType
    {
        PrimaryCases,
        NonPrimaryCases,
        TotalCases,
        TotalPatients,
    }
}

/*
 * Names the tumor rows: primary, non-primary and total cases, plus patients.
 */
namespace OncoBox2.Features.Prostata.Overview.Models;

public enum TumorRowType
{
    PrimaryCases,
    NonPrimaryCases,
    TotalCases,
    TotalPatients,
}

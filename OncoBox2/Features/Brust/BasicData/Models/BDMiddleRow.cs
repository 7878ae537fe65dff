using OncoBox2.Features.Brust._Shared.Models;

namespace OncoBox2.Features.Brust.BasicData.Models;

/// <summary>
/// One row of the middle basic data table: women, men and all primary cases.
/// </summary>
public class BDMiddleRow
{
    public string DescriptionText { get; set; } = "";
    public string PatientsWomen { get; set; } = "";
    public string PatientsMen { get; set; } = "";
    public string PrimaryCasesTotal { get; set; } = "";

    public Dictionary<string, List<CaseOverview>> BasicDataMiddle { get; } = new();
}

using OncoBox2.Features.Brust._Shared.Models;

namespace OncoBox2.Features.Brust.BasicData.Models;

/// <summary>
/// One row of the upper basic data table: the count per stage column. The grid maps the string
/// properties by position, so their order is the column order.
/// </summary>
public class BDUpperRow
{
    public string DescriptionText { get; set; } = "";
    public string Tis { get; set; } = "";
    public string T1 { get; set; } = "";
    public string T2 { get; set; } = "";
    public string T3 { get; set; } = "";
    public string T4 { get; set; } = "";
    public string NPlus { get; set; } = "";
    public string M1 { get; set; } = "";
    public string NichtZuzuordnen { get; set; } = "";
    public string Gesamt { get; set; } = "";

    public Dictionary<string, List<CaseOverview>> BasicDataUpper { get; } = new();
}

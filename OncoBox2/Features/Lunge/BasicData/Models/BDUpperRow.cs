/*
 * Holds one row of the basic-data table. Each string property carries a case count as text, which
 * BasicDataService writes through its column-name switch, while BasicDataUpper keeps the matching
 * case lists.
 */
using OncoBox2.Features.Lunge._Shared.Models;

namespace OncoBox2.Features.Lunge.BasicData.Models;

public class BDUpperRow
{
    public string DescriptionText { get; set; } = string.Empty;

    public string IA { get; set; } = string.Empty;

    public string IB { get; set; } = string.Empty;

    public string IIA { get; set; } = string.Empty;

    public string IIB { get; set; } = string.Empty;

    public string IIIA { get; set; } = string.Empty;

    public string IIIB { get; set; } = string.Empty;

    public string IIIC { get; set; } = string.Empty;

    public string IVA { get; set; } = string.Empty;

    public string IVB { get; set; } = string.Empty;

    public string PrimaryTotal { get; set; } = string.Empty;

    public string NonPrimary { get; set; } = string.Empty;

    public string Gesamt { get; set; } = string.Empty;
    /// <summary>
    /// Keys are column names such as IA or PrimaryTotal; the operative expertise row leaves this
    /// empty.
    /// </summary>
    public Dictionary<string, List<CaseOverview>> BasicDataUpper { get; set; } = new();
}

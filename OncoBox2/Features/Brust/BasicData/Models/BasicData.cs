using System.ComponentModel;
using OncoBox2.Features.Brust._Shared.Models;

namespace OncoBox2.Features.Brust.BasicData.Models;

/// <summary>
/// The basic data tables (Basisdaten) of the data sheet.
/// </summary>
public class BasicData
{
    public BindingList<BDUpperRow> BasicUpperDataBindingList { get; set; } = [];
    public BindingList<BDMiddleRow> BasicMiddleDataBindingList { get; set; } = [];
    public List<CaseOverview> PatientsWithNewRezidiv { get; set; } = [];
    public List<CaseOverview> CenterCases { get; set; } = [];
    public int? NumberSurgicalProceduresBrust { get; set; }
}

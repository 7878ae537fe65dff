/*
 * Carries a patient list's input: the cases to show, flags choosing which case details appear, and
 * an EQ corridor, starting from an empty case list and EQCorridor.Default.
 */
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.EQEvaluators;

namespace OncoBox2.Features.Brust._Shared.UserControls.PatientList;

public class PatientListOptions
{
    public List<CaseOverview> Cases { get; set; } = [];

    public bool ShowCaseID { get; set; }
    public bool ShowCaseCategory { get; set; }
    public bool ShowReasonNotRelevant { get; set; }

    public bool ShowCaseEQCategory { get; set; }
    public bool ShowCaseEQCategoryClinical { get; set; }

    public EQCorridor EQCorridor { get; set; } = EQCorridor.Default;
}

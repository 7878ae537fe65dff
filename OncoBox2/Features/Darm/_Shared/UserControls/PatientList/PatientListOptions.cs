/*
 * Settings passed to UcPatientList that choose which optional columns appear, which cases are
 * listed and which EQ corridor the clinical category column uses.
 */
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.EQEvaluators;

namespace OncoBox2.Features.Darm._Shared.UserControls.PatientList
{
	public class PatientListOptions
	{
		public bool ShowCaseID { get; set; }
		public bool ShowCaseCategory { get; set; }
		public bool ShowReasonNotRelevant { get; set; }
		public bool ShowCaseEQCategory { get; set; }
		public bool ShowCaseEQCategoryClinical { get; set; }
		public List<CaseOverview> Cases { get; set; } = new List<CaseOverview>();
		/// <summary>
		/// Its Years value picks the clinical category property, and its Name is added to the
		/// column header.
		/// </summary>
		public EQCorridor EQCorridor { get; set; } = EQCorridor.Default;
	}
}

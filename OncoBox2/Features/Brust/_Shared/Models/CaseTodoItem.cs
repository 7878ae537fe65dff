namespace OncoBox2.Features.Brust._Shared.Models
{

    /// <summary>
    /// Represents a problem that was discovered during case review
    /// It contains all the variables necessary for the DevExpress-Grid (which features the data of multiple cases/problems)
    /// OriginalDeficit can be accessed in order to modify it
    /// </summary>
    public class CaseTodoItem
    {
        public CaseOverview OriginalCase { get; set; }
        public CaseProblem OriginalDeficit { get; set; }

        /// <summary>
        /// New items count as matching until a filter sets this to false.
        /// </summary>
        public bool MatchesFilter = true;

        public CaseTodoItem(CaseOverview @case, CaseProblem deficit)
        {
            OriginalCase = @case;
            OriginalDeficit = deficit;
            // Empty when the case has no diagnosis date. Uses the current culture's short date
            // format.
            DianosisDateXml = OriginalCase.DateDiagnosis?.ToShortDateString() ?? "";

            // Computed once here, so a later change to OriginalDeficit.ProblemType does not update
            // Category. FieldNames, XmlValues and Comments below read through and do follow
            // changes.
            Category = OriginalDeficit.ProblemType switch
            {
                ProblemType.Deficit => "Defizit",
                ProblemType.Warning => "Hinweis",
                ProblemType.NotUsable => "Nicht-verwertbar",
                ProblemType.Info => "Info (for testing)",
                _ => "Sonstiges"
            };
        }

        public string OncoboxId => OriginalCase.PatientId;
        public string FallId => OriginalCase.Id;
        public string BirthYear => OriginalCase.Patient.BirthYearXml;
        public string DianosisDateXml { get; private set; }
        public DateTime? DiagnosisDate => OriginalCase.DateDiagnosis;

        public string FieldNames => OriginalDeficit.FieldNames;
        public string XmlValues => OriginalDeficit.XmlValues;
        public string Comments => OriginalDeficit.Comments;
        public string Category { get; private set; }
    }
}

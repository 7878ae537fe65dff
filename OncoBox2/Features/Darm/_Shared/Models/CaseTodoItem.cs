/*
 * Wraps a case and one of its problems as a single row for display. The constructor needs both to
 * be non-null, since it reads them at once to fix the diagnosis-date text and a German category
 * label; every other property reads the wrapped objects live.
 */
using OncoBox2.Features.Darm;
using OncoBox2.Features.Darm._Shared.Models;
using System;


namespace OncoBox2.Features.Darm._Shared.Models
{
    public class CaseTodoItem
    {

        public CaseOverview OriginalCase { get; set; }
        public CaseProblem OriginalDeficit { get; set; }

        public bool MatchesFilter = true;

        public CaseTodoItem(CaseOverview @case, CaseProblem deficit)
        {
            OriginalCase = @case;
            OriginalDeficit = deficit;

            // A null DateDiagnosis interpolates to an empty string; otherwise the date uses the
            // current culture's short format.
            DianosisDateXml = $"{OriginalCase.DateDiagnosis?.ToShortDateString()}" ?? "";

            // Any unlisted ProblemType value maps to Sonstiges.
            Category = OriginalDeficit.ProblemType switch
            {
                ProblemType.Deficit => "Defizit",
                ProblemType.Warning => "Hinweis",
                ProblemType.NotUsable => "Nicht-verwertbar",
                ProblemType.Info => "Info (for testing)",
                _ => "Sonstiges",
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

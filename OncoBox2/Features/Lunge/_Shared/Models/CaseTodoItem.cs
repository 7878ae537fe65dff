/*
 * Wraps one case together with one of its problems as a single flat row. Case identifiers and
 * problem fields are read through on each access, while the diagnosis date text and the category
 * label are computed once in the constructor.
 */
namespace OncoBox2.Features.Lunge._Shared.Models;

public class CaseTodoItem
{

  public CaseOverview OriginalCase { get; set; }
  public CaseProblem OriginalDeficit { get; set; }

  public bool MatchesFilter = true;

  public CaseTodoItem(CaseOverview @case, CaseProblem deficit) {
    OriginalCase   = @case;
    OriginalDeficit = deficit;

    // A case without a diagnosis date gets an empty string here, not null.
    DianosisDateXml = OriginalCase.DateDiagnosis?.ToShortDateString() ?? "";

    // Any problem type other than the four listed falls back to the catch-all label.
    Category = OriginalDeficit.ProblemType switch {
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

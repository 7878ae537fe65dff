/*
 * Pairs a case with one of its problems as a single to-do row. Most columns read through to the
 * case, its patient or the problem on each access. The formatted diagnosis date and a German
 * category label are fixed once in the constructor.
 */
namespace OncoBox2.Features.Prostata._Shared.Models;

public class CaseTodoItem
{
  public CaseOverview OriginalCase { get; set; }
  public CaseProblem OriginalDeficit { get; set; }
  /// <summary>
  /// Starts true for every new item and is not changed inside this class.
  /// </summary>
  public bool MatchesFilter = true;

  public string OncoboxId => OriginalCase.PatientId;
  public string FallId => OriginalCase.Id;
  public string BirthYear => OriginalCase.Patient.BirthYearXml;
  public string DianosisDateXml { get; private set; }
  public DateTime? DiagnosisDate => OriginalCase.DateDiagnosis;
  public string FieldNames => OriginalDeficit.FieldNames;
  public string XmlValues => OriginalDeficit.XmlValues;
  public string Comments => OriginalDeficit.Comments;
  public string Category { get; private set; }

  public CaseTodoItem(CaseOverview @case, CaseProblem deficit)
  {
    OriginalCase = @case;
    OriginalDeficit = deficit;
    // Formatted with the current culture's short date pattern. It stays empty when the case has no
    // parsed diagnosis date.
    DianosisDateXml = OriginalCase.DateDiagnosis?.ToShortDateString() ?? "";

    // Each known ProblemType maps to a fixed label. Any other value falls to "Sonstiges".
    switch (OriginalDeficit.ProblemType)
    {
      case ProblemType.Deficit:
        Category = "Defizit";
        break;
      case ProblemType.Warning:
        Category = "Hinweis";
        break;
      case ProblemType.NotUsable:
        Category = "Nicht-verwertbar";
        break;
      case ProblemType.Info:
        Category = "Info (for testing)";
        break;
      default:
        Category = "Sonstiges";
        break;
    }
  }
}

using OncoBox2.Extensions;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.ToDoEvaluators.Deficits;

/// <summary>
/// Reports follow-up entries that have a report date but no active/passive follow-up value.
/// </summary>
public class FollowUPDefects : ICaseEvaluator
{
    public int Priority => 0;

    public void Evaluate(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
      
      // Hole alle Follow-Up-Einträge mit Meldedatum (nicht null/leer)
      var relevantFollowUps = caseOverview.OriginalXmlData.Follow_Up
      .Where(x => !string.IsNullOrWhiteSpace(x.Meldedatum))
      .ToList();
      
      // Prüfe für jeden Eintrag die Angabe des aktiv/passiv Follow Ups
      // Wenn diese leer ist, wird ein Defizit dokumentiert
      foreach (var fu in relevantFollowUps.Where(x =>
        string.IsNullOrWhiteSpace(x.Follow_Up_Aktiv_Passiv)))
      {
        // One deficit per such entry; entries without a report date are never checked.
        caseOverview.Problems.Add(new CaseProblem
        {
          ProblemType = ProblemType.Deficit,
          FieldNames = "Meldedatum; Aktives/Passives Follow-Up",
          Comments = $"Es wurde keine Angabe über ein Aktives/Passives Follow-Up gemacht.",
          XmlValues = $"{fu.Meldedatum.AsFormattedDate()}; leer"
        });
      }
    }
}

/*
 * For primary cases (Zertifizierung 0), flags a missing IHC determination of MMR proteins when no
 * histology block records whether it was done. It also flags a missing result when every histology
 * block records that it was done but all of them leave the result empty.
 */
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.ToDoEvaluators.Deficits;

/// <summary>
/// Prüft, ob in einem der Histologie-Blöcke alle nötigen Angaben gemacht worden sind zum Thema Mikrosatelliteninstabilität.
/// </summary>
public class MolecularPathologyDefects : ICaseEvaluator
{
    public int Priority => 0;
    public void Evaluate(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        if (xmlCase.Diagnose.Zertifizierung != OncoBoxDarmPatientFallDiagnoseZertifizierung.Item0)
        {
            return;
        }

        bool AllHistologyHaveEmptyBestimmungMmrProteine()
        {
            // All is true for an empty Histologie collection, so a case without any histology
            // block is reported as missing the determination.
            return xmlCase.Histologie.All(h => string.IsNullOrWhiteSpace(h.Bestimmung_MMR_Proteine));
        }

        if (AllHistologyHaveEmptyBestimmungMmrProteine())
        {
            caseOverview.Problems.Add(new CaseProblem
                {
                    ProblemType = ProblemType.Deficit,
                    FieldNames = "IHC-Bestimmung MMR-Proteine",
                    Comments = "Angabe, ob IHC-Bestimmung der MMR-Proteine durchgeführt wurde, darf nicht fehlen",
                    XmlValues = "leer"
                }
            );
        }

        bool AllHistologyHaveBestimmmungMmrProteine()
        {
            // The Any guard keeps an empty collection from passing here too. With at least one
            // block the two conditions exclude each other, so at most one of the two deficits is
            // added.
            return xmlCase.Histologie.Any() && xmlCase.Histologie.All(
                h => h.Bestimmung_MMR_Proteine == "J" && string.IsNullOrWhiteSpace(h.Ergebnis_MMR_Proteine)
            );
        }

        if (AllHistologyHaveBestimmmungMmrProteine())
        {
            caseOverview.Problems.Add(new CaseProblem
                {
                    ProblemType = ProblemType.Deficit,
                    FieldNames = "IHC-Bestimmung MMR-Proteine; IHC-Ergebnis MMR-Proteine",
                    Comments = "Das Ergebnis IHC-Bestimmung der MMR-Proteine fehlt.",
                    XmlValues = "J; leer"
                }
            );
        }
    }
}

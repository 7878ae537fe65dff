/*
 * Runs nine independent plausibility checks on one breast-cancer case, each appending Deficit
 * entries to caseOverview.Problems. They run in the fixed order listed in Evaluate. Most checks
 * read caseOverview.OriginalXmlData; the xmlCase parameter is used only for the diagnosis date
 * shown in the two Tis messages. The two side-of-body checks look beyond the current case: through
 * caseOverview.Patient.Cases they count the patient's cases in the NO and R categories.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Brust._Shared.Models;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.ToDoEvaluators.Deficits;

public class Row_118_145_Defects : ICaseEvaluator
{
    /// <summary>
    /// Cutoff for the Tis checks, which test DateDiagnosis &gt; this value. A diagnosis dated
    /// 2024-12-31 at midnight lies before noon and is not flagged, while 2025-01-01 is; the
    /// DateTime comparison ignores Kind.
    /// </summary>
    private DateTime _lastDateOf2024 = new DateTime(2024, 12, 31, 12, 0, 0, 0, DateTimeKind.Utc);
    
    public int Priority => 30;

    public void Evaluate(CaseOverview caseOverview, Xml.Brust.OncoBoxBrustPatientFall xmlCase)
    {
        // No check depends on another's result; the order only fixes the order of deficits in
        // Problems.
        CheckPraefixYRadioAndSystemTherapies(caseOverview, xmlCase);
        CheckArtBiopsie(caseOverview, xmlCase);
        CheckLymphknoten(caseOverview, xmlCase);
        CheckSentinelLymphknoten(caseOverview, xmlCase);
        CheckTisPraeth(caseOverview, xmlCase);
        CheckTisPostop(caseOverview, xmlCase);
        CheckSeite1(caseOverview, xmlCase);
        CheckSeite2PrimaerfaelleRightAndLeft(caseOverview, xmlCase);
        CheckSeite3Primaerfaelle(caseOverview, xmlCase);
    }

    private void CheckPraefixYRadioAndSystemTherapies(CaseOverview caseOverview, Xml.Brust.OncoBoxBrustPatientFall xmlCase)
    {
        var diagnose = caseOverview.OriginalXmlData.Diagnose;
        bool praefix = diagnose.y_Symbol == "y";
        // True when no radiotherapy entry has a Stellung_OP value outside O, A, I, Z, S or blank.
        // It is also true when the list is empty, since All over no elements is true.
        bool hasRadio = caseOverview.OriginalXmlData.Strahlentherapie.All(r => r.Strahlentherapie_Stellung_OP is "O" or "A" or "I" or "Z" or "S" || string.IsNullOrWhiteSpace(r.Strahlentherapie_Stellung_OP));
        // Same test for systemic therapies, but the allowed set lacks Z, so a Z here makes the
        // flag false.
        bool hastherapy = caseOverview.OriginalXmlData.Systemtherapie.All(r => r.Systemtherapie_Stellung_OP is "O" or "A" or "I" or "S" || string.IsNullOrWhiteSpace(r.Systemtherapie_Stellung_OP));

        // The deficit needs the y symbol to be exactly "y" and both lists to contain only values
        // from those sets, for example y with no therapies at all.
        if (praefix && hasRadio && hastherapy)
        {
            caseOverview.Problems.Add(new()
            {
                ProblemType = ProblemType.Deficit,
                FieldNames = "Präfix - y",
                Comments = "Es wurde ein prätherapeutisches TNM mit Klassifikation nach einer neoadjuvanten Therapie dokumentiert, jedoch wurde keine Therapie mit Zeitpunkt neoadjuvant angegeben.",
                XmlValues = diagnose.y_Symbol ?? ""
            });
        }
    }

    private void CheckArtBiopsie(CaseOverview caseOverview, Xml.Brust.OncoBoxBrustPatientFall xmlCase)
    {
        bool IsBadBiopsie(Xml.Brust.OncoBoxBrustPatientFallHistologie h)
        {
            var histologiedatum = h.Tumor_Histologiedatum.FromXmlDate();
            return histologiedatum.HasValue // Datum der Probenentnahme mit Befund ist eingetragen
            && h.Praeparat == "B"           // und Präparat 1 ist B
            && (h.Biopsieart == "N" || string.IsNullOrWhiteSpace(h.Biopsieart));  // und Art der Biopsie ist N oder leer
        }
        
        foreach (var histologie in caseOverview.OriginalXmlData.Histologie)
        {
            if (IsBadBiopsie(histologie))
            {
                caseOverview.Problems.Add(new()
                {
                    ProblemType = ProblemType.Deficit,
                    FieldNames = "Präparat; Art der Biospie",
                    Comments = "Es fehlt die Art der Biospie (Stanz-, Vakuum oder sonstige Biospie).",
                    XmlValues = histologie.Praeparat + ";" + histologie.Biopsieart
                });
            }
        }
    }

    private void CheckLymphknoten(CaseOverview caseOverview, Xml.Brust.OncoBoxBrustPatientFall xmlCase)
    {
        foreach (var histologie in caseOverview.OriginalXmlData.Histologie)
        {
            // Both counts must be non-blank before comparing. For example, befallen 5 and
            // untersucht 3 give 5 > 3 and one deficit per histology entry; equal counts pass.
            if (!string.IsNullOrWhiteSpace(histologie.LK_befallen)
                && !string.IsNullOrWhiteSpace(histologie.LK_untersucht)
                && histologie.LK_befallen.AsInteger() > histologie.LK_untersucht.AsInteger())
            {
                caseOverview.Problems.Add(new()
                {
                    ProblemType = ProblemType.Deficit,
                    FieldNames = "Anzahl der befallenen Lymphknoten; Anzahl der untersuchten Lymphknoten",
                    Comments = "Die Anzahl der befallenen Lymphknoten ist größer als die Anzahl der untersuchten Lymphknoten.",
                    XmlValues = histologie.LK_befallen + ";" + histologie.LK_untersucht
                });
            }
        }
    }

    private void CheckSentinelLymphknoten(CaseOverview caseOverview, Xml.Brust.OncoBoxBrustPatientFall xmlCase)
    {
        foreach (var histologie in caseOverview.OriginalXmlData.Histologie)
        {
            // Same rule as CheckLymphknoten, applied to the sentinel lymph-node counts of each
            // histology entry.
            if (!string.IsNullOrWhiteSpace(histologie.Sentinel_LK_befallen)
                && !string.IsNullOrWhiteSpace(histologie.Sentinel_LK_untersucht)
                && histologie.Sentinel_LK_befallen.AsInteger() > histologie.Sentinel_LK_untersucht.AsInteger())
            {
                caseOverview.Problems.Add(new()
                {
                    ProblemType = ProblemType.Deficit,
                    FieldNames = "Anzahl der befallenen Sentinel-Lymphknoten; Anzahl der untersuchten Sentinel-Lymphknoten",
                    Comments = "Die Anzahl der befallenen Sentinel-Lymphknoten ist größer als die Anzahl der untersuchten Sentinel-Lymphknoten.",
                    XmlValues = histologie.Sentinel_LK_befallen + ";" + histologie.Sentinel_LK_untersucht
                });
            }
        }
    }

    private void CheckTisPraeth(CaseOverview caseOverview, Xml.Brust.OncoBoxBrustPatientFall xmlCase)
    {
        var diagnose = caseOverview.OriginalXmlData.Diagnose;
        
        if (caseOverview.DateDiagnosis.HasValue)
        {
            // Needs a diagnosis date after _lastDateOf2024 and a pretherapeutic T of exactly
            // "Tis"; a case without DateDiagnosis is never flagged.
            if (caseOverview.DateDiagnosis.Value > _lastDateOf2024 && diagnose.Praeth_T == "Tis")
            {
                caseOverview.Problems.Add(new()
                {
                    ProblemType = ProblemType.Deficit,
                    FieldNames = "Diagnosedatum; Präth. T",
                    Comments = "Es ist ein präth. Tis dokumentiert. Für Fälle ab dem 01.01.2025 ist eine differenzierte Angabe (LCIS, DCIS, Paget).erforderlich.",
                    XmlValues = xmlCase.Diagnose.Diagnosedatum + "; " + diagnose.Praeth_T
                });
            }
        }
    }
    
    private void CheckTisPostop(CaseOverview caseOverview, Xml.Brust.OncoBoxBrustPatientFall xmlCase)
    {
        var diagnose = caseOverview.OriginalXmlData.Diagnose;
        
        if (caseOverview.DateDiagnosis.HasValue)
        {
            // Same cutoff and exact "Tis" match as CheckTisPraeth, applied to the postoperative T.
            if (caseOverview.DateDiagnosis.Value > _lastDateOf2024 && diagnose.Postop_T == "Tis")
            {
                caseOverview.Problems.Add(new()
                {
                    ProblemType = ProblemType.Deficit,
                    FieldNames = "Diagnosedatum; Postop. T",
                    Comments = "Es ist ein postop.. Tis dokumentiert. Für Fälle ab dem 01.01.2025 ist eine differenzierte Angabe (LCIS, DCIS, Paget).erforderlich.",
                    XmlValues = xmlCase.Diagnose.Diagnosedatum + "; " + diagnose.Postop_T
                });
            }
        }
    }

    private void CheckSeite1(CaseOverview caseOverview, Xml.Brust.OncoBoxBrustPatientFall xmlCase)
    {
        var diagnose = caseOverview.OriginalXmlData.Diagnose;

        // True when any tumor manifestation is PL.
        bool hasTumor = diagnose.Tumormanifestation.Any(v => v == Xml.Brust.tumormanifestation_mehrfachtypWert.PL);
        // A Seitenlokalisation of B, M or T, or a blank one, counts as lacking a site.
        bool hasNoSiteInformation = new List<string> { "B", "M", "T" }.Contains(diagnose.Seitenlokalisation) || string.IsNullOrWhiteSpace(diagnose.Seitenlokalisation);
        
        if (hasTumor && hasNoSiteInformation)
        {
            caseOverview.Problems.Add(new()
            {
                ProblemType = ProblemType.Deficit,
                FieldNames = "Tumormanifestation; Seitenlokalisation",
                Comments = "Es muss eine eindeutige Seitenlokalisation (links oder rechts) dokumentiert sein.",
                XmlValues = "PL; " + diagnose.Seitenlokalisation
            });
        }
    }

    private void CheckSeite2PrimaerfaelleRightAndLeft(CaseOverview caseOverview, Xml.Brust.OncoBoxBrustPatientFall xmlCase)
    {
        // Runs only when the current case is in category NO or R.
        if (caseOverview.CaseCategory == Xml.Brust.BrustCaseCategory.NO ||
            caseOverview.CaseCategory == Xml.Brust.BrustCaseCategory.R ||
            caseOverview.CaseCategory == Xml.Brust.BrustCaseCategory.R)
        {
            // Collects the patient's cases in those categories, ordered by DateDiagnosis. The
            // deficit is added to the case being evaluated, so each of the two matching cases gets
            // its own copy when it is evaluated.
            var results = caseOverview.Patient.Cases
                .Where(c => c.CaseCategory == Xml.Brust.BrustCaseCategory.NO || c.CaseCategory == Xml.Brust.BrustCaseCategory.R ||
                    c.CaseCategory == Xml.Brust.BrustCaseCategory.R)
                .OrderBy(d => d.DateDiagnosis).ToList();

            // Only exactly two cases are compared; three or more are reported by
            // CheckSeite3Primaerfaelle instead.
            if (results.Count == 2)
            {
                var first = results.First();
                var second = results.Skip(1).First();

                // Both cases must carry the same side for a deficit, so the date ordering does not
                // change the result.
                if (first.OriginalXmlData.Diagnose.Seitenlokalisation == "R" && second.OriginalXmlData.Diagnose.Seitenlokalisation == "R")
                {
                    caseOverview.Problems.Add(new()
                    {
                        ProblemType = ProblemType.Deficit,
                        FieldNames = "Seitenlokalisation; Seitenlokalisation",
                        Comments = "Der Patient hat 2 Primärfälle mit der Seitenlokalisation rechts.",
                        XmlValues = "R; R"
                    });
                }

                if (first.OriginalXmlData.Diagnose.Seitenlokalisation == "L" && second.OriginalXmlData.Diagnose.Seitenlokalisation == "L")
                {
                    caseOverview.Problems.Add(new()
                    {
                        ProblemType = ProblemType.Deficit,
                        FieldNames = "Seitenlokalisation; Seitenlokalisation",
                        Comments = "Der Patient hat 2 Primärfälle mit der Seitenlokalisation links.",
                        XmlValues = "L; L"
                    });
                }
            }
        }
    }

    private void CheckSeite3Primaerfaelle(CaseOverview caseOverview, Xml.Brust.OncoBoxBrustPatientFall xmlCase)
    {
        if (caseOverview.CaseCategory == Xml.Brust.BrustCaseCategory.NO ||
            caseOverview.CaseCategory == Xml.Brust.BrustCaseCategory.R ||
            caseOverview.CaseCategory == Xml.Brust.BrustCaseCategory.R)
        {
            var results = caseOverview.Patient.Cases
                .Where(c => c.CaseCategory == Xml.Brust.BrustCaseCategory.NO || c.CaseCategory == Xml.Brust.BrustCaseCategory.R ||
                    c.CaseCategory == Xml.Brust.BrustCaseCategory.R)
                .OrderBy(d => d.DateDiagnosis).ToList();

            // With three or more NO or R cases for the patient, one deficit is added. It names no
            // fields and gives no XML values, because no single field is at fault.
            if (results.Count >= 3)
            {
                caseOverview.Problems.Add(new()
                {
                    ProblemType = ProblemType.Deficit,
                    FieldNames = "",
                    Comments = "Der Patient hat mehr als 2 Primärfälle. Es sind max. 2 Primärfälle (1 links, 1 rechts) möglich.",
                    XmlValues = ""
                });
            }
        }
    }
}

/*
 * Computes the lung-cancer key indicator for how soon therapy starts after the final
 * pre-therapeutic tumor board recommendation. For each case, ProcessCase first decides denominator
 * membership from histology codes, from the presence of a qualifying board and from a stage whose
 * source depends on the case category; only then does it test the numerator. The numerator takes
 * the latest qualifying board date and accepts the case if the earliest operation, radiotherapy or
 * systemic therapy begins 1 to 14 calendar days later. Results go into the per-case flag arrays
 * shared with the base class, and no target or plausibility rule applies.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;

public class
Kn04_DurationFinalTumorBoard : KeyIndicatorBase
{
    public override Guid? UniqueId => Guid.Parse("{9ACA6F84-81C6-4157-AE33-2DDFEDD9782C}");
    public override Dictionary<string, string> Name
        => new() {
            { "DE", "Zeitdauer abschließender Tumorkonferenzbeschluss bis Therapiebeginn" },
            { "EN", "Duration of final tumor board decision until start of therapy" } };

    public override Dictionary<string, string> TargetValueDescription => new() {
            { "DE", "Derzeit keine Vorgabe" },
            { "EN", "No target value" } };

    public override Dictionary<string, string> PlausabilityDescription => new() {
            { "DE", "---" },
            { "EN", "---" } };

    public override bool DoesCalculations => true;

    public override bool HasCustomNumerator => false;

    public override Dictionary<string, string> NumeratorDescription => new() {
            { "DE", "Primärfälle des Nenners mit Zeitspanne ≤ 14d zwischen TK-Beschluss und Beginn Therapie" },
            { "EN", "Primary cases of the denominator with time span ≤ 14 days between final tumorboard decision and start of therapy" } };

    public override bool HasCustomDenominator => false;

    public override bool HasDenominator => true;

    public override Dictionary<string, string> DenominatorDescription => new() {
            { "DE", "Primärfälle NSCLC Stad I-III mit abschließender, prätherapeutischer TK-Empfehlung zur Therapie" },
            { "EN", "Primary cases NSCLC stage I-III with final, pretherapeutic tumour board recommendation for therapy" } };

    /// <summary>
    /// Always true because the indicator has no target value, so it never reports a miss.
    /// </summary>
    public override bool IsTargetReached => true;

    public override bool IsUnplausible => false;

    public override void ProcessCase(int idx)
    {
        // The && on the next line short-circuits, so the numerator check runs only for denominator
        // cases and the numerator stays a subset of the denominator.
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }
    /// <summary>
    /// Returns true when a therapy starts within the window after the latest qualifying board. The
    /// therapy kinds are tested in the order operation, radiotherapy, systemic therapy, and the
    /// first match returns without reading the rest.
    /// </summary>
    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        // Finde das letzte Tumorkonferenz-Element mit einem gültigen, parsebaren Datum
        var computedDate = caseOverview.OriginalXmlData.Tumorkonferenz
            .OrderByDescending(t => t.Tumorkonferenz_Datum.FromXmlDate())
            .FirstOrDefault(t => (t.Tumorkonferenz_Datum.FromXmlDate() is not null) &&
                                 t.Tumorkonferenz_Typ == "praeth" &&
                                 t.Empfehlung_zur_Therapie == "J");
        // Setze das berechnete Datum; falls keine solche Konferenz existiert, wird das Datum auf null gesetzt.
        DateTime? final_tumorboard_date = computedDate?.Tumorkonferenz_Datum.FromXmlDate();

        // With no pre-therapeutic board that recommends therapy and has a parseable date, there is
        // no start point to measure from.
        if (computedDate is null || final_tumorboard_date is null)
        {
            return false;
        }

        // Only the earliest operation by date is compared, so a later operation is never
        // considered even if it falls in the window.
        var operation = caseOverview.OriginalXmlData.Operation
            .OrderBy(t => t.OP_Datum.FromXmlDate())
            .FirstOrDefault();

        DateTime? operation_date = operation?.OP_Datum.FromXmlDate();

        // Comparing .Date values drops the time of day, so the window counts calendar days. A
        // board on 1 March and an operation on 15 March gives 14 and counts. A same-day operation
        // gives 0 and does not count, and 16 March gives 15 and fails.
        if (operation is not null &&
            computedDate is not null &&
            operation_date is not null &&
            final_tumorboard_date is not null &&
            (operation_date.Value.Date - final_tumorboard_date.Value.Date).TotalDays > 0 &&
            (operation_date.Value.Date - final_tumorboard_date.Value.Date).TotalDays <= 14)
        {
            // Beginn Therapie ist OP!
            return true;
        }
        // Hole das erste radiotherapeutische Element basierend auf dem Beginn der Behandlung
        var strahlen = caseOverview.OriginalXmlData.Strahlentherapie
            .OrderBy(t => t.Strahlentherapie_Beginn.FromXmlDate())
            .FirstOrDefault();

        // The same 1 to 14 day window as for the operation, applied to the earliest radiotherapy
        // start.
        DateTime? strahlentherapie_date = strahlen?.Strahlentherapie_Beginn.FromXmlDate();

        if (strahlen is not null &&
            computedDate is not null &&
            strahlentherapie_date is not null &&
            computedDate.Tumorkonferenz_Datum.FromXmlDate() is not null &&
            (strahlentherapie_date.Value.Date - final_tumorboard_date.Value.Date).TotalDays > 0 &&
            (strahlentherapie_date.Value.Date - final_tumorboard_date.Value.Date).TotalDays <= 14)
        {
            // Beginn Therapie ist Strahlen!
            return true;
        }


        var systemtherapie = caseOverview.OriginalXmlData.Systemtherapie
            .OrderBy(t => t.Systemtherapie_Beginn.FromXmlDate())
            .FirstOrDefault();

        // Last candidate: the earliest systemic therapy start, with the same 1 to 14 day window.
        DateTime? systemtherapie_date = systemtherapie?.Systemtherapie_Beginn.FromXmlDate();

        if (systemtherapie is not null
            && computedDate is not null
            && systemtherapie_date is not null
            && computedDate.Tumorkonferenz_Datum.FromXmlDate() is not null &&
            (systemtherapie_date.Value.Date - final_tumorboard_date.Value.Date).TotalDays > 0 &&
            (systemtherapie_date.Value.Date - final_tumorboard_date.Value.Date).TotalDays <= 14)
        {
            // Beginn Therapie ist Systemtherapie!
            return true;
        }

        // None of the three earliest therapy starts fell within the window.
        return false;
    }

    /// <summary>
    /// Every histology entry must carry a listed tumor type code or be blank, a qualifying board
    /// must exist, and the stage must be one allowed for the case category.
    /// </summary>
    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        var case_category = caseOverview.CaseCategory;
        var record = caseOverview.OriginalXmlData;

        string[] icd03LargeTumorCodes = Icd03ValueParser.ExtractValues(
            @"8012/3 |
        8012/6 |
        8013/3 |
        8013/6 |
        8020/3 |
        8020/6 |
        8022/3 |
        8022/6 |
        8023/3 |
        8023/6 |
        8030/3 |
        8030/6 |
        8031/3 |
        8031/6 |
        8032/3 |
        8032/6 |
        8046/3 |
        8046/6 |
        8070/2 |
        8070/3 |
        8070/6 |
        8071/3 |
        8071/6 |
        8072/3 |
        8072/6 |
        8073/3 |
        8073/6 |
        8074/3 |
        8074/6 |
        8075/3 |
        8075/6 |
        8082/3 |
        8082/6 |
        8083/3 |
        8083/6 |
        8140/2 |
        8140/3 |
        8140/6 |
        8144/3 |
        8144/6 |
        8200/3 |
        8200/6 |
        8230/3 |
        8230/6 |        
        8250/2 |
        8250/3 |
        8250/6 |
        8253/2 |
        8253/3 |
        8253/6 |
        8254/3 |
        8254/6 |
        8256/3 |
        8256/6 |
        8257/3 |
        8257/6 |
        8260/3 |
        8260/6 |
        8265/3 |
        8265/6 |
        8310/3 |
        8310/6 |
        8333/3 |
        8333/6 |
        8430/3 |
        8430/6 |
        8480/3 |
        8480/6 |
        8550/3 |
        8550/6 |
        8551/3 |
        8551/6 |
        8560/3 |
        8560/6 |
        8562/3 |
        8562/6 |
        8972/3 |
        8972/6 |
        8980/3 |
        8980/6 | ").ToArray();
        // All is true on an empty collection, so a case without histology entries passes this
        // step, while a single non-blank code outside the list excludes the case.
        if (!record.Histologie.All(hist => icd03LargeTumorCodes.Contains(hist.Tumortyp) || string.IsNullOrWhiteSpace(hist.Tumortyp)))
        {
            return false;
        }
        // Prüfe, ob ein Tumorkonferenz-Element mit einem gültigen, parsebaren Datum existiert
        var computedDate = caseOverview.OriginalXmlData.Tumorkonferenz
            .OrderByDescending(t => t.Tumorkonferenz_Datum.FromXmlDate())
            .Any(t => (t.Tumorkonferenz_Datum.FromXmlDate() is not null) &&
                                 t.Tumorkonferenz_Typ == "praeth" &&
                                 t.Empfehlung_zur_Therapie == "J");

        if (!computedDate)
        {
            // Gar keine Tumorkonferenz hier!
            return false;
        }

        // Cases in these categories are judged by the pre-therapeutic stage. List.Contains
        // compares exactly and case-sensitively, so any spelling outside the list excludes the
        // case.
        if (case_category.In(LungeCaseCategory.PrimaryOp) ||
            case_category == LungeCaseCategory.NO)
        {
            List<string> stadien_with_tk = ["IA", "IA1", "IA2", "IA3", "IB", "IIA", "IIB", "IIIA", "IIIA3", "IIIA4", "IIIB", "IIIC"];
            return stadien_with_tk.Contains(record.Diagnose.Praeth_Stadium);
        }
        // This category is judged by the post-operative stage instead, and its list also admits
        // IIIA1 and IIIA2.
        if (case_category == LungeCaseCategory.CategoryONPatientKeinGewebe)
        {
            List<string> stadien_with_tk = ["IA", "IA1", "IA2", "IA3", "IB", "IIA", "IIB", "IIIA", "IIIA1", "IIIA2", "IIIA3", "IIIA4", "IIIB", "IIIC"];
            return stadien_with_tk.Contains(record.Diagnose.Postop_Stadium);
        }

        // Any other category is outside the denominator.
        return false;
    }

    public Kn04_DurationFinalTumorBoard(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }
}

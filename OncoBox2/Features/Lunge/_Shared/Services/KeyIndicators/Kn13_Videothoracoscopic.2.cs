/*
 * Computes the share of resection-category cases that had a qualifying operation marked for
 * VATS/RATS. ProcessCase fills the base class's per-case denominator and numerator flags, and it
 * evaluates the numerator only for cases already in the denominator. The denominator depends on
 * the case category alone. The numerator needs at least one operation that has a parsable date,
 * has VATS_RATS equal to "J" and carries an OPS code starting with one of five prefixes. The
 * target always counts as reached and the value is never flagged as implausible.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators.SubIndicators;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;

public class Kn13_Videothoracoscopic : KeyExpertiseIndicator
{
    #region Settings

    public override Guid? UniqueId => Guid.Parse("{EB6C27E4-5197-47A8-9B6E-907F6757CF8C}");

    public override Dictionary<string, string> Name => new() { ["DE"] = "Videothorakoskopische (VATS) und/oder Roboter-assistierte (RATS) anatomische Resektionen", ["EN"] = "Videothoracoscopic (VATS) and/or robotic-assisted (RATS) anatomic resections" };

    public override Dictionary<string, string> TargetValueDescription => new() { ["DE"] = "Derzeit keine Vorgaben", ["EN"] = "No target value" };

    public override Dictionary<string, string> PlausabilityDescription => new() { ["DE"] = "---", ["EN"] = "---" };

    public override bool DoesCalculations => true;

    public override bool HasCustomNumerator => false;

    public override Dictionary<string, string> NumeratorDescription => new() { ["DE"] = "Operationen des Nenners, die videothorakoskopisch (VATS) und Roboter-assistiert (RATS) durchgeführt wurden", ["EN"] = "Operations of the denominator performed videothoracoscopically (VATS) and robot-assisted (RATS)" };

    public override bool HasCustomDenominator => false;

    public override bool HasDenominator => true;

    public override Dictionary<string, string> DenominatorDescription => new() { ["DE"] = "Operative Primärfälle (= Kennzahl 11a)", ["EN"] = "Surgical primary cases (= indicator 11a)" };

    public override bool IsTargetReached => true;

    public override bool IsChildTargetReached(KeySubindicatorBase child) => true;

    public override bool IsUnplausible => false;

    public override bool IsChildValueUnplausible(KeySubindicatorBase child) => false;

    public override IReadOnlyList<KeySubindicatorBase> SubIndicators => _subIndicators;
    private readonly GenericSubIndicator[] _subIndicators;

    #endregion

    #region Calculation

    /// <summary>
    /// Order matters: the numerator reuses the denominator flag, so numerator cases are a subset of
    /// denominator cases.
    /// </summary>
    public override void ProcessCase(int idx)
    {
        // Compute basic criteria for this case of the denominator
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);

        // Compute final numerator
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        // Returns at the first qualifying operation; an empty operation list yields false.
        var operations = caseOverview.OriginalXmlData.Operation;
        foreach (var operation in operations)
        {
            if (IsValidOperation(operation) == true) return true;
        }
        return false;
    }

    /// <summary>
    /// Only the category is checked here, so a case in these categories still counts in the
    /// denominator when none of its operations qualifies, and this lowers the percentage.
    /// </summary>
    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        if (caseOverview.CaseCategory == LungeCaseCategory.Lungenresektion ||
            caseOverview.CaseCategory == LungeCaseCategory.AndereTherapie)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// The cheap checks run first (null, date, flag), so the code list is parsed only for
    /// operations that pass them.
    /// </summary>
    private bool IsValidOperation(OncoBoxLungePatientFallOperation operation)
    {
        if (operation == null) return false;

        if (operation.OP_Datum.FromXmlDate() == null) return false;

        // Exact, case-sensitive comparison, so null, an empty string or "j" all exclude the
        // operation.
        if (operation.VATS_RATS != "J") return false;

        // These entries are broad, so a code such as 5-324.a2 matches through the prefix 5-324.
        const string OPSCodes = "5-323 | 5-324 | 5-325 | 5-327 | 5-328";

        var opsValues = OpsValueParser.ExtractValues(OPSCodes);

        foreach (var op in operation.OPS)
        {
            foreach (var value in opsValues)
            {
                if (op.StartsWith(value)) return true;
            }
        }
        return false;
    }
    #endregion

    /// <summary>
    /// Builds three sub-indicators named 1 to 3, which are hidden when they have no value or no
    /// target.
    /// </summary>
    public Kn13_Videothoracoscopic(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
        _subIndicators = new GenericSubIndicator[3];
        for (var i = 1; i <= 3; i++)
        {
            _subIndicators[i - 1] = new GenericSubIndicator(
                this,
                hideWhenNoValue: true,
                hideWhenNoTarget: true,
                name: new()
                {
                    ["DE"] = $"Thoraxchirurgie {i}",
                    ["EN"] = $"Thoracic surgery {i}"
                }
            );
        }
    }
}

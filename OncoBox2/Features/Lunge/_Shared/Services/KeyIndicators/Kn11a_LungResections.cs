/*
 * Marks each case whose category is primary surgical and reports three thoracic surgery
 * sub-indicators alongside that count. ProcessCase fills only the numerator flags from the case
 * list handed to the base constructor; the denominator flags are never written. The sub-indicators
 * are built once in the constructor and exposed through SubIndicators, and every child is reported
 * as reaching its target and as plausible.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators.SubIndicators;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;

/// <summary>
/// Counts surgical cases per case record. It has no target, so target checks always return true.
/// </summary>
public class Kn11a_LungResections : KeyExpertiseIndicator
{
    /// <summary>
    /// Sized to three by the constructor; SubIndicators returns this same array, so changing its
    /// length changes how many sub-indicators are reported.
    /// </summary>
    private GenericSubIndicator[] _subIndicators;

    public override Guid? UniqueId => Guid.Parse("{D8F2B7F1-8FAF-45C6-A938-0C13F6D0DCC5}");
    
    public override Dictionary<string, string> Name =>

        new Dictionary<string, string>

        {
            { "DE", "Lungenresektionen (Operative Primärfälle)" },
            { "EN", "Lung resections (surgical primary cases)" }
        };

    public override Dictionary<string, string> TargetValueDescription =>

        new Dictionary<string, string>

        {
            { "DE", "Derzeit keine Vorgaben" },
            { "EN", "No target value" }
        };

    public override Dictionary<string, string> PlausabilityDescription =>

        new Dictionary<string, string>

        {
            { "DE", "---" },
            { "EN", "---" }
        };

    public override bool DoesCalculations => true;
    public override bool HasCustomNumerator => false;

    public override Dictionary<string, string> NumeratorDescription =>

        new Dictionary<string, string>

        {
            {
                "DE",
                "Operative Primärfälle mit anatomischer Lungenresektion (OPS: 5-323 bis 5-328, 6-stellig, ausschließlich mit ICD-10 C34)"
            },
            {
                "EN", "Surgical primary cases with anatomical lung resection (OPS: 5-323 to 5-328, 6-digits, only with ICD-10 C34)"
            }
        };

    public override bool HasCustomDenominator => false;
    /// <summary>
    /// Kept false to match ProcessCase, which never writes _caseInDenominator.
    /// </summary>
    public override bool HasDenominator => false;

    public override Dictionary<string, string> DenominatorDescription => new Dictionary<string, string>

    {
        {
            "DE", "---"
        },
        {
            "EN", "---"
        }
    };

    public override bool IsTargetReached => true;
    /// <summary>
    /// Both child checks return constants, so no sub-indicator can miss a target or be flagged,
    /// whatever its value.
    /// </summary>
    public override bool IsChildTargetReached(KeySubindicatorBase child) => true;
    public override bool IsUnplausible => false;

    public override bool IsChildValueUnplausible(KeySubindicatorBase child) => false;

    public override IReadOnlyList<KeySubindicatorBase> SubIndicators => _subIndicators;

    /// <summary>
    /// Only the numerator is set, because this indicator has no denominator.
    /// </summary>
    public override void ProcessCase(int idx)
    {
        // The flag for idx depends only on that case's category, so each call touches just one
        // entry.
        _caseInNumerator[idx] = IsValidForNumerator(_cases[idx]);
    }

    /// <summary>
    /// Only primary surgical cases count. No OPS or ICD check is made here.
    /// </summary>
    private bool IsValidForNumerator(CaseOverview caseOverview) => 
            caseOverview.CaseCategory.In(LungeCaseCategory.PrimaryOp);

    public Kn11a_LungResections(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
        // Three thoracic surgery provider slots, labelled 1 to 3.
        _subIndicators = new GenericSubIndicator[3];
        // Counting from 1 makes the label match the slot number: i = 1 fills index 0 with
        // "Thoracic surgery 1", and i = 3 fills index 2.
        for (int i = 1; i <= 3; i++)
        {
            // Every slot gets this indicator as its parent and the same two flags; only the labels
            // differ.
            _subIndicators[i - 1] = new GenericSubIndicator(this, true, false,
                new Dictionary<string, string>
                {
                    { "DE", $"Thoraxchirurgie {i}" },
                    { "EN", $"Thoracic surgery {i}" }
                }
            );
        }
    }

}

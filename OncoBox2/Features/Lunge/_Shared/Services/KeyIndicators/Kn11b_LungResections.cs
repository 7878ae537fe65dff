/*
 * Counts lung resections from operative-expertise records rather than from cases; ProcessCase does
 * nothing, and the count comes from the two IKnUsesOperativeExpertise methods. Init must run
 * first. It stores the records and flags each one that OperativeExpertiseValidator accepts.
 * EvaluateOperativeExpertise then takes a filter array aligned by index with those records, keeps
 * the records that are both flagged and matched, and sets Numerator to their number. The indicator
 * and its three sub-indicators are reached at 75 or more.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators.SubIndicators;
using OncoBox2.Features.Lunge._Shared.Services.Util;
using OncoBox2.Xml.Lunge;
using System.Linq;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;

public class Kn11b_LungResections : KeyExpertiseIndicator, IKnUsesOperativeExpertise
{
    /// <summary>
    /// Read by the target description and by both reached checks; for example, 74 matched records
    /// fail and 75 pass.
    /// </summary>
    private const int TargetValue = 75;

    private GenericSubIndicator[] _subIndicators;

    public override Guid? UniqueId => Guid.Parse("{808F5D08-BABB-446B-BB43-98197BD7E15D}");
    
    public override Dictionary<string, string> Name =>

        new Dictionary<string, string>

        {
            { "DE", "Lungenresektionen (Operative Expertise)" },
            { "EN", "Lung resections (surgical expertise)" }
        };

    public override Dictionary<string, string> TargetValueDescription =>

        new Dictionary<string, string>

        {
            { "DE", $"≥ {TargetValue}" },
            { "EN", $"≥ {TargetValue}" }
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
                "DE", "Operative Expertise - Anzahl anatomische Resektionen (OPS: 5-323 bis 5-328, bei ICD-10 C34.0 -.9, C78.0)"
            },
            {
                "EN", "Surgical expertise Number anatomical resections (OPS: 5-323 to 5-328, for  ICD-10 C34.0-.9, C78.0"
            }
        };

    public override bool HasCustomDenominator => false;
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

    public override bool IsTargetReached => Numerator.HasValue && Numerator.Value >= TargetValue;
    public override bool IsChildTargetReached(KeySubindicatorBase child) => 
        child.Numerator.HasValue && child.Numerator.Value >= TargetValue;

    public override bool IsUnplausible => false;

    public override bool IsChildValueUnplausible(KeySubindicatorBase child) => false;

    /// <summary>
    /// Holds the records counted by the most recent evaluation. It stays empty until
    /// EvaluateOperativeExpertise runs.
    /// </summary>
    public IReadOnlyList<OncoBoxLungeOperative_Expertise> SurgicalExpertisesMatched { get; set; } =
        Array.Empty<OncoBoxLungeOperative_Expertise>();

    /// <summary>
    /// The record list from the last Init call; index i here lines up with index i in both
    /// _expertiseInNumerator and the filter array.
    /// </summary>
    private IReadOnlyList<OncoBoxLungeOperative_Expertise> _surgicalExpertises = Array.Empty<OncoBoxLungeOperative_Expertise>();
    /// <summary>
    /// Validity flags that parallel _surgicalExpertises index for index. Init fills them once, so
    /// the validator is not rerun on each evaluation.
    /// </summary>
    private bool[] _expertiseInNumerator = Array.Empty<bool>();

    public override IReadOnlyList<KeySubindicatorBase> SubIndicators => _subIndicators;

    public override void ProcessCase(int idx)
    {
        return;
    }

    /// <summary>
    /// An explicit interface implementation, so it can only be called through an
    /// IKnUsesOperativeExpertise reference. Calling it again replaces both the records and their
    /// flags.
    /// </summary>
    void IKnUsesOperativeExpertise.Init(IReadOnlyList<OncoBoxLungeOperative_Expertise> operativeExpertises)
    {
        _surgicalExpertises = operativeExpertises;
        _expertiseInNumerator = new bool[operativeExpertises.Count];
        for (int i = 0; i < operativeExpertises.Count; i++)
        {
            var expertise = operativeExpertises[i];
            _expertiseInNumerator[i] =
                OperativeExpertiseValidator.IsValid(expertise);
        }
    }
    void IKnUsesOperativeExpertise.EvaluateOperativeExpertise(bool[] opexMatchesFilter)
    {
        List<OncoBoxLungeOperative_Expertise> GetOpexMatchedAndInNumerator(bool[] matchesBool) =>
            _surgicalExpertises
                .Where((_, i) => matchesBool[i] && _expertiseInNumerator[i])
                .ToList();
        // The filter must match the records from Init one to one. Before Init, only an empty array
        // is accepted, and it yields a numerator of 0.
        if (opexMatchesFilter.Length != _surgicalExpertises.Count)
            throw new InvalidProgramException("wrong data supplied");

        // For example, with flags [true, false, true] and filter [true, true, false], only the
        // first record is kept, so Numerator becomes 1.
        SurgicalExpertisesMatched = GetOpexMatchedAndInNumerator(opexMatchesFilter);
        Numerator = SurgicalExpertisesMatched.Count();
        // Both evaluations run after Numerator is assigned, so they work from the new count.
        EvaluatePercentAchieved();
        EvaluateDataQuality();
    }

    public Kn11b_LungResections(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
        // Creates three sub-indicators labelled Thoracic surgery 1 to 3. Each one is checked
        // against the same threshold of 75 by IsChildTargetReached.
        _subIndicators = new GenericSubIndicator[3];
        for (int i = 1; i <= 3; i++)
        {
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

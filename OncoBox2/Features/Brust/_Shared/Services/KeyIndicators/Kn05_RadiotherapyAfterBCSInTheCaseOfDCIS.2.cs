/*
 * Computes a key indicator over breast cases. ProcessCase is called per case index and marks
 * whether the case belongs to the denominator: a DCIS case with a BET-group operation and no
 * mastectomy-group operation. Only then does it check the numerator, which needs a radiotherapy
 * record with a start date and OP position A. The base class holds the case list and the per-index
 * flags and derives PercentAchieved from them. This class turns that percentage into the
 * plausibility flag and always reports the target as reached.
 */
using OncoBox2.Extensions;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Brust._Shared.Constants;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.KeyIndicators;

public class Kn05_RadiotherapyAfterBCSInTheCaseOfDCIS : KeyIndicatorBase
{
    public Kn05_RadiotherapyAfterBCSInTheCaseOfDCIS(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }

    public override Guid? UniqueId => Guid.Parse("5C488F1B-B58C-41C3-8D8D-A02264F0989C");

    public override Dictionary<string, string?> Name => new()
    {
        [LocalizationConstants.DE] = "Strahlentherapie nach BET bei DCIS",
        [LocalizationConstants.EN] = "Radiotherapy after BCS in the case of DCIS"
    };

    public override Dictionary<string, string?> TargetValueDescription => new()
    {
        [LocalizationConstants.DE] = "Derzeit keine Vorgaben",
        [LocalizationConstants.EN] = "No target value"
    };
    public override Dictionary<string, string?> PlausabilityDescription => new()
    {
        [LocalizationConstants.DE] = "<60%",
        [LocalizationConstants.EN] = "<60%"
    };
    public override bool DoesCalculations => true;
    public override bool HasCustomNumerator => false;
    public override Dictionary<string, string?> NumeratorDescription => new()
    {
        [LocalizationConstants.DE] = "Primärfälle des Nenners, bei denen eine Radiatio begonnen wurde",
        [LocalizationConstants.EN] = "Primary cases of the denominator in which radiotherapy was recommended"
    };

    public override bool HasCustomDenominator => false;
    public override bool HasDenominator => true;

    public override Dictionary<string, string?> DenominatorDescription => new()
    {
        [LocalizationConstants.DE] = "Primärfälle mit DCIS und BET",
        [LocalizationConstants.EN] = "Primary cases with DCIS and BCS"
    };

    /// <summary>
    /// No target value is defined for this indicator, so the target is reported as reached whatever
    /// the percentage is.
    /// </summary>
    public override bool IsTargetReached => true;

    public override bool IsUnplausible
    {
        get
        {
            // When no percentage is available the result counts as plausible; otherwise anything
            // below 60 is flagged, e.g. 59.9 is unplausible and 60 is not.
            if (PercentAchieved.HasValue)
            {
                return PercentAchieved.Value < 60m;
            }

            return false;
        }
    }

    public override void ProcessCase(int idx)
    {
        // The numerator check runs only after the denominator check has passed, so a case can
        // never be in the numerator without also being in the denominator.
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        // One radiotherapy record that meets IsValid is enough; an empty list leaves the case out
        // of the numerator.
        return caseOverview.OriginalXmlData.Strahlentherapie.Any(t => IsValid(t));
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        // Primary cases need a pretherapeutic T of DCIS, while the postoperative T may be DCIS or
        // left blank.
        if (caseOverview.CaseCategory == BrustCaseCategory.PrimaryWithBET)
        {
            var diagnose = caseOverview.OriginalXmlData.Diagnose;

            if (diagnose.Praeth_T != LocalizationConstants.DCIS)
            {
                return false;
            }

            if ((diagnose.Postop_T != LocalizationConstants.DCIS) && !string.IsNullOrWhiteSpace(diagnose.Postop_T))
            {
                return false;
            }

            var ops = caseOverview.OriginalXmlData.Operation;

            if (!ops.Any(op => OpsValueChecker.ValidOperationGroup(op, OPSCodes.XListBET)))
            {
                return false;
            }

            // A case that has a BET-group operation and also any mastectomy-group operation falls
            // through to the final false and is excluded.
            if (!ops.Any(op => OpsValueChecker.ValidOperationGroup(op, OPSCodes.XListMastektomie)))
            {
                return true;
            }
        }
        else if (caseOverview.CaseCategory == BrustCaseCategory.RecurrenceWithBET)
        {
            // For recurrences the rule is mirrored: the postoperative T must be DCIS and the
            // pretherapeutic T may be DCIS or blank.
            var diagnose = caseOverview.OriginalXmlData.Diagnose;

            if ((diagnose.Praeth_T != LocalizationConstants.DCIS) && !string.IsNullOrWhiteSpace(diagnose.Praeth_T))
            {
                return false;
            }

            if (diagnose.Postop_T != LocalizationConstants.DCIS)
            {
                return false;
            }

            var ops = caseOverview.OriginalXmlData.Operation;

            if (!ops.Any(op => OpsValueChecker.ValidOperationGroup(op, OPSCodes.XListBET)))
            {
                return false;
            }

            if (!ops.Any(op => OpsValueChecker.ValidOperationGroup(op, OPSCodes.XListMastektomie)))
            {
                return true;
            }
        }

        // Reached for any category other than the two above, and for cases that have a
        // mastectomy-group operation.
        return false;
    }
    
    private bool IsValid(OncoBoxBrustPatientFallStrahlentherapie r)
    {
        // A record whose begin date FromXmlDate cannot turn into a value does not count, even with
        // position A.
        return r.Strahlentherapie_Beginn.FromXmlDate().HasValue &&
               r.Strahlentherapie_Stellung_OP == LocalizationConstants.A;
    }
}

/*
 * Computes the share of primary DCIS cases treated with breast-conserving surgery and no
 * mastectomy that have a radiotherapy record with a start date and Stellung_OP "A". The
 * denominator test reads the raw XML diagnosis and operation lists rather than BasicData. Tumour T
 * codes must be Tis, DCIS or Paget, and OpsValueChecker uses the OPSCodes groups to decide the
 * type of surgery. ProcessCase sets the denominator flag before the numerator flag, which depends
 * on it. There is no target, so IsTargetReached stays true, and a PercentAchieved below 60 marks
 * the result implausible.
 */
using System.Linq;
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

    public override Dictionary<string, string> Name => new()
    {
        [LanguageNames.German] = "Strahlentherapie nach BET bei DCIS",
        [LanguageNames.English] = "Radiotherapy after BCS in the case of DCIS"
    };

    public override Dictionary<string, string> TargetValueDescription => new()
    {
        [LanguageNames.German] = "Derzeit keine Vorgaben",
        [LanguageNames.English] = "No target value"
    };

    public override Dictionary<string, string> PlausabilityDescription => new()
    {
        [LanguageNames.German] = "<60%",
        [LanguageNames.English] = "<60%"
    };

    public override bool DoesCalculations => true;
    public override bool HasCustomNumerator => false;

    public override Dictionary<string, string> NumeratorDescription => new()
    {
        [LanguageNames.German] = "Primärfälle des Nenners, bei denen eine Radiatio begonnen wurde",
        [LanguageNames.English] = "Primary cases of the denominator in which radiotherapy was recommended"
    };

    public override bool HasCustomDenominator => false;
    public override bool HasDenominator => true;

    public override Dictionary<string, string> DenominatorDescription => new()
    {
        [LanguageNames.German] = "Primärfälle mit DCIS und BET",
        [LanguageNames.English] = "Primary cases with DCIS and BCS"
    };

    public override bool IsTargetReached => true;
    /// <summary>
    /// Exactly 60 is plausible because the comparison is strict.
    /// </summary>
    public override bool IsUnplausible => PercentAchieved < 60;

    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        _caseInNumerator[idx] = _caseInDenominator[idx] &&
                                IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        // The numerator reads radiotherapy records, not tumour board recommendations. Any one
        // qualifying record is enough, and an empty list gives false.
        return caseOverview.OriginalXmlData.Strahlentherapie.Any(t => IsValid(t));
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
         if (caseOverview.CaseCategory == BrustCaseCategory.ONV)
         {
             var diagnose = caseOverview.OriginalXmlData.Diagnose;
             // For ONV the pretherapeutic T must be one of the three codes. A null, empty or any
             // other value excludes the case.
             if (diagnose.Praeth_T != "Tis" &&
                 diagnose.Praeth_T != "DCIS" &&
                 diagnose.Praeth_T != "Paget")
             {
                 return false;
             }

             // The postoperative T may be null, empty or whitespace because IsNullOrWhiteSpace
             // lets it pass, but a filled value must still be one of the three codes. For example,
             // Praeth_T "DCIS" with Postop_T "" passes, while Postop_T "T1" fails.
             if (diagnose.Postop_T != "Tis" &&
                 diagnose.Postop_T != "DCIS" &&
                 diagnose.Postop_T != "Paget" && 
                 !string.IsNullOrWhiteSpace(diagnose.Postop_T))
             {
                 return false;
             }

             var ops = caseOverview.OriginalXmlData.Operation;
             // Nicht BET
             if (!ops.Any(op => OpsValueChecker.ValidOperationGroup(op, OPSCodes.XListBET, x => x.OPS)))
             {
                 return false;
             }
             // Mastektomie
             if (!ops.Any(op => OpsValueChecker.ValidOperationGroup(op, OPSCodes.XListMastektomie, x => x.OPS)))
             {
                 return true;
             }
             return false;
         }
         
         if (caseOverview.CaseCategory == BrustCaseCategory.ONN)
         {
             var diagnose = caseOverview.OriginalXmlData.Diagnose;
             // ONN reverses the blank rule: here the pretherapeutic T may be blank, while the
             // postoperative T below must be one of the three codes.
             if (diagnose.Praeth_T != "Tis" &&
                 diagnose.Praeth_T != "DCIS" &&
                 diagnose.Praeth_T != "Paget" && 
                 !string.IsNullOrWhiteSpace(diagnose.Praeth_T))
             {
                 return false;
             }
             if (diagnose.Postop_T != "Tis" &&
                 diagnose.Postop_T != "DCIS" &&
                 diagnose.Postop_T != "Paget" )
             {
                 return false;
             }

             var ops = caseOverview.OriginalXmlData.Operation;
             // Nicht BET
             if (!ops.Any(op => OpsValueChecker.ValidOperationGroup(op, OPSCodes.XListBET, x => x.OPS)))
             {
                 return false;
             }
             // Mastektomie
             if (!ops.Any(op => OpsValueChecker.ValidOperationGroup(op, OPSCodes.XListMastektomie, x => x.OPS)))
             {
                 return true;
             }
         }
         
         // Categories other than ONV and ONN, including NO, never enter the denominator.
         return false;
    }

    private bool IsValid(
        OncoBox2.Xml.Brust.OncoBoxBrustPatientFallStrahlentherapie r)
    {
        // Stellung_OP is compared with "A" exactly, and a start date that parses is also required.
        return r.Strahlentherapie_Beginn.FromXmlDate().HasValue &&
               r.Strahlentherapie_Stellung_OP == "A";
    }
}

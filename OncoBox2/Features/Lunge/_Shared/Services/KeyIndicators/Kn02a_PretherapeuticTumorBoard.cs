/*
 * Measures the share of primary cases that were presented in a pretherapeutic tumour board. For
 * each case index, ProcessCase marks the denominator when Kn01a's primary-case test holds. It
 * marks the numerator when that test holds and at least one board entry is pretherapeutic with a
 * readable date. Because both flags use the same primary test, every numerator case is also a
 * denominator case. The target is a percentage of at least 90.
 */
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;

using OncoBox2.Extensions;
using OncoBox2.Features.Lunge._Shared.Models;
using System.Collections.Generic;

public class Kn02a_PretherapeuticTumorBoard : KeyIndicatorBase
{
    public override Guid? UniqueId => Guid.Parse("{0C5391E4-783D-4D4A-BFD8-7391D0E539B5}");

    public override Dictionary<string, string> Name => new()
    {
        { "DE", "Prätherapeutische Tumorkonferenz" },
        { "EN", "Pretherapeutic tumour board" },
    };

    public override Dictionary<string, string> TargetValueDescription => new()
    {
        { "DE", "≥ 90%" },
        { "EN", "≥ 90%" },
    };

    public override Dictionary<string, string> PlausabilityDescription => new()
    {
        { "DE", "---" },
        { "EN", "---" },
    };

    public override bool DoesCalculations => true;

    public override bool HasCustomNumerator => false;

    public override Dictionary<string, string> NumeratorDescription => new()
    {
        { "DE", "Primärfälle des Nenners, die in der prätherapeutischen Konferenz vorgestellt wurden" },
        { "EN", "Primary cases of the denominator presented in the pretherapeutic tumour board" },
    };

    public override bool HasCustomDenominator => false;

    public override bool HasDenominator => true;

    public override Dictionary<string, string> DenominatorDescription => new()
    {
        { "DE", "Primärfälle (= Kennzahl 1a)" },
        { "EN", "Primary cases (= indicator 1a)" },
    };

    /// <summary>
    /// A PercentAchieved of exactly 90 counts as reached; with no percentage the target is missed.
    /// </summary>
    public override bool IsTargetReached
    {
        get
        {
            if (PercentAchieved.HasValue)
            {
                return PercentAchieved.Value >= 90;
            }

            return false;
        }
    }

    public override bool IsUnplausible => false;

    public override void ProcessCase(int idx)
    {
        var patientFall = _cases[idx].OriginalXmlData;

        {
            // The board scan runs first, and && skips the primary test when no board qualifies;
            // the result is the same either way.
            _caseInNumerator[idx] = 
                patientFall.Tumorkonferenz.Any(t => IsValidForNumerator(t)) && 
                Kn01a_PrimaryCases.IsPrimaryCase(_cases[idx]);
        }
        
        {
            _caseInDenominator[idx] = Kn01a_PrimaryCases.IsPrimaryCase(_cases[idx]);
        }
    }

    /// <summary>
    /// The type must equal "praeth" exactly, with the same case, and the date must parse; any other
    /// type or an unreadable date rules the entry out.
    /// </summary>
    private bool IsValidForNumerator(OncoBoxLungePatientFallTumorkonferenz t)
    {
        if (t.Tumorkonferenz_Typ != "praeth")
            return false;

        if (t.Tumorkonferenz_Datum.FromXmlDate() == null)
            return false;

        return true;
    }

    public Kn02a_PretherapeuticTumorBoard(IReadOnlyList<CaseOverview> cases)
        : base(cases)
    {
    }
}

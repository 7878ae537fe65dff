/*
 * Matches N0 M0 cases with T exactly T2b, PSA above 10 up to 20, or a pre-therapeutic Gleason sum
 * of exactly 7.
 */
using OncoBox2.Xml.Prostata;

namespace OncoBox2.Features.Prostata._Shared.Services.CaseEvaluators.RiskEvaluators;
internal class RiskLocalIntermediate : IRiskClassEvaluator
{
    public ProstataRiskClass RiskClass => ProstataRiskClass._2_LocRisikoMittel;

    public bool CaseMatches(OncoBoxProstataPatientFall xmlCase)
    {
        var diagnose = xmlCase.Diagnose;

        if (diagnose.Praeth_N?.Trim() != "N0")
            return false;

        if (diagnose.Praeth_M?.Trim() != "M0")
            return false;

        bool condition1 = diagnose.Praeth_T?.Trim() == "T2b";
        var psa = RiskUtil.PsaValue(xmlCase);
        // Bounds traced: PSA 10 does not match here, 10.1 and 20 do, and 20.1 belongs to the high
        // rule.
        bool condition2 = psa != null && psa is > 10 and <= 20;
        bool condition3 = RiskUtil.HasPraethGleasonScore(xmlCase, static (score) => score == 7);

        return condition1 || condition2 || condition3;
    }
}

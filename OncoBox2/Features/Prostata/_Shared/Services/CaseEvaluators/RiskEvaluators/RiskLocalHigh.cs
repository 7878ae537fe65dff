/*
 * Matches N0 M0 cases where at least one of three signs holds: T exactly T2c, PSA above 20, or a
 * pre-therapeutic Gleason sum of 8 or more.
 */
using OncoBox2.Xml.Prostata;

namespace OncoBox2.Features.Prostata._Shared.Services.CaseEvaluators.RiskEvaluators;
internal class RiskLocalHigh : IRiskClassEvaluator
{
    public ProstataRiskClass RiskClass => ProstataRiskClass._3_LocRisikoHoch;

    public bool CaseMatches(OncoBoxProstataPatientFall xmlCase)
    {
        var diagnose = xmlCase.Diagnose;

        if (diagnose.Praeth_N?.Trim() != "N0")
            return false;

        if (diagnose.Praeth_M?.Trim() != "M0")
            return false;

        bool condition1 = diagnose.Praeth_T?.Trim() == "T2c";
        var pPSA = RiskUtil.PsaValue(xmlCase);
        // A null PSA fails this pattern, and PSA 20 itself does not qualify, leaving it to the
        // intermediate rule.
        bool condition2 = pPSA is > 20;
        bool condition3 = RiskUtil.HasPraethGleasonScore(xmlCase, static (score) => score >= 8);

        return condition1 || condition2 || condition3;
    }
}

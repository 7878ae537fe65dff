/*
 * Matches only when every low-risk criterion holds together: T1a to T2a, N0, M0, a known PSA of at
 * most 10 and a pre-therapeutic Gleason sum of 6 or less.
 */
using OncoBox2.Xml.Prostata;

namespace OncoBox2.Features.Prostata._Shared.Services.CaseEvaluators.RiskEvaluators;
internal class RiskLocalLow : IRiskClassEvaluator
{
    public ProstataRiskClass RiskClass => ProstataRiskClass._1_LocRisikoGering;

    private static readonly string[] specSheetF10 = ["T1a", "T1b", "T1c", "T2a",];

    public bool CaseMatches(OncoBoxProstataPatientFall xmlCase)
    {
        const int limit = 10;

        var diagnose = xmlCase.Diagnose;

        if (!specSheetF10.Contains(diagnose.Praeth_T?.Trim()))
            return false;

        if (diagnose.Praeth_N?.Trim() != "N0")
            return false;

        if (diagnose.Praeth_M?.Trim() != "M0")
            return false;

        var psa = RiskUtil.PsaValue(xmlCase);
        // A missing or unparseable PSA rules the case out; PSA 10 passes, 10.01 does not.
        if (psa == null || psa > limit)
            return false;

        return RiskUtil.HasPraethGleasonScore(xmlCase, static (score) => score <= 6);
    }
}

/*
 * Matches N0 M0 cases whose trimmed pre-therapeutic T is T3, T3a, T3b or T4; PSA and Gleason are
 * not consulted, so such a case lands here whatever those values are.
 */
using OncoBox2.Xml.Prostata;

namespace OncoBox2.Features.Prostata._Shared.Services.CaseEvaluators.RiskEvaluators;

internal class RiskLocallyAdvanced : IRiskClassEvaluator
{
    public ProstataRiskClass RiskClass => ProstataRiskClass._4_LokalFortgeschritten;

    private static readonly string[] specSheetF50 = ["T3", "T3a", "T3b", "T4",];

    public bool CaseMatches(OncoBoxProstataPatientFall xmlCase)
    {
        var diagnose = xmlCase.Diagnose;

        if (!specSheetF50.Contains(diagnose.Praeth_T?.Trim()))
            return false;

        if (diagnose.Praeth_N?.Trim() != "N0")
            return false;

        if (diagnose.Praeth_M?.Trim() != "M0")
            return false;

        return true;
    }
}

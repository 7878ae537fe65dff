/*
 * Matches any case with pre-therapeutic N1 and M0, whatever its T value, PSA or Gleason score; M1
 * cases are taken by the advanced M1 rule, which is tried before this one.
 */
using OncoBox2.Xml.Prostata;

namespace OncoBox2.Features.Prostata._Shared.Services.CaseEvaluators.RiskEvaluators;

internal class RiskLocallyAdvancedN1 : IRiskClassEvaluator
{
    public ProstataRiskClass RiskClass => ProstataRiskClass._5_LokalFortgeschrittenN1;

    public bool CaseMatches(OncoBoxProstataPatientFall xmlCase)
    {
        var diagnose = xmlCase.Diagnose;

        if (diagnose.Praeth_N?.Trim() != "N1")
            return false;

        if (diagnose.Praeth_M?.Trim() != "M0")
            return false;

        return true;
    }
}

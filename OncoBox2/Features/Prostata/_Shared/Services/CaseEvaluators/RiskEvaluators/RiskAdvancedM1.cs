/*
 * Matches a case whose trimmed pre-therapeutic M value is exactly one of the listed M1 codes; a
 * null or blank M never matches.
 */
using OncoBox2.Xml.Prostata;

namespace OncoBox2.Features.Prostata._Shared.Services.CaseEvaluators.RiskEvaluators;
internal class RiskAdvancedM1 : IRiskClassEvaluator
{
    public ProstataRiskClass RiskClass => ProstataRiskClass._6_AdvEv;
    private static readonly string[] specSheetF64 = ["M1", "M1a", "M1b", "M1c",];

    public bool CaseMatches(OncoBoxProstataPatientFall xmlCase)
    {
        var pM = xmlCase.Diagnose.Praeth_M?.Trim();

        return specSheetF64.Contains(pM);
    }
}

/*
 * Shared PSA and Gleason lookups used by the risk rules.
 */
using OncoBox2.Xml.Prostata;
using System;
using System.Globalization;

namespace OncoBox2.Features.Prostata._Shared.Services.CaseEvaluators.RiskEvaluators;
internal static class RiskUtil
{
    /// <summary>
    /// Extract the prostata-specific antigen value from the given xml case.
    /// </summary>
    public static decimal? PsaValue(OncoBoxProstataPatientFall xmlCase)
    {
        var input = xmlCase.Diagnose.PSA_Wert?.Trim();

        if (string.IsNullOrEmpty(input))
            return null;

        // Commas become dots and parsing uses the invariant culture, so "4,5" and "4.5" both give
        // 4.5, while "1.234,5" becomes "1.234.5", fails and yields null.
        if (!decimal.TryParse(
            input.Replace(',', '.'),
            NumberStyles.Float,
            CultureInfo.InvariantCulture,
            out var psa))
        {
            return null;
        }

        return psa;
    }

    /// <param name="scoreMatches">(score) =&gt; score ==7 </param>
    public static bool HasPraethGleasonScore(OncoBoxProstataPatientFall xmlCase, Func<int, bool> scoreMatches)
    {
        // True if any histology group marked praeth has two integer scores whose sum satisfies the
        // predicate, e.g. 3 and 4 give 7; groups with a missing or non-numeric score are skipped,
        // and an empty histology list gives false.
        return xmlCase.Histologie.Any(group =>
        {
            if (group.Zeitpunkt_Gleason?.Trim() != "praeth")
                return false;

            if (!int.TryParse(group.Gleason_Score1?.Trim(), out var score1))
                return false;

            if (!int.TryParse(group.Gleason_Score2?.Trim(), out var score2))
                return false;

            return scoreMatches(score1 + score2);
        });
    }
}

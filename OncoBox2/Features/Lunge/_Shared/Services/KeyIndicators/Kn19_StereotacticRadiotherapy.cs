/*
 * Computes the share of early-stage cases that carry a tumor board recommendation against
 * resection and then received stereotactic radiotherapy; no target value is defined. ProcessCase
 * first decides denominator membership, which requires three things: the histology codes, a dated
 * tumor board recommendation and a stage in the accepted range. Only for denominator cases does it
 * then look for a qualifying radiotherapy entry. Unlike the expertise indicators, it derives from
 * KeyIndicatorBase and declares no sub-indicators.
 */
using OncoBox2.Extensions;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators
{
    public class Kn19_StereotacticRadiotherapy : KeyIndicatorBase
    {
        public override System.Guid? UniqueId => System.Guid.Parse("{7C074CE9-997F-4093-991E-2C3861300D18}");

        public override Dictionary<string, string> Name => new()
        {
            ["DE"] = "Stereotaktische Strahlentherapie bei Inoperabilität",
            ["EN"] = "Stereotactic radiotherapy for inoperability"
        };

        public override Dictionary<string, string> TargetValueDescription => new()
        {
            ["DE"] = "Derzeit keine Vorgaben",
            ["EN"] = "No target value"
        };

        public override Dictionary<string, string> PlausabilityDescription => new()
        {
            ["DE"] = "---",
            ["EN"] = "---"
        };

        public override bool DoesCalculations => true;

        public override bool HasCustomNumerator => false;

        public override Dictionary<string, string> NumeratorDescription => new()
        {
            ["DE"] = "Primärfälle des Nenners mit stereotaktischer Strahlentherapie",
            ["EN"] = "Primary cases of the denominator with stereotactic radiotherapy"
        };

        public override bool HasCustomDenominator => false;

        public override bool HasDenominator => true;

        public override Dictionary<string, string> DenominatorDescription => new()
        {
            ["DE"] = "Primärfälle NSCLC Stadium I/IIA mit Tumorkonferenz-Empfehlung gegen eine Resektion",
            ["EN"] = "Primary cases NSCLC stage IA, IB, IIA with tumor board recommendation against resection"
        };

        /// <summary>
        /// With no target defined, the result is always reported as reached, whatever the
        /// percentage.
        /// </summary>
        public override bool IsTargetReached => true;

        public override bool IsUnplausible => false;

        public Kn19_StereotacticRadiotherapy(IReadOnlyList<CaseOverview> cases) : base(cases)
        {
        }

        public override void ProcessCase(int idx)
        {
            _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
            // The && keeps the numerator a subset of the denominator and skips the radiotherapy
            // scan for excluded cases.
            _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
        }

        private bool IsValidForNumerator(CaseOverview caseOverview)
        {
            // One radiotherapy entry is enough if FromXmlDate yields a value for its start date
            // and its application type exactly equals one of the four listed codes. An entry whose
            // date yields no value is ignored even when its type matches.
            return caseOverview.OriginalXmlData.Strahlentherapie.Any(t => 
                t.Strahlentherapie_Beginn.FromXmlDate().HasValue &&
                (t.Strahlentherapie_Applikationsart == "P-ST" || 
                 t.Strahlentherapie_Applikationsart == "P-ST4D" || 
                 t.Strahlentherapie_Applikationsart == "PRCN-ST" || 
                 t.Strahlentherapie_Applikationsart == "PRCN-ST4D")
            );
        }

        private bool IsValidForDenominator(CaseOverview caseOverview)
        {
            var caseCategory = caseOverview.CaseCategory;
            // The histology check, the tumor board check and the stage check must all pass. The
            // histology and tumor board checks are computed up front, before the category branch.
            var originalData = caseOverview.OriginalXmlData;

            // HISTOLOGIE
            var icd03LargeTumorCodes = Icd03ValueParser.ExtractValues(
            """
               8012/3 |
               8012/6 |
               8013/3 |
               8013/6 |
               8020/3 |
               8020/6 |
               8022/3 |
               8022/6 |
               8023/3 |
               8023/6 |
               8030/3 |
               8030/6 |
               8031/3 |
               8031/6 |
               8032/3 |
               8032/6 |
               8046/3 |
               8046/6 |
               8070/2 |
               8070/3 |
               8070/6 |
               8071/3 |
               8071/6 |
               8072/3 |
               8072/6 |
               8073/3 |
               8073/6 |
               8074/3 |
               8074/6 |
               8075/3 |
               8075/6 |
               8082/3 |
               8082/6 |
               8083/3 |
               8083/6 |
               8140/2 |
               8140/3 |
               8140/6 |
               8144/3 |
               8144/6 |
               8200/3 |
               8200/6 |
               8230/3 |
               8230/6 |        
               8250/2 |
               8250/3 |
               8250/6 |
               8253/2 |
               8253/3 |
               8253/6 |
               8254/3 |
               8254/6 |
               8256/3 |
               8256/6 |
               8257/3 |
               8257/6 |
               8260/3 |
               8260/6 |
               8265/3 |
               8265/6 |
               8310/3 |
               8310/6 |
               8333/3 |
               8333/6 |
               8430/3 |
               8430/6 |
               8480/3 |
               8480/6 |
               8550/3 |
               8550/6 |
               8551/3 |
               8551/6 |
               8560/3 |
               8560/6 |
               8562/3 |
               8562/6 |
               8972/3 |
               8972/6 |
               8980/3 |
               8980/6 | 
               """).ToArray();
            // The code list above is handed to Icd03ValueParser.ExtractValues on every call, that
            // is once per processed case, and ToArray turns it into an array that Contains scans
            // linearly. All accepts the case only if each histology entry has a listed code or a
            // blank Tumortyp. So a case with no histology entries passes, while a single entry
            // with an unlisted code rejects it.
            var histologyValid = originalData.Histologie.All(hist =>
                icd03LargeTumorCodes.Contains(hist.Tumortyp) ||
                string.IsNullOrWhiteSpace(hist.Tumortyp)
            );

            // TUMORKONFERENZ
            var tumorkonferenzRecommendationValid = originalData.Tumorkonferenz.Any(t =>
                t.Tumorkonferenz_Datum.FromXmlDate() != null &&
                t.Empfehlung_gegen_Resektion == "J"
            );

            // The tumor board check needs at least one conference entry whose date parses and
            // whose Empfehlung_gegen_Resektion is exactly "J". ONV and NO cases are staged on
            // Praeth_Stadium, ONN cases on Postop_Stadium, and other categories return false. The
            // accepted stages stop at IIA, so IIB fails here even though the early-stage R0
            // indicator accepts it.
            if (caseCategory == LungeCaseCategory.CategoryONV || 
                caseCategory == LungeCaseCategory.NO)
            {
                var stagingValid = new[] { "IA", "IA1", "IA2", "IA3", "IB", "IIA" }.Contains(originalData.Diagnose.Praeth_Stadium);
                return histologyValid && stagingValid && tumorkonferenzRecommendationValid;
            }
            else if (caseCategory == LungeCaseCategory.CategoryONN)
            {
                var stagingValid = new[] { "IA", "IA1", "IA2", "IA3", "IB", "IIA" }.Contains(originalData.Diagnose.Postop_Stadium);
                return histologyValid && stagingValid && tumorkonferenzRecommendationValid;
            }

            return false;
        }
    }
}

/*
 * Computes a lung key indicator by flagging, for each case, whether it belongs to the denominator
 * and, only if it does, whether it also belongs to the numerator. The denominator test has four
 * parts. Every histology tumor type must be in a fixed code list or blank, at least one residual
 * status must be R0, at least one operation must be in the given OPS group with intention K, and
 * the stage must be in a list chosen by case category. The numerator test then looks for a
 * histology record tested for both EGFR exons. The other members are fixed labels, flags and the
 * plausibility rule.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Extensions;
using OncoBox2.Xml.Lunge;
using System.Collections.Generic;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators
{
    public class Kn25_MolecularExaminationCurative : KeyIndicatorBase
    {
        public override Guid? UniqueId => Guid.Parse("{1A87235F-BA10-4C2B-82CB-825A241EAE94}");

        public override Dictionary<string, string> Name => new()
        {
            ["DE"] = "Molekularpathologische Untersuchung bei kurativer Tumorresektion",
            ["EN"] = "Molecular pathological examination with curative tumor resection"
        };

        public override Dictionary<string, string> TargetValueDescription => new()
        {
            ["DE"] = "Derzeit keine Vorgaben",
            ["EN"] = "No target value"
        };

        public override Dictionary<string, string> PlausabilityDescription => new()
        {
            ["DE"] = "< 75%",
            ["EN"] = "< 75%"
        };

        public override bool DoesCalculations => true;

        public override bool HasCustomNumerator => false;

        public override Dictionary<string, string> NumeratorDescription => new()
        {
            ["DE"] = "Primärfälle des Nenners mit Testung auf EGFR-Mutationen in den Exonen 19 und 21",
            ["EN"] = "Primary cases of the denominator with testing for EGFR mutations in exons 19 and 21"
        };

        public override bool HasCustomDenominator => false;

        public override bool HasDenominator => true;

        public override Dictionary<string, string> DenominatorDescription => new()
        {
            ["DE"] = "Primärfälle mit NSCLC Stadium IB-IIIA und kurativer Tumorresektion (anatom. Resektion, R0)",
            ["EN"] = "Primary cases with NSCLC stage IB-IIIA and curative tumor resection (anatomic resection, R0)"
        };

        public override bool IsTargetReached => true;

        /// <summary>
        /// A ratio is only flagged once one exists: a null PercentAchieved gives false, 74.9 gives
        /// true, and exactly 75 gives false.
        /// </summary>
        public override bool IsUnplausible => !(PercentAchieved == null) && PercentAchieved < 75;

        /// <summary>
        /// Fills the two flag arrays at the case's index. Numerator membership is anded with the
        /// denominator flag, so a case outside the denominator is never counted in the numerator,
        /// and IsValidForNumerator is not even called for it.
        /// </summary>
        public override void ProcessCase(int idx)
        {
            _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
            _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
        }

        private bool IsValidForNumerator(CaseOverview caseOverview)
        {
            // Both exon flags must be J on the same histology record. One record with only exon 19
            // plus another with only exon 21 does not qualify, and a case with no histology
            // records fails.
            return caseOverview.OriginalXmlData.Histologie.Any(t => (t.EGFR_Exon19_Untersuchung == "J") && (t.EGFR_Exon21_Untersuchung == "J"));
        }

        private bool IsValidForDenominator(CaseOverview caseOverview)
        {
            var caseCategory = caseOverview.CaseCategory;
            var data = caseOverview.OriginalXmlData;

            // The pipe-separated code list is parsed on every call and turned into an array, so
            // the tumor type check below matches whole codes by exact string equality.
            string[] icd03LargeTumorCodes = Icd03ValueParser.ExtractValues(
                "8012/3 |\r\n" +
                "        8012/6 |\r\n" +
                "        8013/3 |\r\n" +
                "        8013/6 |\r\n" +
                "        8020/3 |\r\n" +
                "        8020/6 |\r\n" +
                "        8022/3 |\r\n" +
                "        8022/6 |\r\n" +
                "        8023/3 |\r\n" +
                "        8023/6 |\r\n" +
                "        8030/3 |\r\n" +
                "        8030/6 |\r\n" +
                "        8031/3 |\r\n" +
                "        8031/6 |\r\n" +
                "        8032/3 |\r\n" +
                "        8032/6 |\r\n" +
                "        8046/3 |\r\n" +
                "        8046/6 |\r\n" +
                "        8070/2 |\r\n" +
                "        8070/3 |\r\n" +
                "        8070/6 |\r\n" +
                "        8071/3 |\r\n" +
                "        8071/6 |\r\n" +
                "        8072/3 |\r\n" +
                "        8072/6 |\r\n" +
                "        8073/3 |\r\n" +
                "        8073/6 |\r\n" +
                "        8074/3 |\r\n" +
                "        8074/6 |\r\n" +
                "        8075/3 |\r\n" +
                "        8075/6 |\r\n" +
                "        8082/3 |\r\n" +
                "        8082/6 |\r\n" +
                "        8083/3 |\r\n" +
                "        8083/6 |\r\n" +
                "        8140/2 |\r\n" +
                "        8140/3 |\r\n" +
                "        8140/6 |\r\n" +
                "        8144/3 |\r\n" +
                "        8144/6 |\r\n" +
                "        8200/3 |\r\n" +
                "        8200/6 |\r\n" +
                "        8230/3 |\r\n" +
                "        8230/6 |        \r\n" +
                "        8250/2 |\r\n" +
                "        8250/3 |\r\n" +
                "        8250/6 |\r\n" +
                "        8253/2 |\r\n" +
                "        8253/3 |\r\n" +
                "        8253/6 |\r\n" +
                "        8254/3 |\r\n" +
                "        8254/6 |\r\n" +
                "        8256/3 |\r\n" +
                "        8256/6 |\r\n" +
                "        8257/3 |\r\n" +
                "        8257/6 |\r\n" +
                "        8260/3 |\r\n" +
                "        8260/6 |\r\n" +
                "        8265/3 |\r\n" +
                "        8265/6 |\r\n" +
                "        8310/3 |\r\n" +
                "        8310/6 |\r\n" +
                "        8333/3 |\r\n" +
                "        8333/6 |\r\n" +
                "        8430/3 |\r\n" +
                "        8430/6 |\r\n" +
                "        8480/3 |\r\n" +
                "        8480/6 |\r\n" +
                "        8550/3 |\r\n" +
                "        8550/6 |\r\n" +
                "        8551/3 |\r\n" +
                "        8551/6 |\r\n" +
                "        8560/3 |\r\n" +
                "        8560/6 |\r\n" +
                "        8562/3 |\r\n" +
                "        8562/6 |\r\n" +
                "        8972/3 |\r\n" +
                "        8972/6 |\r\n" +
                "        8980/3 |\r\n" +
                "        8980/6 | ").ToArray();
            // All is true for an empty histology list, so a case without histology records passes
            // this check, as does a record with a blank tumor type. A single record with any other
            // code excludes the case.
            bool hasValidHistologyTumorTyp = data.Histologie.All(hist =>
                icd03LargeTumorCodes.Contains(hist.Tumortyp) || string.IsNullOrWhiteSpace(hist.Tumortyp));
            if (!hasValidHistologyTumorTyp) return false;

            // One R0 record is enough, even if other histology records carry a different residual
            // status.
            bool hasValidResidualstatus = data.Histologie.Any(h => h.Lokale_Beurteilung_Residualstatus == "R0");
            if (!hasValidResidualstatus) return false;

            var operations = caseOverview.OriginalXmlData.Operation;
            string OPSCodes = "5-323 | 5-324 | 5-325 | 5-327 | 5-328";

            // The OPS match and intention K must hold for the same operation. A qualifying code
            // done with another intention, next to a K operation with a different code, does not
            // count.
            bool hasValidOps = operations.Any(op => OpsValueChecker.ValidOperationGroup(op, OPSCodes, x => x.OPS) && (op.OP_Intention == "K"));
            if (!hasValidOps) return false;
            // ONN cases are staged from the pretherapeutic stage field; the OPS, histology and
            // residual checks have already passed by this point.
            if (caseCategory == LungeCaseCategory.CategoryONN)
            {
                var validPraethStadiumDiagnoses = new List<string> { "IB", "IIA", "IIB", "IIIA", "IIIA3", "IIIA4" };
                // List.Contains compares exact strings, so a null stage or a different spelling
                // such as lowercase iiia gives false.
                var hasValidPraethStadiumDiagnoses = validPraethStadiumDiagnoses.Contains(data.Diagnose.Praeth_Stadium);

                return hasValidPraethStadiumDiagnoses &&
                       hasValidHistologyTumorTyp && hasValidResidualstatus &&
                       hasValidOps;
            }
            else if (caseCategory == LungeCaseCategory.CategoryONV)
            {
                // ONV cases are staged from the postoperative field. This list also accepts IIIA1
                // and IIIA2, which the ONN list leaves out.
                var validPostopStadiumDiagnoses = new List<string> { "IB", "IIA", "IIB", "IIIA", "IIIA1", "IIIA2", "IIIA3", "IIIA4" };
                var hasValidPostopStadiumDiagnoses = validPostopStadiumDiagnoses.Contains(data.Diagnose.Postop_Stadium);

                return hasValidPostopStadiumDiagnoses &&
                       hasValidHistologyTumorTyp && hasValidResidualstatus &&
                       hasValidOps;
            }
            // Every category other than ONN and ONV ends here, so it can never enter the
            // denominator, however the other checks came out.
            return false;
        }

        /// <summary>
        /// Hands the case list to the base constructor; nothing of its own is set up here.
        /// </summary>
        public Kn25_MolecularExaminationCurative(IReadOnlyList<CaseOverview> cases) : base(cases)
        {
        }
    }
}

/*
 * Derives a case's basic data from its XML record: pre-therapy and post-operative stage
 * categories, whether the histology counts as non-small-cell, and two flags taken from the
 * operation list. The constructor parses three pipe-separated code lists into the arrays and list
 * that the checks read later. It throws if any list yields no entries, so a broken definition
 * fails at construction instead of quietly matching nothing. Evaluate then overwrites the five
 * BasicData fields on every call through the private helpers, and none of those helpers keeps
 * state between cases.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators
{
    public class BasicDataEvaluator : ICaseEvaluator
    {
        /// <summary>
        /// Operation codes kept as one text line; the constructor parses them into _opsCodes, which
        /// both the operative and the non-operative checks compare against.
        /// </summary>
        private const string specCellF78 = "5-323 | 5-324 | 5-325 | 5-327 | 5-328";

        /// <summary>
        /// These three collections are filled once by the constructor and only read afterwards.
        /// </summary>
        private readonly string[] _icd03TumorCodesNSCLC;
        private readonly string[] _icd03TumorCodesSCLC;
        private readonly List<string> _opsCodes;
        
        public BasicDataEvaluator()
        {
            // This is a verbatim string, so the line breaks, the indentation and the trailing " |
            // " between entries all reach the parser unchanged.
            var specCellF66 = @"8012/3 |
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
        8980/6 | ";
            
            var icd03TumorCodesNSCLC = Icd03ValueParser.ExtractValues(specCellF66);

            // An empty result means no code could be taken from the text; stopping here keeps
            // every case from being judged against an empty list.
            if (icd03TumorCodesNSCLC.Count == 0)
                throw new InvalidProgramException("no tumor codes or tumor codes improperly defined in cell F66, check specs!");

            _icd03TumorCodesNSCLC = icd03TumorCodesNSCLC.ToArray();

            var specCellF68 = @"8041/3 | 8041/6 | 8042/3 | 8042/6 | 8043/3 | 8043/6 | 8044/3 | 8044/6 | 8045/3 | 8045/6 | ";
            var icd03TumorCodesSCLC = Icd03ValueParser.ExtractValues(specCellF68);

            if (icd03TumorCodesSCLC.Count == 0)
                throw new InvalidProgramException("no tumor codes or tumor codes improperly defined in cell F68, check specs!");

            _icd03TumorCodesSCLC = icd03TumorCodesSCLC.ToArray();

            var opsCodes = OpsValueParser.ExtractValues(specCellF78);
            if (opsCodes.Count == 0)
                throw new InvalidProgramException("no ops codes defined in cell F78, check specs");

            _opsCodes = opsCodes;
        }
        
        /// <summary>
        /// Ordering key for this evaluator among the ICaseEvaluator implementations;
        /// CaseCategoryEvaluator uses 10.
        /// </summary>
        public int Priority => 20;
        public void Evaluate(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
        {
            var diag = xmlCase.Diagnose;
            var basicData = caseOverview.BasicData;
            
            // The pre-therapy and post-operative stage strings are mapped separately, and each
            // falls back to None when it is not recognised.
            basicData.PreopTumorCategory = GetPreopCategory(diag);
            basicData.PostopTumorCategory = GetPostopCategory(diag);
            
            basicData.IsNonSmallCellTumor = IsNonSmallCellTumor(xmlCase.Histologie);
            // With an empty operation array, Any gives false and All gives true. A case without
            // operations is therefore flagged non-operative and not operative.
            basicData.IsNonPrimaryOperative = xmlCase.Operation.Any(op => IsOperative(op));
            basicData.IsNonPrimaryNonOperative = xmlCase.Operation.All(op => IsNonOperative(op));
        }

        private bool IsNonOperative(OncoBoxLungePatientFallOperation op)
        {
            // True when OpsValueChecker finds none of the operation's OPS codes in _opsCodes.
            return OpsValueChecker.NoOPSCodeIsValid(op.OPS, _opsCodes);
        }

        private bool IsOperative(OncoBoxLungePatientFallOperation op)
        {
            // An operation whose date does not convert to a value never counts as operative,
            // whatever its codes are.
            if (!op.OP_Datum.FromXmlDate().HasValue)
                return false;
            
            return OpsValueChecker.ValidOperationGroup(
                op,
                _opsCodes,
                (x => x.OPS));
        }
        
        private bool ValidHistologyNSCLCGroup(OncoBoxLungePatientFallHistologie hist)
        {
            // Uses exact, case-sensitive string equality through the array's default comparer.
            return _icd03TumorCodesNSCLC.Contains(hist.Tumortyp);
        }

        private bool ValidHistologySCLCGroup(OncoBoxLungePatientFallHistologie hist)
        {
            return _icd03TumorCodesSCLC.Contains(hist.Tumortyp);
        }
                
        private bool IsNonSmallCellTumor(OncoBoxLungePatientFallHistologie[] histologies)
        {
            // Needs at least one histology in the first list and none in the second. For example,
            // "8140/3" alone gives true, but "8140/3" together with "8041/3" gives false, and an
            // empty array gives false.
            return
                histologies.Any(ValidHistologyNSCLCGroup) &&
                !histologies.Any(ValidHistologySCLCGroup);
        }

        private static CaseBasicData.TumorCategory GetPostopCategory(
            OncoBoxLungePatientFallDiagnose diag)
        {
            // Substage spellings such as "IA1" to "IA3" fold into their main category. Any other
            // value, including null or different casing, gives None.
            return diag.Postop_Stadium switch
            {
                "IA" => CaseBasicData.TumorCategory.IA,
                "IA1" => CaseBasicData.TumorCategory.IA,
                "IA2" => CaseBasicData.TumorCategory.IA,
                "IA3" => CaseBasicData.TumorCategory.IA,
                "IB" => CaseBasicData.TumorCategory.IB,
                "IIA" => CaseBasicData.TumorCategory.IIA,
                "IIB" => CaseBasicData.TumorCategory.IIB,
                "IIIA" => CaseBasicData.TumorCategory.IIIA,
                "IIIA1" => CaseBasicData.TumorCategory.IIIA,
                "IIIA2" => CaseBasicData.TumorCategory.IIIA,
                "IIIA3" => CaseBasicData.TumorCategory.IIIA,
                "IIIA4" => CaseBasicData.TumorCategory.IIIA,
                "IIIB" => CaseBasicData.TumorCategory.IIIB,
                "IIIC" => CaseBasicData.TumorCategory.IIIC,
                "IVA" => CaseBasicData.TumorCategory.IVA,
                "IVB" => CaseBasicData.TumorCategory.IVB,
                _ => CaseBasicData.TumorCategory.None
            };
        }

        private static CaseBasicData.TumorCategory GetPreopCategory(
            OncoBoxLungePatientFallDiagnose diag)
        {
            // Same folding as GetPostopCategory, but it reads the pre-therapy stage field and has
            // its own list of accepted strings.
            return diag.Praeth_Stadium switch
            {
                "IA" => CaseBasicData.TumorCategory.IA,
                "IA1" => CaseBasicData.TumorCategory.IA,
                "IA2" => CaseBasicData.TumorCategory.IA,
                "IA3" => CaseBasicData.TumorCategory.IA,
                "IB" => CaseBasicData.TumorCategory.IB,
                "IIA" => CaseBasicData.TumorCategory.IIA,
                "IIB" => CaseBasicData.TumorCategory.IIB,
                "IIIA" => CaseBasicData.TumorCategory.IIIA,
                "IIIA3" => CaseBasicData.TumorCategory.IIIA,
                "IIIA4" => CaseBasicData.TumorCategory.IIIA,
                "IIIB" => CaseBasicData.TumorCategory.IIIB,
                "IIIC" => CaseBasicData.TumorCategory.IIIC,
                "IVA" => CaseBasicData.TumorCategory.IVA,
                "IVB" => CaseBasicData.TumorCategory.IVB,
                _ => CaseBasicData.TumorCategory.None
            };
        }
    }
}

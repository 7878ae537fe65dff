/*
 * Decides whether a lung case belongs to the ONV category. It uses the same certification,
 * manifestation, confirmation-flag and ICD checks as the ONN evaluator, but reads the
 * pretherapeutic TNM fields instead of the postoperative ones, and it also needs at least one
 * valid histology group and one valid operation group. Unlike ONN, it requires at least one
 * radiotherapy or systemic therapy group that has a readable start date and a timing value of "N".
 * The constructor parses three embedded spec sheets into _specifiedValues under the literal keys
 * "F36", "F38" and "F40", which CaseMatches and ValidHistologyGroup read back.
 */
using OncoBox2.Extensions;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Lunge._Shared.Constants;
using OncoBox2.Xml;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.CategoryEvaluators
{
    /// <summary>
    /// ONV class
    /// </summary>
    internal class CategoryONV :ICategoryEvaluator
    {

        /// <summary>
        /// These ICD-10 localisations are parsed with the generated ICD_10 value list and used only
        /// for version "10" cases.
        /// </summary>
        private const string specSheetF36 =
            """
            Hauptbronchus (C34.0)
                                                Lungenoberlappen (C34.1)
                                                Lungenmittellappen (C34.2)
                                                Lungenunterlappen (C34.3)
                                                Lunge, mehrere Teilbereiche überlappend (C34.8)
                                                Lunge o.n.A (C34.9)
                                                Intrathorakaler Lymphknoten (C77.1)
            """;

        /// <summary>
        /// At least one of a version "11" case's ICD_11 codes must be among these localisations.
        /// </summary>
        private const string specSheetF38 =
            """
            Hauptbronchus (XA9TC5)
                                                Lungenoberlappen (XA9HN5)
                                                Lungenmittellappen (XA1N36)
                                                Lungenunterlappen (XA7L34)
                                                Intrathorakaler Lymphknoten (2D60.1)
            """;

        /// <summary>
        /// GetIcdValues turns these pipe-separated tumour type codes into the "F40" array, which is
        /// compared with each Histologie.Tumortyp.
        /// </summary>
        private const string specSheetF40 = """
            8000/6 | 8010/6 | 8041/3 | 8041/6 | 8042/3 | 8042/6 | 8043/3 | 8043/6 | 8044/3 | 8044/6 | 8045/3 | 8045/6 | 8012/3 |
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
                    8240/3 |
                    8240/6 |
                    8246/3 |
                    8246/6 |
                    8249/3 |
                    8249/6 | 
            """;

        /// <summary>
        /// Specified values for all our usage.
        /// </summary>
        private readonly Dictionary<string, string[]> _specifiedValues;

        /// <summary>
        /// Creates and Checks all Extended enums.
        /// </summary>
        public CategoryONV()
        {
            // The keys are plain string literals and must match the lookups in CaseMatches and
            // ValidHistologyGroup exactly; a mismatch only shows up as a KeyNotFoundException once
            // a case is evaluated.
            _specifiedValues = new Dictionary<string, string[]>()
            {
                { "F36", this.GetFieldValues(specSheetF36, Xml.Lunge.Fields.Patient.Fall.Diagnose.ICD_10.ICD_10_values.All, "specSheetF36") },
                { "F38", this.GetFieldValues(specSheetF38, Xml.Lunge.Fields.Patient.Fall.Diagnose.ICD_11.ICD_11_values.All, "specSheetF38") },
                { "F40", this.GetIcdValues(specSheetF40, "specSheetF40") }
            };
        }

        /// <summary>
        /// Category Number
        /// </summary>
        public LungeCaseCategory Category => LungeCaseCategory.CategoryONV;

        /// <summary>
        /// Override method to match cases.
        /// </summary>
        /// <param name="xmlCase">XML Case </param>
        /// <returns>true: if this Category validate or otherwise false</returns>
        public bool CaseMatches(OncoBoxLungePatientFall xmlCase)
        {
            // must
            var dg = xmlCase.Diagnose;
            // Only cases with Zertifizierung Item0 continue.
            if (dg.Zertifizierung != OncoBoxLungePatientFallDiagnoseZertifizierung.Item0)
                return false;
            // At least one manifestation must be PL; other values may appear alongside it.
            if (!dg.Tumormanifestation.Any(v => v == tumormanifestation_mehrfachtypWert.PL))
                return false;
            // Null, empty, whitespace or exactly "N" pass; "J" or any other value rejects the
            // case.
            if (dg.PF_ohne_pathologische_Diagnosesicherung != "N" && !string.IsNullOrWhiteSpace(dg.PF_ohne_pathologische_Diagnosesicherung))
                return false;
            // Pretherapeutic T, N, M and stage must be non-empty, though a value of only spaces
            // still passes IsNullOrEmpty.
            if(string.IsNullOrEmpty(dg.Praeth_T))
                return false;
            if (string.IsNullOrEmpty(dg.Praeth_N))
                return false;
            if (string.IsNullOrEmpty(dg.Praeth_M))
                return false;
            if (string.IsNullOrEmpty(dg.Praeth_Stadium))
                return false;

            // Only the exact strings "10" and "11" are accepted as a version.
            if (dg.Version != "10" && dg.Version != "11")
                return false;
            // For version "10" the single ICD_10 code must equal an entry of the "F36" array.
            if (dg.Version == "10" && !_specifiedValues["F36"].Contains(dg.ICD_10))
                return false;
            // For version "11" one matching code in the ICD_11 collection is enough, and an empty
            // collection fails.
            if(dg.Version == "11")
            {
                var allowed = _specifiedValues["F38"];
                if (!dg.ICD_11.Any(x => allowed.Contains(x)))
                    return false;
            }

            // Any Histologie Group passes the check, then OK
            if (!xmlCase.Histologie.Any(group => ValidHistologyGroup(group)))
                return false;
            // Any Operation Group passes the check, then OK
            if (!xmlCase.Operation.Any(group => ValidOperationGroup(group)))
                return false;
            // any must pass
            var f = xmlCase.Strahlentherapie.Any(group => ValidStrahlentherapieGroup(group));
            // any must pass
            var b = xmlCase.Systemtherapie.Any(group => ValidSystemtherapieGroup(group));
            // Both therapy lists are fully scanned before this line and then combined. The case
            // matches if either list has a qualifying group, and fails when both lists are empty
            // or neither holds a group with a start date and timing "N".
            return f || b;
        }

        /// <summary>
        /// Validates the systemtherpie group cases for certain xml field content.
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        private bool ValidSystemtherapieGroup(OncoBoxLungePatientFallSystemtherapie group)
        {
            // A systemic therapy group whose start date FromXmlDate cannot read never qualifies,
            // whatever its timing.
            if (!group.Systemtherapie_Beginn.FromXmlDate().HasValue)
                return false;
            // Trim lets padded values such as " N " through, while a null timing gives null via ?.
            // and so never equals "N".
            return group.Systemtherapie_Stellung_OP?.Trim() == "N";
        }

        /// <summary>
        /// Validates the strahlentherapie group cases for certain xml field content.
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        private bool ValidStrahlentherapieGroup(OncoBoxLungePatientFallStrahlentherapie group)
        {
            // Same start-date rule as for systemic therapy, applied to the radiotherapy start.
            if (!group.Strahlentherapie_Beginn.FromXmlDate().HasValue)
                return false;
            // Radiotherapy qualifies only with timing "N" after trimming; null fails.
            return group.Strahlentherapie_Stellung_OP?.Trim() == "N";
        }

        /// <summary>
        /// Validates Operation Groups
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        private bool ValidOperationGroup(OncoBoxLungePatientFallOperation group)
        {
            // Groups without a readable OP_Datum are rejected before the OPS codes are looked at.
            if (!group.OP_Datum.FromXmlDate().HasValue)
                return false;
            // Delegates the OPS check to OpsValueChecker with OPSCodes.XList, reading each group's
            // OPS field.
            return OpsValueChecker.ValidOperationGroup(group, OPSCodes.XList, x => x.OPS);
        }

        /// <summary>
        /// Validates Diagnose.Histologie Groups
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        private bool ValidHistologyGroup(OncoBoxLungePatientFallHistologie group)
        {
            // Tumortyp must exactly equal one entry of the "F40" array.
            return _specifiedValues["F40"].Contains(group.Tumortyp);
        }
    }
}

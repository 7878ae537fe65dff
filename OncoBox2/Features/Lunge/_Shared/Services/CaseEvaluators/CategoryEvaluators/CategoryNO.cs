/*
 * Decides whether a lung case belongs to category NO, returning false at the first failed check.
 * Certification must be Item0, and the PF_ohne_pathologische_Diagnosesicherung field must be "N"
 * or blank. All four pretherapeutic T, N, M and stage fields must be filled. The ICD code must
 * appear in the allowed list for version 10 or 11. At least one histology group needs an allowed
 * Tumortyp. Every operation group must pass OpsValueChecker.NoOPSCodeIsValid against
 * OPSCodes.XList. The allowed lists are built once in the constructor from the text constants at
 * the end of the class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Lunge._Shared.Constants;
using OncoBox2.Xml.Lunge;
using OncoBox2.Xml.Lunge.Fields.Patient.Fall.Diagnose.ICD_10;
using OncoBox2.Xml.Lunge.Fields.Patient.Fall.Diagnose.ICD_11;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.CategoryEvaluators
{
    internal class CategoryNO : ICategoryEvaluator
    {
        /// <summary>
        /// Allowed-value arrays are keyed "F16" for ICD-10, "F18" for ICD-11 and "F20" for
        /// Tumortyp. CaseMatches and ValidHistologyGroup look them up by these literal keys, so
        /// renaming a key here throws KeyNotFoundException during evaluation.
        /// </summary>
        private readonly Dictionary<string, string[]> _specifiedValues;

        public CategoryNO()
        {
            // GetFieldValues receives each ICD sheet together with the full code set
            // ICD_10_values.All or ICD_11_values.All. The morphology sheet goes through
            // GetIcdValues instead, and nameof passes each constant's name as the last argument.
            _specifiedValues = new Dictionary<string, string[]>
            {
                ["F16"] = this.GetFieldValues(specSheetF16, ICD_10_values.All, nameof(specSheetF16)),
                ["F18"] = this.GetFieldValues(specSheetF18, ICD_11_values.All, nameof(specSheetF18)),
                ["F20"] = this.GetIcdValues(specSheetF20, nameof(specSheetF20)),
            };
        }

        public LungeCaseCategory Category => LungeCaseCategory.NO;

        public bool CaseMatches(OncoBoxLungePatientFall xmlCase)
        {
            OncoBoxLungePatientFallDiagnose diagnose = xmlCase.Diagnose;

            if (diagnose.Zertifizierung != OncoBoxLungePatientFallDiagnoseZertifizierung.Item0) { return false; }

            // "N" passes, and so does a null, empty or whitespace-only value. Any other value, for
            // example "J", excludes the case.
            if (diagnose.PF_ohne_pathologische_Diagnosesicherung != "N" && !string.IsNullOrWhiteSpace(diagnose.PF_ohne_pathologische_Diagnosesicherung)) { return false; }

            if (string.IsNullOrEmpty(diagnose.Praeth_T)) { return false; }
            if (string.IsNullOrEmpty(diagnose.Praeth_N)) { return false; }
            if (string.IsNullOrEmpty(diagnose.Praeth_M)) { return false; }
            if (string.IsNullOrEmpty(diagnose.Praeth_Stadium)) { return false; }

            // The version is compared as an exact string, so "10" passes but "10.0" or " 10" does
            // not.
            if (diagnose.Version != "10" && diagnose.Version != "11") { return false; }
            // ICD-10 holds a single code, which must equal an array entry exactly. Contains on a
            // string array uses ordinal, case-sensitive equality.
            if (diagnose.Version == "10" && _specifiedValues["F16"].Contains(diagnose.ICD_10) != true) { return false; }

            if (diagnose.Version == "11")
            {
                string[] allowed = _specifiedValues["F18"];
                // ICD-11 holds several codes, and one allowed code among them is enough.
                if (diagnose.ICD_11.Any(x => allowed.Contains(x)) != true)
                {
                    return false;
                }
            }

            // An empty histology list fails here, because Any needs at least one matching group.
            if (xmlCase.Histologie.Any(group => ValidHistologyGroup(group)) != true) { return false; }

            // All returns true for an empty sequence, so a case with no operation groups passes
            // this check.
            if (xmlCase.Operation.All(group => OpsValueChecker.NoOPSCodeIsValid(group.OPS, OPSCodes.XList)) != true) { return false; }

            return true;
        }

        private bool ValidHistologyGroup(OncoBoxLungePatientFallHistologie group)
        {
            return _specifiedValues["F20"].Contains(group.Tumortyp);
        }

        private const string specSheetF16 =
            @"Hauptbronchus (C34.0)
                Lungenoberlappen (C34.1)
                Lungenmittellappen (C34.2)
                Lungenunterlappen (C34.3)
                Lunge, mehrere Teilbereiche überlappend (C34.8)
                Lunge o.n.A (C34.9)
                Intrathorakaler Lymphknoten (C77.1)";

        private const string specSheetF18 =
            @"Hauptbronchus (XA9TC5)
                Lungenoberlappen (XA9HN5)
                Lungenmittellappen (XA1N36)
                Lungenunterlappen (XA7L34)
                Intrathorakaler Lymphknoten (2D60.1)";

        private const string specSheetF20 =
            @"8000/6 | 8010/6 | 8041/3 | 8041/6 | 8042/3 | 8042/6 | 8043/3 | 8043/6 | 8044/3 | 8044/6 | 8045/3 | 8045/6 | 8012/3 |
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
        8249/6 | ";
    }
}

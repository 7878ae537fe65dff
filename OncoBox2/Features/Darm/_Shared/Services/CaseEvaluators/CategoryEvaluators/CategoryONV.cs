/*
 * Decides whether a case belongs to category ONV: it needs pre-therapy TNM, a listed ICD code, a
 * listed tumour type and at least one valid operation, plus one qualifying radiotherapy or
 * systemic therapy. A therapy group qualifies only with a parsable start date and Stellung_OP
 * exactly "N". The ICD arrays are built once in the constructor, and CaseMatches calls the private
 * helpers in a fixed order, returning false at the first failure.
 */
using OncoBox2.Xml.Darm;
using static OncoBox2.Features.Darm._Shared.Constants.OPSCodes;
using static OncoBox2.Features._Shared.Util.Icd03ValueParser;
using static OncoBox2.Features._Shared.Util.OpsValueChecker;
using OncoBox2.Xml.Darm.Fields.Patient.Fall.Diagnose.ICD_10;
using OncoBox2.Xml.Darm.Fields.Patient.Fall.Diagnose.ICD_11;
using OncoBox2.Xml.Darm.Fields.Patient.Fall.Systemtherapie.Systemtherapie_Stellung_OP;
using OncoBox2.Xml.Darm.Fields.Patient.Fall.Strahlentherapie.Strahlentherapie_Stellung_OP;
using OncoBox2.Extensions;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.CategoryEvaluators
{
    internal class CategoryONV : ICategoryEvaluator
    {
        // Specified values
        private readonly Dictionary<string, string[]> _specifiedValues;

        private const string ICD10ValuesFromExcel = @"Zäkum (C18.0)
                                        Appendix (C18.1)
                                        Colon ascendens (C18.2)
                                        Flexura coli dextra (C18.3)
                                        Colon transversum (C18.4)
                                        Flexura coli sinistra (C18.5)
                                        Colon descendens (C18.6)
                                        Colon sigmoideum (C18.7)
                                        Kolon, mehrere Teilbereiche überlappend (C18.8)
                                        Kolon, nicht näher bezeichnet (C18.9)
                                        Rektum (C20)";

        private const string ICD11ValuesFromExcel = @"Zäkum (XA6J68)
                                    Appendix (2B81)
                                    Colon ascendens (XA3AL5)
                                    Flexura coli dextra (XA95L3)
                                    Colon transversum (2B90.2)
                                    Flexura coli sinistra (XA1PY9)
                                    Colon descendens (XA2G13)
                                    Colon sigmoideum (2B90.3)
                                    Kolon, nicht näher bezeichnet (2B90.Z)
                                    Rektum (XA4KU2)";

        public CategoryONV()
        {
            // Keys are the nameof values of the spec texts, matching the lookups in CaseMatches.
            _specifiedValues = new Dictionary<string, string[]>
            {
                [nameof(ICD10ValuesFromExcel)] = this.GetFieldValues(ICD10ValuesFromExcel, ICD_10_values.All, nameof(ICD10ValuesFromExcel)),
                [nameof(ICD11ValuesFromExcel)] = this.GetFieldValues(ICD11ValuesFromExcel, ICD_11_values.All, nameof(ICD11ValuesFromExcel))
            };
        }

        public DarmCaseCategory Category => DarmCaseCategory.ONV;

        public bool CaseMatches(OncoBoxDarmPatientFall xmlCase)
        {
            var diagnose = xmlCase.Diagnose;

            if (diagnose.Zertifizierung != OncoBoxDarmPatientFallDiagnoseZertifizierung.Item0)
                return false;

            if (diagnose.Tumormanifestation.Any(v => v == tumormanifestation_mehrfachtypWert.Item0) == false)
                return false;

            // Pre-therapy T, N and M must all be present; an empty string counts as missing.
            if (string.IsNullOrEmpty(diagnose.Praeth_T))
                return false;

            if (string.IsNullOrEmpty(diagnose.Praeth_N))
                return false;

            if (string.IsNullOrEmpty(diagnose.Praeth_M))
                return false;

            if (diagnose.Version != "10" && diagnose.Version != "11")
                return false;

            // Only the field matching Version is checked, by exact, case-sensitive match; the
            // other ICD field is ignored.
            if (diagnose.Version == "10" && _specifiedValues[nameof(ICD10ValuesFromExcel)].Contains(diagnose.ICD_10) == false)
                return false;

            if (diagnose.Version == "11" && _specifiedValues[nameof(ICD11ValuesFromExcel)].Contains(diagnose.ICD_11) == false)
                return false;

            // An empty Histologie list fails, since Any over no groups is false.
            if (xmlCase.Histologie.Any(group => ValidHistologyGroup(group)) == false)
                return false;

            // One operation with a parsable date, a passing OPS check and a listed intention is
            // enough; an empty Operation list fails.
            if (xmlCase.Operation.Any(group => ValidOperationGroup(group)) == false)
                return false;

            // Example: one radiotherapy group with a parsable start and Stellung_OP "N" makes St
            // true, so the case passes the test below even with an empty Systemtherapie list.
            var St = xmlCase.Strahlentherapie.Any(group => ValidStrahlentherapieGroup(group));
            var Sy = xmlCase.Systemtherapie.Any(group => ValidSystemtherapieGroup(group));

            if (St == false && Sy == false) return false;

            // A systemic therapy group with Therapieart "WA" rejects the case even if it is the
            // group that made Sy true.
            if (xmlCase.Systemtherapie.All(group => group.Systemtherapie_Therapieart != "WA") == false)
                return false;

            return true;
        }

        private bool ValidHistologyGroup(OncoBoxDarmPatientFallHistologie group)
        {
            // ExtractValues parses this pipe-separated list again on every call, once per
            // histology group tested.
            var validTumorTypes = ExtractValues(@"
            8020/3 |
            8045/3 |
            8140/3 |
            8140/6 |
            8201/3 |
            8210/3 |
            8211/3 |
            8213/3 |
            8220/3 |
            8221/3 |
            8230/3 |
            8243/3 |
            8244/3 |
            8261/3 |
            8262/3 |
            8263/3 |
            8265/3 |
            8480/3 |
            8481/3 |
            8490/3 |
            8510/3 |
            8560/3 |
            8574/3 |                              
         ").ToArray();

            return string.IsNullOrWhiteSpace(group.Tumortyp) == false &&
                   validTumorTypes.Contains(group.Tumortyp);
        }

        private bool ValidOperationGroup(OncoBoxDarmPatientFallOperation group)
        {
            var date = group.OP_Datum.FromXmlDate();
            var isValid = date != null;
            if (!isValid)
                return false;

            // Fully qualified so it binds to the shared three-argument OpsValueChecker method
            // rather than this class's own ValidOperationGroup; the lambda selects the OPS field.
            if (!OncoBox2.Features._Shared.Util.OpsValueChecker.ValidOperationGroup(group, OncoBox2.Features.Darm._Shared.Constants.OPSCodes.Operativ_TVEList,
                    x => x.OPS))
                return false;

            // Exact match only: "K" passes, while "k", an empty string or null fail.
            List<string> validIntentions = new() { "K", "P", "D", "S", "X" };
            return validIntentions.Contains(group.OP_Intention);
        }

        private bool ValidStrahlentherapieGroup(OncoBoxDarmPatientFallStrahlentherapie group)
        {
            var date = group.Strahlentherapie_Beginn.FromXmlDate();
            var isValid = date != null;
            if (!isValid)
                return false;

            // A parsable date is not enough on its own; a null or empty Stellung_OP makes the
            // group not count.
            return group.Strahlentherapie_Stellung_OP == "N";
        }

        private bool ValidSystemtherapieGroup(OncoBoxDarmPatientFallSystemtherapie group)
        {
            var date = group.Systemtherapie_Beginn.FromXmlDate();
            var isValid = date != null;
            if (!isValid)
                return false;

            // Same two conditions as radiotherapy: a parsable start date and Stellung_OP exactly
            // "N".
            return group.Systemtherapie_Stellung_OP == "N";
        }
    }
}

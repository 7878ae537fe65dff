/*
 * Decides whether a colon case belongs to category ONN through ordered checks that return false at
 * the first failure, keyed on postoperative TNM and at least one valid operation. The constructor
 * builds four lookup arrays from spec texts, for ICD-10, ICD-11 and the allowed operation-relation
 * values of systemic and radiotherapy, and the helpers read them through the string constants.
 * Therapy groups are optional, but every one present must have either no Stellung_OP or a listed
 * one. Any systemic therapy of type "WA" still rejects the case.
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
    internal class CategoryONN : ICategoryEvaluator
    {
        // Specified values
        private readonly Dictionary<string, string[]> _specifiedValues;

        /// <summary>
        /// The key is the string "ICD_10", distinct from the nameof(ICD10ValuesFromExcel) keys used by the
        /// sibling evaluators; each dictionary is private, so the keys never meet.
        /// </summary>
        private const string ICD_10 = nameof(ICD_10);
        private const string specSheet_ICD_10 = @"Zäkum (C18.0)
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

        private const string ICD_11 = nameof(ICD_11);
        private const string specSheet_ICD_11 = @"Zäkum (XA6J68)
                                    Appendix (2B81)
                                    Colon ascendens (XA3AL5)
                                    Flexura coli dextra (XA95L3)
                                    Colon transversum (2B90.2)
                                    Flexura coli sinistra (XA1PY9)
                                    Colon descendens (XA2G13)
                                    Colon sigmoideum (2B90.3)
                                    Kolon, nicht näher bezeichnet (2B90.Z)
                                    Rektum (XA4KU2)";

        /// <summary>
        /// The systemic text below lists four options and leaves out the Additiv (Z) line that the
        /// radiotherapy text has.
        /// </summary>
        private const string Zeitpunkt_Systemtherapie = nameof(Zeitpunkt_Systemtherapie);
        private const string specSheet_Zeitpunkt_Systemtherapie = @"Ohne Bezug zu einer operativen Therapie (O)
                                                            Adjuvant (A)                                                            
                                                            Intraoperativ (I)
                                                            Sonstiges (S)";

        private const string Zeitpunkt_Strahlentherapie = nameof(Zeitpunkt_Strahlentherapie);
        private const string specSheet_Zeitpunkt_Strahlentherapie = @"Ohne Bezug zu einer operativen Therapie (O)
                                                                Adjuvant (A)
                                                                Intraoperativ (I)
                                                                Additiv (Z)
                                                                Sonstiges (S)";

        public CategoryONN()
        {
            // Each array is computed once here; the validators only call Contains on them, so the
            // spec texts are never parsed again per case.
            _specifiedValues = new Dictionary<string, string[]>
            {
                [ICD_10] = this.GetFieldValues(specSheet_ICD_10, ICD_10_values.All, nameof(specSheet_ICD_10)),
                [ICD_11] = this.GetFieldValues(specSheet_ICD_11, ICD_11_values.All, nameof(specSheet_ICD_11)),
                [Zeitpunkt_Strahlentherapie] = this.GetFieldValues(specSheet_Zeitpunkt_Strahlentherapie, Strahlentherapie_Stellung_OP_values.All, nameof(specSheet_Zeitpunkt_Strahlentherapie)),
                [Zeitpunkt_Systemtherapie] = this.GetFieldValues(specSheet_Zeitpunkt_Systemtherapie, Systemtherapie_Stellung_OP_values.All, nameof(specSheet_Zeitpunkt_Systemtherapie)),
            };
        }

        public DarmCaseCategory Category => DarmCaseCategory.ONN;

        public bool CaseMatches(OncoBoxDarmPatientFall xmlCase)
        {
            var diagnose = xmlCase.Diagnose;

            if (diagnose.Zertifizierung != OncoBoxDarmPatientFallDiagnoseZertifizierung.Item0)
                return false;

            if (diagnose.Tumormanifestation.Any(v => v == tumormanifestation_mehrfachtypWert.Item0) == false)
                return false;

            // Postoperative T, N and M are required here, not the pre-therapy ones; an empty
            // string counts as missing.
            if (string.IsNullOrEmpty(diagnose.Postop_T))
                return false;

            if (string.IsNullOrEmpty(diagnose.Postop_N))
                return false;

            if (string.IsNullOrEmpty(diagnose.Postop_M))
                return false;

            if (diagnose.Version != "10" && diagnose.Version != "11")
                return false;

            // Only the field matching Version is looked up, with an exact, case-sensitive match; a
            // version "11" case never has its ICD_10 value checked.
            if (diagnose.Version == "10" &&
                !_specifiedValues[ICD_10].Contains(diagnose.ICD_10))
                return false;

            if (diagnose.Version == "11" &&
                !_specifiedValues[ICD_11].Contains(diagnose.ICD_11))
                return false;

            // An empty Histologie list fails, since Any over no groups is false.
            if (!xmlCase.Histologie.Any(group => ValidHistologyGroup(group)))
                return false;

            // At least one operation must pass the date, OPS and intention tests in
            // ValidOperationGroup; an empty Operation list fails.
            if (!xmlCase.Operation.Any(group => ValidOperationGroup(group)))
                return false;

            // All over an empty list is true, so a case with no systemic or radiotherapy passes
            // this check and the next; one group with an unlisted Stellung_OP rejects the whole
            // case.
            if (!xmlCase.Systemtherapie.All(group => ValidSystemtherapieGroup(group)))
                return false;

            if (!xmlCase.Strahlentherapie.All(group => ValidStrahlentherapieGroup(group)))
                return false;

            // Any systemic therapy group with Therapieart "WA" rejects the case, regardless of its
            // Stellung_OP.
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

            return
                !string.IsNullOrWhiteSpace(group.Tumortyp) &&
                validTumorTypes.Contains(group.Tumortyp);
        }

        private bool ValidOperationGroup(OncoBoxDarmPatientFallOperation group)
        {
            // An unparsable OP_Datum ends the check before the OPS lookup runs.
            var date = group.OP_Datum.FromXmlDate();
            var isValid = date != null;
            if (!isValid)
                return false;

            // Fully qualified so it binds to the shared three-argument OpsValueChecker method
            // rather than this class's own ValidOperationGroup, which name lookup would find
            // first; the lambda tells it which field holds the OPS codes.
            if (!OncoBox2.Features._Shared.Util.OpsValueChecker.ValidOperationGroup(group, OncoBox2.Features.Darm._Shared.Constants.OPSCodes.Operativ_TVEList,
                    x => x.OPS))
                return false;

            // The intention must equal one of these five strings exactly: "K" passes, while "k",
            // an empty string or null fail.
            List<string> validIntentions = new() { "K", "P", "D", "S", "X" };
            return validIntentions.Contains(group.OP_Intention);
        }


        private bool ValidSystemtherapieGroup(OncoBoxDarmPatientFallSystemtherapie group)
        {
            // A missing Stellung_OP is accepted, so only filled-in values are restricted to the
            // spec list.
            if (string.IsNullOrEmpty(group.Systemtherapie_Stellung_OP))
                return true;

            return _specifiedValues[Zeitpunkt_Systemtherapie].Contains(group.Systemtherapie_Stellung_OP);
        }

        private bool ValidStrahlentherapieGroup(OncoBoxDarmPatientFallStrahlentherapie group)
        {
            // Same rule as for systemic therapy: an empty value passes, anything else must be in
            // the radiotherapy list, which also contains the Z entry.
            if (string.IsNullOrEmpty(group.Strahlentherapie_Stellung_OP))
                return true;

            return _specifiedValues[Zeitpunkt_Strahlentherapie].Contains(group.Strahlentherapie_Stellung_OP);
        }
    }
}

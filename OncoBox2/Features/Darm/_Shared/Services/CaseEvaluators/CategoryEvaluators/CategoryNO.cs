/*
 * Decides whether a colon case belongs to category NO by running ordered checks over its
 * diagnosis, histology, operation and therapy groups, returning false at the first one that fails.
 * The constructor turns the ICD-10 and ICD-11 spec texts into code arrays once, so each
 * CaseMatches call only does lookups. A passing case needs pre-therapy TNM, a listed site code, a
 * listed tumour type, no operation failing the endoscopic OPS check, and at least one dated
 * radiotherapy or systemic therapy.
 */
using OncoBox2.Xml.Darm;
using System;
using System.Collections.Generic;
using System.Linq;
using OncoBox2.Extensions;
using static OncoBox2.Features._Shared.Util.Icd03ValueParser;
using OncoBox2.Xml.Darm.Fields.Patient.Fall.Diagnose.ICD_10;
using OncoBox2.Xml.Darm.Fields.Patient.Fall.Diagnose.ICD_11;
using static OncoBox2.Features._Shared.Util.OpsValueChecker;
using static OncoBox2.Features.Darm._Shared.Constants.OPSCodes;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.CategoryEvaluators
{
    internal class CategoryNO : ICategoryEvaluator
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

        public CategoryNO()
        {
            // Keys are the nameof the spec texts, so CaseMatches must look them up by
            // the same nameof expressions.
            _specifiedValues = new Dictionary<string, string[]>
            {
                [nameof(ICD10ValuesFromExcel)] = this.GetFieldValues(ICD10ValuesFromExcel, ICD_10_values.All, nameof(ICD10ValuesFromExcel)),
                [nameof(ICD11ValuesFromExcel)] = this.GetFieldValues(ICD11ValuesFromExcel, ICD_11_values.All, nameof(ICD11ValuesFromExcel))
            };
        }

        public DarmCaseCategory Category => DarmCaseCategory.NO;

        public bool CaseMatches(OncoBoxDarmPatientFall xmlCase)
        {
            var diagnose = xmlCase.Diagnose;

            // Any Zertifizierung value other than Item0 ends the check here.
            if (diagnose.Zertifizierung != OncoBoxDarmPatientFallDiagnoseZertifizierung.Item0)
                return false;

            // Tumormanifestation can hold several values; one Item0 entry among them is enough.
            if (diagnose.Tumormanifestation.Any(v => v == tumormanifestation_mehrfachtypWert.Item0) == false)
                return false;

            // Pre-therapy T, N and M must all be present, and an empty string counts as missing
            // just like null.
            if (string.IsNullOrEmpty(diagnose.Praeth_T))
                return false;

            if (string.IsNullOrEmpty(diagnose.Praeth_N))
                return false;

            if (string.IsNullOrEmpty(diagnose.Praeth_M))
                return false;

            // Because other versions are rejected here, the two lookups below cover every
            // remaining case.
            if (diagnose.Version != "10" && diagnose.Version != "11")
                return false;

            // Only the code field named by Version is checked, so a version "10" case is judged on
            // ICD_10 alone and its ICD_11 value is ignored; the match is exact and case-sensitive.
            if (diagnose.Version == "10" && _specifiedValues[nameof(ICD10ValuesFromExcel)].Contains(diagnose.ICD_10) == false)
                return false;

            if (diagnose.Version == "11" && _specifiedValues[nameof(ICD11ValuesFromExcel)].Contains(diagnose.ICD_11) == false)
                return false;

            // An empty Histologie list fails, since Any over no groups is false.
            if (xmlCase.Histologie.Any(group => ValidHistologyGroup(group)) == false)
                return false;

            // All over an empty Operation list is true, so a case without operations passes; each
            // present group must satisfy NoOPSCodeIsValid for the endoscopic TVE list.
            if (xmlCase.Operation.All(group => NoOPSCodeIsValid(group.OPS, Operativ_TVE_EndoskopischList)) == false)
                return false;

            // Both flags are computed before the test below so that either kind of therapy can
            // satisfy it; a group counts only if its start date parses.
            var St = xmlCase.Strahlentherapie.Any(group => ValidStrahlentherapieGroup(group));
            var Sy = xmlCase.Systemtherapie.Any(group => ValidSystemtherapieGroup(group));

            // Example: one radiotherapy group with an unparsable start date and no systemic
            // therapy gives St and Sy both false, so the case is rejected.
            if (St == false && Sy == false) return false;

            // A single systemic therapy group with Therapieart "WA" rejects the case, even if
            // another group supplied the dated therapy above.
            if (xmlCase.Systemtherapie.All(group => group.Systemtherapie_Therapieart != "WA") == false)
                return false;

            return true;
        }

        private bool ValidHistologyGroup(OncoBoxDarmPatientFallHistologie group)
        {
            // ExtractValues parses this pipe-separated list again on every call, once per
            // histology group that Any tests before the first match.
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

            // A blank or whitespace-only Tumortyp is rejected; any other value must equal a listed
            // entry exactly.
            return string.IsNullOrWhiteSpace(group.Tumortyp) == false &&
                   validTumorTypes.Contains(group.Tumortyp);
        }

        private bool ValidStrahlentherapieGroup(OncoBoxDarmPatientFallStrahlentherapie group)
        {
            // Only whether FromXmlDate yields a date matters; the date itself is not compared with
            // anything.
            var date = group.Strahlentherapie_Beginn.FromXmlDate();
            var isValid = date != null;

            return isValid;
        }

        private bool ValidSystemtherapieGroup(OncoBoxDarmPatientFallSystemtherapie group)
        {
            var date = group.Systemtherapie_Beginn.FromXmlDate();
            var isValid = date != null;

            return isValid;
        }
    }
}

/*
 * Decides whether a colorectal case falls into category E by running a fixed chain of checks on
 * the case's diagnosis, histology and operation groups, stopping at the first one that fails. The
 * allowed ICD-10 and ICD-11 codes are read once, in the constructor, from the readable spec sheets
 * below and cached per version. The morphology list, by contrast, is parsed again on every
 * histology check. The two private helpers judge single histology and operation groups and are
 * reached only through CaseMatches.
 */
using OncoBox2.Extensions;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Darm._Shared.Constants;
using OncoBox2.Xml.Darm;
using OncoBox2.Xml.Darm.Fields.Patient.Fall.Diagnose.ICD_10;
using OncoBox2.Xml.Darm.Fields.Patient.Fall.Diagnose.ICD_11;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.CategoryEvaluators;

/// <summary>
/// Category E requires all of the following: certification Item0, a manifestation of Item0, a complete
/// postoperative TNM, a listed colon or rectum diagnosis code, a listed histology, at least one
/// dated endoscopic operation, and every operation passing the TVE check. The first failing rule
/// returns false.
/// </summary>
class CategoryE : ICategoryEvaluator
{
    /// <summary>
    /// Allowed diagnosis codes keyed by the ICD_10 or ICD_11 constant. The constructor fills it
    /// once and later code only reads it, so both keys are present whenever CaseMatches runs.
    /// </summary>
    Dictionary<string, string[]> _specifiedValues;

    const string ICD_10 = "ICD_10";
    const string specSheet_ICD_10 = @"Zäkum (C18.0)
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

    const string ICD_11 = "ICD_11";
    /// <summary>
    /// Holds ten entries against the eleven of the ICD-10 sheet, with no line for the multi-part
    /// colon entry.
    /// </summary>
    const string specSheet_ICD_11 = @"Zäkum (XA6J68)
                                    Appendix (2B81)
                                    Colon ascendens (XA3AL5)
                                    Flexura coli dextra (XA95L3)
                                    Colon transversum (2B90.2)
                                    Flexura coli sinistra (XA1PY9)
                                    Colon descendens (XA2G13)
                                    Colon sigmoideum (2B90.3)
                                    Kolon, nicht näher bezeichnet (2B90.Z)
                                    Rektum (XA4KU2)";

    public CategoryE()
    {
        // Each call gets the sheet text, the full set of known codes for that version and the
        // constant's name. Whatever array it returns becomes the allowed list for that version.
        _specifiedValues = new Dictionary<string, string[]>
        {
            {
                ICD_10,
                EvaluatorExtensions.GetFieldValues(
                    this,
                    specSheet_ICD_10,
                    ICD_10_values.All,
                    nameof(specSheet_ICD_10)
                )
            },
            {
                ICD_11,
                EvaluatorExtensions.GetFieldValues(
                    this,
                    specSheet_ICD_11,
                    ICD_11_values.All,
                    nameof(specSheet_ICD_11)
                )
            }
        };
    }

    public DarmCaseCategory Category => DarmCaseCategory.E;

    public bool CaseMatches(OncoBoxDarmPatientFall xmlCase)
    {
        var diagnose = xmlCase.Diagnose;

        if (diagnose.Zertifizierung != OncoBoxDarmPatientFallDiagnoseZertifizierung.Item0)
        {
            return false;
        }

        // Any on an empty manifestation list is false, so a case with no manifestation at all
        // fails here.
        if (!diagnose.Tumormanifestation.Any(v => v == tumormanifestation_mehrfachtypWert.Item0))
        {
            return false;
        }

        // Post-operative TNM must be filled
        if (string.IsNullOrEmpty(diagnose.Postop_T))
        {
            return false;
        }

        if (string.IsNullOrEmpty(diagnose.Postop_N))
        {
            return false;
        }

        if (string.IsNullOrEmpty(diagnose.Postop_M))
        {
            return false;
        }

        // Version is compared as an exact string, so only "10" and "11" go on. The code field of
        // the other version is never looked at; for example, a version "11" case is judged by
        // ICD_11 alone.
        if (diagnose.Version != "10" && diagnose.Version != "11")
        {
            return false;
        }

        if (diagnose.Version == "10" && !_specifiedValues[ICD_10].Contains(diagnose.ICD_10))
        {
            return false;
        }

        if (diagnose.Version == "11" && !_specifiedValues[ICD_11].Contains(diagnose.ICD_11))
        {
            return false;
        }

        if (!xmlCase.Histologie.Any(group => ValidHistologyGroup(group)))
        {
            return false;
        }

        if (!xmlCase.Operation.Any(group => ValidEndoscopicOperationGroup(group)))
        {
            return false;
        }

        // All is true for an empty list, but the previous check already demands at least one
        // operation. Here every operation group, not only the endoscopic one, must pass
        // NoOPSCodeIsValid against the TVE list.
        if (!xmlCase.Operation
                .All(group => OpsValueChecker.NoOPSCodeIsValid(group.OPS, OPSCodes.Operativ_TVEList)))
        {
            return false;
        }

        return true;
    }

    private bool ValidHistologyGroup(OncoBoxDarmPatientFallHistologie group)
    {
        // The pipe-separated morphology list is parsed anew for each histology group. Tumortyp
        // must equal one of the extracted entries exactly, so any difference in case or spacing
        // makes it fail.
        string[] validTumorEntities = OncoBox2.Features._Shared.Util.Icd03ValueParser.ExtractValues(@"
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

        //HIST: Histologie
        return !string.IsNullOrWhiteSpace(group.Tumortyp)
               && validTumorEntities.Contains(group.Tumortyp);
    }

    private bool ValidEndoscopicOperationGroup(OncoBoxDarmPatientFallOperation group)
    {
        // A missing or unparseable OP date rejects the group before its OPS codes are examined.
        if (group.OP_Datum.FromXmlDate() == null)
        {
            return false;
        }

        return OpsValueChecker.ValidOperationGroup(group, OPSCodes.EndoskopischList, x => x.OPS);
    }
}

/*
 * Decides whether a breast-cancer case belongs to category ONN (operated, without neoadjuvant
 * therapy). The constructor parses four spec-sheet text blocks into arrays of allowed values and
 * stores them in _specifiedValues under the nameof constants. CaseMatches then runs a chain of
 * checks and returns false at the first one that fails. To match, a case needs: certification
 * Nein; a tumour manifestation of Item02; non-empty post-operative T, N and M; a listed ICD code
 * for its ICD version; at least one dated operation group; and acceptable timing values in every
 * radiotherapy and systemic therapy group.
 */
using OncoBox2.Extensions;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Brust._Shared.Constants;
using OncoBox2.Xml;
using OncoBox2.Xml.Brust;
using OncoBox2.Xml.Brust.Fields.Patient.Fall.Diagnose.ICD_10;
using OncoBox2.Xml.Brust.Fields.Patient.Fall.Diagnose.ICD_11;
using OncoBox2.Xml.Brust.Fields.Patient.Fall.Strahlentherapie.Strahlentherapie_Stellung_OP;
using OncoBox2.Xml.Brust.Fields.Patient.Fall.Systemtherapie.Systemtherapie_Stellung_OP;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.CategoryEvaluators;

/// <summary>
/// Operated, without neoadjuvant therapy
/// </summary>
class CategoryONN : ICategoryEvaluator
{
    /// <summary>
    /// Built once in the constructor and only read afterwards. The keys are the nameof constants
    /// below, so the constructor and the lookups in CaseMatches share one string each; the indexer
    /// throws KeyNotFoundException for any key that was not populated.
    /// </summary>
    private readonly Dictionary<string, string[]> _specifiedValues;

    #region Constants

    /// <summary>
    /// The value is the string "ICD_10" itself and serves only as a dictionary key.
    /// </summary>
    private const string ICD_10 = nameof(ICD_10);

    /// <summary>
    /// The leading indentation and the trailing blank line belong to the verbatim string.
    /// GetValueListKeys extracts the keys from it. If a line cannot be parsed, or a key is missing
    /// from ICD_10_values.All, the constructor throws InvalidProgramException.
    /// </summary>
    private const string specSheet_ICD_10 = @"Brustwarze und Warzenhof (C50.0)
                                        Zentraler Drüsenkörper der Brustdrüse (C50.1)
                                        Oberer innerer Quadrant der Brustdrüse (C50.2)
                                        Unterer innerer Quadrant der Brustdrüse (C50.3)
                                        Oberer äußerer Quadrant der Brustdrüse (C50.4)
                                        Unterer äußerer Quadrant der Brustdrüse (C50.5)
                                        Recessus axillaris der Brustdrüse (C50.6)
                                        Brustdrüse, mehrere Teilbereiche überlappend (C50.8)
                                        Brustdrüse, nicht näher bezeichnet (C50.9)
                                        Carcinoma in situ der Milchgänge (D05.1)
                                        Sonstiges Carcinom in situ der Brustdrüse (D05.7)
                                        Carcinom in situ der Brustdrüse, nicht näher bezeichnet (D05.9)
                                        ";

    private const string ICD_11 = nameof(ICD_11);

    private const string specSheet_ICD_11 = @"Karzinom der Brustdrüse, spezialisierter Typ (2C60)
                                        Invasives Karzinom der Brustdrüse (2C61)
                                        Invasives duktales Karzinom der Brustdrüse (2C61.0)
                                        Invasives lobuläres Karzinom der Brustdrüse (2C61.1)
                                        Invasives pleomorphes lobuläres Karzinom der Brustdrüse (2C61.2)
                                        Invasives Karzinom der Brustdrüse mit gemischten duktalen und lobulären Eigenschaften (2C61.3)
                                        Invasives Karzinom der Brustdrüse, nicht identifizierbarer Typ (2C61.4)
                                        Inflammatorisches Karzinom der Brustdrüse (2C62)
                                        Bösartiger Phylloidestumor der Brustdrüse (2C63)
                                        Solides papilläres Karzinom der Brustdrüse mit Nachweis einer Invasion (2C64)
                                        Hereditäres Brust- und Ovarialkrebssyndrom (2C65)
                                        Sonstige näher bezeichnete bösartige Neubildungen der Mamma (2C6Y)
                                        Bösartige Neubildungen der Mamma, nicht näher bezeichnet (2C6Z)";

    private const string Zeitpunkt_Strahlentherapie = nameof(Zeitpunkt_Strahlentherapie);

    /// <summary>
    /// The radiotherapy list contains an Additiv (Z) line that the systemic therapy list below
    /// lacks, so the two fields accept different sets.
    /// </summary>
    private const string specSheet_Zeitpunkt_Strahlentherapie = @"Ohne Bezug zu einer operativen Therapie (O)
                                                                Adjuvant (A)
                                                                Intraoperativ (I)
                                                                Additiv (Z)
                                                                Sonstiges (S)
                                                                ";

    private const string Zeitpunkt_Systemtherapie = nameof(Zeitpunkt_Systemtherapie);

    private const string specSheet_Zeitpunkt_Systemtherapie = @"Ohne Bezug zu einer operativen Therapie (O)
                                                            Adjuvant (A)
                                                            Intraoperativ (I)
                                                            Sonstiges (S)
                                                            ";


    #endregion


    /// <summary>
    /// All spec-sheet parsing and validation happens here, once per instance, so a bad spec sheet
    /// fails when the evaluator is created rather than while a case is being evaluated.
    /// </summary>
    public CategoryONN()
    {
        _specifiedValues = new()
        {
            [ICD_10] =
                this.GetFieldValues(specSheet_ICD_10, ICD_10_values.All, nameof(specSheet_ICD_10)),
            [ICD_11] =
                this.GetFieldValues(specSheet_ICD_11, ICD_11_values.All, nameof(specSheet_ICD_11)),
            [Zeitpunkt_Strahlentherapie] =
                this.GetFieldValues(specSheet_Zeitpunkt_Strahlentherapie, Strahlentherapie_Stellung_OP_values.All, nameof(specSheet_Zeitpunkt_Strahlentherapie)),
            [Zeitpunkt_Systemtherapie] =
                this.GetFieldValues(specSheet_Zeitpunkt_Systemtherapie, Systemtherapie_Stellung_OP_values.All, nameof(specSheet_Zeitpunkt_Systemtherapie))
        };
    }


    public BrustCaseCategory Category => BrustCaseCategory.ONN;

    public bool CaseMatches(OncoBoxBrustPatientFall xmlCase)
    {
        var diagnose = xmlCase.Diagnose;

        // Only Nein passes, which is the opposite of CategoryR, where only Ja passes.
        if (diagnose.Zertifizierung != OncoBoxBrustPatientFallDiagnoseZertifizierung.Nein)
        {
            return false;
        }

        // Tumormanifestation is a collection, and Any is false when it is empty, so a case with no
        // manifestation entries is rejected.
        if (!diagnose.Tumormanifestation.Any(v => v == tumormanifestation_mehrfachtypWert.Item02))
        {
            return false;
        }


        // IsNullOrEmpty lets a whitespace-only value such as " " through; only null and "" fail.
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

        // diagnose has an icd-version field which specifies what the value of icd should be
        if (diagnose.Version != "10" && diagnose.Version != "11")
        {
            return false;
        }

        // The version decides which ICD field is checked, and the other field is ignored. Contains
        // on the array uses exact, case-sensitive string equality with no trimming.
        if (diagnose.Version == "10" && !_specifiedValues[ICD_10].Contains(diagnose.ICD_10))
        {
            return false;
        }

        if (diagnose.Version == "11" && !_specifiedValues[ICD_11].Contains(diagnose.ICD_11))
        {
            return false;
        }

        // Any is false on an empty Operation list, so a case without operation groups is rejected.
        if (!xmlCase.Operation.Any(group => ValidOperationGroup(group)))
        {
            return false;
        }

        // All is true on an empty list, so a case with no radiotherapy groups passes, while a
        // single invalid group fails the whole case.
        if (!xmlCase.Strahlentherapie.All(
                group => ValidStrahlentherapieGroup(group)))
        {
            return false;
        }

        if (!xmlCase.Systemtherapie.All(group => ValidSystemtherapieGroup(group)))
        {
            return false;
        }

        // if none of the criteria failed, return true
        return true;
    }

    /// <summary>
    /// The date is checked first, so the OPS check runs only for groups whose OP_Datum FromXmlDate
    /// can turn into a value. The OPS test is left to OpsValueChecker, which is given the full
    /// OPSCodes.XListAll list and the group's OPS selector.
    /// </summary>
    private bool ValidOperationGroup(OncoBoxBrustPatientFallOperation group)
    {
        if (!group.OP_Datum.FromXmlDate().HasValue)
        {
            return false;
        }

        // filter by OPS codes
        return OpsValueChecker.ValidOperationGroup<OncoBoxBrustPatientFallOperation>(group,
            OPSCodes.XListAll, x => x.OPS);
    }

    /// <summary>
    /// Unlike CategoryONV, no start date is required here, and the value is not trimmed before the
    /// lookup.
    /// </summary>
    private bool ValidStrahlentherapieGroup(OncoBoxBrustPatientFallStrahlentherapie group)
    {
        // an empty value is acceptable

        if (string.IsNullOrEmpty(group.Strahlentherapie_Stellung_OP))
        {
            return true;
        }


        // A non-empty value must be one of the keys parsed from the radiotherapy spec sheet. For
        // example, a group marked "N", which CategoryONV requires, passes only if that sheet
        // yields "N".
        if (!_specifiedValues[Zeitpunkt_Strahlentherapie].Contains(group.Strahlentherapie_Stellung_OP))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Mirrors ValidStrahlentherapieGroup, but checks against the systemic therapy list, which has
    /// no Z entry.
    /// </summary>
    private bool ValidSystemtherapieGroup(OncoBoxBrustPatientFallSystemtherapie group)
    {
        // an empty value is acceptable

        if (string.IsNullOrEmpty(group.Systemtherapie_Stellung_OP))
        {
            return true;
        }

        if (!_specifiedValues[Zeitpunkt_Systemtherapie].Contains(group.Systemtherapie_Stellung_OP))
        {
            return false;
        }

        return true;
    }
}

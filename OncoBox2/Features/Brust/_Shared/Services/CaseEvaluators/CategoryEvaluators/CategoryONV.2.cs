/*
 * Decides whether a case belongs to category ONV (operated, with neoadjuvant therapy). The
 * diagnosis checks repeat those of CategoryONN, except that the pretherapeutic T, N and M must be
 * filled instead of the post-operative ones. A case must also have at least one dated operation
 * group and at least one radiotherapy or systemic therapy group that has a start date and a
 * Stellung_OP of "N". The ICD lists are stored under literal keys, so the lookups must spell them
 * the same way.
 */
using OncoBox2.Extensions;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Brust._Shared.Constants;
using OncoBox2.Xml;
using OncoBox2.Xml.Brust;
using OncoBox2.Xml.Brust.Fields.Patient.Fall.Diagnose.ICD_10;
using OncoBox2.Xml.Brust.Fields.Patient.Fall.Diagnose.ICD_11;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.CategoryEvaluators;

/// <summary>
/// Operated, with neoadjuvant therapy
/// </summary>
class CategoryONV : ICategoryEvaluator
{
    /// <summary>
    /// Holds only the two ICD arrays; the therapy checks compare against the literal "N" instead.
    /// </summary>
    private readonly Dictionary<string, string[]> _specifiedValues;

    #region Constants

    /// <summary>
    /// The constant holds the spec text itself. nameof(icd10) is passed only so that error messages
    /// can name it.
    /// </summary>
    private const string icd10 = @"Brustwarze und Warzenhof (C50.0)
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
    
    private const string icd11 = @"Karzinom der Brustdrüse, spezialisierter Typ (2C60)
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

    #endregion

    public CategoryONV()
    {
        // The literal keys "icd10" and "icd11" must match the lookups in CaseMatches character for
        // character, or those lookups throw KeyNotFoundException.
        _specifiedValues = new Dictionary<string, string[]>()
        {
            ["icd10"] =
                this.GetFieldValues(icd10, ICD_10_values.All, nameof(icd10)),
            ["icd11"] =
                this.GetFieldValues(icd11, ICD_11_values.All, nameof(icd11))
        };
    }

    public BrustCaseCategory Category => BrustCaseCategory.ONV;

    public bool CaseMatches(OncoBoxBrustPatientFall xmlCase)
    {
        var diagnose = xmlCase.Diagnose;

        if (diagnose.Zertifizierung != OncoBoxBrustPatientFallDiagnoseZertifizierung.Nein)
        {
            return false;
        }

        if (!diagnose.Tumormanifestation.Any(v => v == tumormanifestation_mehrfachtypWert.Item02))
        {
            return false;
        }

        // Unlike CategoryONN, the pretherapeutic Praeth_* values are required here, and the
        // Postop_* values are not checked.
        if (string.IsNullOrEmpty(diagnose.Praeth_T))
        {
            return false;
        }
      
        if (string.IsNullOrEmpty(diagnose.Praeth_N))
        {
            return false;
        }
      
        if (string.IsNullOrEmpty(diagnose.Praeth_M))
        {
            return false;
        }
      


        // diagnose has an icd-version field which specifies what the value of icd should be
        if (diagnose.Version != "10" && diagnose.Version != "11")
        {
            return false;
        }

        if (diagnose.Version == "10" && !_specifiedValues["icd10"].Contains(diagnose.ICD_10))
        {
            return false;
        }

        if (diagnose.Version == "11" && !_specifiedValues["icd11"].Contains(diagnose.ICD_11))
        {
            return false;
        }


        // As in CategoryONN, at least one operation group must have a date and pass the OPS check.
        if (!xmlCase.Operation.Any(group => ValidOperationGroup(group)))
        {
            return false;
        }

        // a radiotherapy and/or systemic therapy with a start date given before the operation ('N')
        bool strahlentherapieResult = xmlCase.Strahlentherapie.Any(group => ValidStrahlentherapieGroup(group));
        // Both Any calls are evaluated before they are combined, and each is false on an empty
        // list. A case with no radiotherapy and no systemic therapy groups therefore fails.
        bool systemtherapieResult = xmlCase.Systemtherapie.Any(group => ValidSystemtherapieGroup(group));

        // For example, a single radiotherapy group with a start date and Stellung_OP " N " trims
        // to "N" and makes the case match, even with no systemic groups.
        return strahlentherapieResult || systemtherapieResult;
    }

    /// <summary>
    /// A null Stellung_OP becomes null through ?. and never equals "N". Trim removes surrounding
    /// whitespace, but the comparison stays case-sensitive, so "n" fails.
    /// </summary>
    private bool ValidSystemtherapieGroup(OncoBoxBrustPatientFallSystemtherapie group)
    {
        // has to have a date as a start of the treatment
        if (!group.Systemtherapie_Beginn.FromXmlDate().HasValue)
        {
            return false;
        }

        return group.Systemtherapie_Stellung_OP?.Trim() == "N";
    }

    /// <summary>
    /// The same rule as ValidSystemtherapieGroup, applied to Strahlentherapie_Beginn and
    /// Strahlentherapie_Stellung_OP.
    /// </summary>
    private bool ValidStrahlentherapieGroup(OncoBoxBrustPatientFallStrahlentherapie group)
    {
        // has to have a date as a start of the treatment
        if (!group.Strahlentherapie_Beginn.FromXmlDate().HasValue)
        {
            return false;
        }

        return group.Strahlentherapie_Stellung_OP?.Trim() == "N";
    }

    /// <summary>
    /// Identical to CategoryONN.ValidOperationGroup: a parseable OP_Datum first, then the OPS check
    /// against OPSCodes.XListAll.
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
}

/*
 * Decides whether a case belongs to category R by checking only the diagnosis. Certification must
 * be Ja, unlike the Nein required by CategoryONN and CategoryONV. The tumour manifestations must
 * include Item02 or Item03, and the ICD code for the given version must be on the list parsed in
 * the constructor. TNM values, operations and therapies are not examined.
 */
using OncoBox2.Extensions;
using OncoBox2.Xml;
using OncoBox2.Xml.Brust;
using OncoBox2.Xml.Brust.Fields.Patient.Fall.Diagnose.ICD_10;
using OncoBox2.Xml.Brust.Fields.Patient.Fall.Diagnose.ICD_11;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.CategoryEvaluators;

/// <summary>
/// Rezidiv
/// </summary>
class CategoryR : ICategoryEvaluator
{
    /// <summary>
    /// Holds only the ICD_10 and ICD_11 arrays, keyed by the nameof constants.
    /// </summary>
    private readonly Dictionary<string, string[]> _specifiedValues;

    #region Constants

    private const string ICD_10 = nameof(ICD_10);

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

    #endregion


    /// <summary>
    /// Uses the same parsing helper as the other evaluators, so an unparsable spec line or an
    /// unknown code throws InvalidProgramException here.
    /// </summary>
    public CategoryR()
    {
        _specifiedValues = new()
        {
            [ICD_10] =
                this.GetFieldValues(specSheet_ICD_10, ICD_10_values.All, nameof(specSheet_ICD_10)),
            [ICD_11] =
                this.GetFieldValues(specSheet_ICD_11, ICD_11_values.All, nameof(specSheet_ICD_11))
        };
    }

    public BrustCaseCategory Category => BrustCaseCategory.R;

    public bool CaseMatches(OncoBoxBrustPatientFall xmlCase)
    {
        var diagnose = xmlCase.Diagnose;

        // Only Ja passes.
        if (diagnose.Zertifizierung != OncoBoxBrustPatientFallDiagnoseZertifizierung.Ja)
        {
            return false;
        }

        // Either value is enough, and an empty Tumormanifestation collection fails.
        if (!diagnose.Tumormanifestation.Any(v =>
                v == tumormanifestation_mehrfachtypWert.Item02 ||
                v == tumormanifestation_mehrfachtypWert.Item03))
        {
            return false;
        }

        // diagnose has an icd-version field which specifies what the value of icd should be
        if (diagnose.Version != "10" && diagnose.Version != "11")
        {
            return false;
        }
        if (diagnose.Version != "10" && diagnose.Version != "11")
        {
            return false;
        }

        // The same exact, case-sensitive lookup as in CategoryONN; the field that does not belong
        // to the version is ignored.
        if (diagnose.Version == "10" && !_specifiedValues[ICD_10].Contains(diagnose.ICD_10))
        {
            return false;
        }

        if (diagnose.Version == "11" && !_specifiedValues[ICD_11].Contains(diagnose.ICD_11))
        {
            return false;
        }

        // Reached only when certification, manifestation and ICD all pass; nothing else in the
        // case is consulted.
        return true;
    }
}

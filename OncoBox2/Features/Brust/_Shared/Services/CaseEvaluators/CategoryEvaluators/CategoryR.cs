using OncoBox2.Xml;
using OncoBox2.Xml.Brust.Fields.Patient.Fall.Diagnose.ICD_10;
using OncoBox2.Xml.Brust.Fields.Patient.Fall.Diagnose.ICD_11;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.CategoryEvaluators;

/// <summary>
/// Implementation of category evaluator for Category.R
/// </summary>
internal class CategoryR: ICategoryEvaluator
{
    /// <summary>
    /// Set of spec sheet values for each controlled field in the procedure
    /// </summary>
    private readonly Dictionary<string, string[]> _specifiedValues;

    /// <summary>
    /// Keys for _specifiedValues dictionary
    /// </summary>
    private const string ICD_10 = "ICD_10";
    /// <summary>
    /// This sheet is validated against ICD_10_values.All when the evaluator is constructed. An
    /// unknown key throws.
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

    /// <summary>
    /// Version "11" cases are checked only against this list, never against the ICD_10 one.
    /// </summary>
    private const string ICD_11 = "ICD_11";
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
    /// <summary>
    /// Constructor - initializes values of _specifiedValues for all condition groups
    /// </summary>
    public CategoryR()
    {
        // Only the diagnosis code lists are needed here, because this category has no histology,
        // operation or therapy checks.
        _specifiedValues = new()
        {
            [ICD_10]     = this.GetFieldValues(specSheet_ICD_10, ICD_10_values.All, nameof(specSheet_ICD_10)) ,
            [ICD_11]     = this.GetFieldValues(specSheet_ICD_11, ICD_11_values.All, nameof(specSheet_ICD_11)) ,
        };
    }

    /// <summary>
    /// Gets the category of cases this evaluator governs
    /// </summary>
    public Xml.Brust.BrustCaseCategory Category => Xml.Brust.BrustCaseCategory.R;

    /// <summary>
    /// Evaluates given case according to the spec sheet groups
    /// </summary>
    /// <param name="xmlCase">The case to evaluate</param>
    /// <returns>true if the case belongs to this category, false otherwise</returns>
    public bool CaseMatches(Xml.Brust.OncoBoxBrustPatientFall xmlCase)
    {
        // Unlike the ON categories, this requires a certified case. An undocumented metastasis
        // status is also accepted.
        var diagnose = xmlCase.Diagnose;

        // The whole case is disqualified if zertifizierung is not positive
        if (diagnose.Zertifizierung != Xml.Brust.OncoBoxBrustPatientFallDiagnoseZertifizierung.Item1) return false;

        // The whole case is disqualified if no tumor manifestation states no evidence of metastases or is undocumented
        if (!diagnose.Tumormanifestation.Any(v => v is Xml.Brust.tumormanifestation_mehrfachtypWert.PL or
                                              Xml.Brust.tumormanifestation_mehrfachtypWert.LK)) return false;
        
        // The whole case is disqualified if it has a blank or wrong version field
        if (diagnose.Version != "10" && diagnose.Version != "11") return false;
        
        // The whole case is disqualified if it version is 10 and the icd_10 value is missing
        if (diagnose.Version == "10" && !_specifiedValues[ICD_10].Contains(diagnose.ICD_10))
            return false;
        
        // The whole case is disqualified if it version is 11 and the icd_11 value is missing
        if (diagnose.Version == "11" && !_specifiedValues[ICD_11].Contains(diagnose.ICD_11))
            return false;
        
        // No TNM, histology, operation or therapy data is examined. Certification, metastasis
        // status and diagnosis code alone decide the result.
        return true;
    }
}

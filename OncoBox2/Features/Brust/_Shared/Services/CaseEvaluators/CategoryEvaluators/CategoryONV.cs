using OncoBox2.Extensions;
using OncoBox2.Features.Brust._Shared.Constants;
using OncoBox2.Xml.Brust.Fields.Patient.Fall.Diagnose.ICD_10;
using OncoBox2.Xml.Brust.Fields.Patient.Fall.Diagnose.ICD_11;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.CategoryEvaluators;

/// <summary>
/// Implementation of category evaluator for Category.ONV
/// </summary>
internal class CategoryONV: ICategoryEvaluator
{
    /// <summary>
    /// Set of spec sheet values for each controlled field in the procedure
    /// </summary>
    private readonly Dictionary<string, string[]> _specifiedValues;

    /// <summary>
    /// Keys for _specifiedValues dictionary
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
    
    /// <summary>
    /// Only version "11" cases are looked up in this list. The dictionary key for it is
    /// nameof(icd11).
    /// </summary>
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
    
    /// <summary>
    /// This list is the same as the one in CategoryONN, including the duplicate codes. It is only
    /// used through Contains, so repeats have no effect.
    /// </summary>
    private const string tumorTypes = @"
        8500/2 |
        8500/3 |
        8500/6 |
        8290/2 |
        8290/3 |
        8290/6 |
        8314/2 |
        8314/3 |
        8314/6 |
        8315/2 |
        8315/3 |
        8315/6 |
        8401/2 |
        8401/3 |
        8401/6 |
        8410/2 |
        8410/3 |
        8410/6 |
        8520/2 |
        8520/3 |
        8520/6 |
        8211/2 |
        8211/3 |
        8211/6 |
        8201/2 |
        8201/3 |
        8201/6 |
        8480/2 |
        8480/3 |
        8480/6 |
        8470/2 |
        8470/3 |
        8470/6 |
        8507/2 |
        8507/3 |
        8507/6 |
        8401/2 |
        8401/3 |
        8401/6 |
        8575/2 |
        8575/3 |
        8575/6 |
        8550/2 |
        8550/3 |
        8550/6 |
        8200/2 |
        8200/3 |
        8200/6 |
        8502/2 |
        8502/3 |
        8502/6 |
        8430/2 |
        8430/3 |
        8430/6 |
        8525/2 |
        8525/3 |
        8525/6 |
        8509/2 |
        8509/3 |
        8509/6 |
        8240/2 |
        8240/3 |
        8240/6 |
        8041/2 |
        8041/3 |
        8041/6 |
        8013/2 |
        8013/3 |
        8013/6 |
        8503/2 |
        8503/3 |
        8503/6 |
        8504/2 |
        8504/3 |
        8504/6 |
        8509/2 |
        8509/3 |
        8509/6 |
        8983/2 |
        8983/3 |
        8983/6 |
        8562/2 |
        8562/3 |
        8562/6 
";

    /// <summary>
    /// Constructor - initializes values of _specifiedValues for all condition groups
    /// </summary>
    public CategoryONV()
    {
        // The keys are the nameof the constants. This keeps the key and the lookup in the checks
        // below from drifting apart when a constant is renamed.
        _specifiedValues = new()
        {
            [nameof(icd10)]     = this.GetFieldValues(icd10, ICD_10_values.All, nameof(icd10)) ,
            [nameof(icd11)]     = this.GetFieldValues(icd11, ICD_11_values.All, nameof(icd11)) ,
            [nameof(tumorTypes)] = this.GetIcdValues(tumorTypes, nameof(tumorTypes)),
        };
    }

    /// <summary>
    /// Gets the category of cases this evaluator governs
    /// </summary>
    public Xml.Brust.BrustCaseCategory Category => Xml.Brust.BrustCaseCategory.ONV;

    /// <summary>
    /// Evaluates given case according to the spec sheet groups
    /// </summary>
    /// <param name="xmlCase">The case to evaluate</param>
    /// <returns>true if the case belongs to this category, false otherwise</returns>
    public bool CaseMatches(Xml.Brust.OncoBoxBrustPatientFall xmlCase)
    {
        // The first checks match CategoryONN, except that pre-therapeutic TNM fields are required
        // here instead of postoperative ones.
        var diagnose = xmlCase.Diagnose;

        // The whole case is disqualified if it's a certified case
        if (diagnose.Zertifizierung != Xml.Brust.OncoBoxBrustPatientFallDiagnoseZertifizierung.Item0) return false;

        // The whole case is disqualified if no tumor manifestation states that there is no evidence of metastases
        if (!diagnose.Tumormanifestation.Any(v => v == Xml.Brust.tumormanifestation_mehrfachtypWert.PL)) return false;
        
        // The whole case is disqualified if it has a blank praeth_T field
        if (string.IsNullOrEmpty(diagnose.Praeth_T)) return false;
        
        // The whole case is disqualified if it has a blank praeth_N field
        if (string.IsNullOrEmpty(diagnose.Praeth_N)) return false;

        // The whole case is disqualified if it has a blank praeth_M field
        if (string.IsNullOrEmpty(diagnose.Praeth_M)) return false;

        // The whole case is disqualified if it has a blank or wrong version field
        if (diagnose.Version != "10" && diagnose.Version != "11") return false;
        
        // The whole case is disqualified if it version is 10 and the icd_10 value is missing
        if (diagnose.Version == "10" && !_specifiedValues[nameof(icd10)].Contains(diagnose.ICD_10))
            return false;
        
        // The whole case is disqualified if it version is 11 and the icd_11 value is missing
        if (diagnose.Version == "11" && !_specifiedValues[nameof(icd11)].Contains(diagnose.ICD_11))
            return false;

        // The case is disqualified if no Histology group is valid
        if (!xmlCase.Histologie.Any(group => ValidHistologyGroup(group)))
            return false;
        
        // The case is disqualified if no Operation group is valid
        if (!xmlCase.Operation.Any(group => ValidOperationGroup(group)))
            return false;

        // If any strahlentherapie group is valid, then the group passes
        var group1 = xmlCase.Strahlentherapie.Any(group => ValidStrahlentherapieGroup(group));
        
        // At least one therapy group, of either kind, must be valid. Unlike ONN, an empty or blank
        // timing does not pass here.
        var group2 = xmlCase.Systemtherapie.Any(group => ValidSystemtherapieGroup(group));
        
        // If both therapy collections are empty, the case is rejected, even when every earlier
        // check has passed.
        return group1 || group2;
    }
    
    /// <summary>
    /// Checks if a Systemtherapie group is valid per the spec sheet
    /// </summary>
    /// <param name="group">Systemtherapie group to check</param>
    /// <returns>true if group is valid, false otherwise</returns>
    private bool ValidSystemtherapieGroup(Xml.Brust.OncoBoxBrustPatientFallSystemtherapie group)
    {
        // A therapy group only counts if it has a start date that can be parsed.
        if (!group.Systemtherapie_Beginn.FromXmlDate().HasValue)
            return false;

        // The timing must be exactly "N" after trimming. A null value fails, because null?.Trim()
        // compares as null.
        return group.Systemtherapie_Stellung_OP?.Trim() == "N";
    }

    /// <summary>
    /// Checks if a Strahlentherapie group is valid per the spec sheet
    /// </summary>
    /// <param name="group">Strahlentherapie group to check</param>
    /// <returns>true if group is valid, false otherwise</returns>
    private bool ValidStrahlentherapieGroup(Xml.Brust.OncoBoxBrustPatientFallStrahlentherapie group)
    {
        // A group without a parseable start date never counts, whatever its timing value is.
        if (!group.Strahlentherapie_Beginn.FromXmlDate().HasValue)
            return false;
        
        // This matches the Systemtherapie check: only a trimmed "N" qualifies, and null or any
        // other code fails.
        return group.Strahlentherapie_Stellung_OP?.Trim() == "N";
    }

    /// <summary>
    /// Checks if an operation group is valid per the spec sheet
    /// </summary>
    /// <param name="group">Operation group to check</param>
    /// <returns>true if group is valid, false otherwise</returns>
    private bool ValidOperationGroup(Xml.Brust.OncoBoxBrustPatientFallOperation group)
    {
        // If there is no valid date for this operation then this operation does not qualify
        // this group
        if (!group.OP_Datum.FromXmlDate().HasValue)
            return false;
        
        // If any OPS code for this operation is valid then this group qualifies
        foreach (var code in group.OPS)
        {
            // This uses the same prefix rule against XListAll as CategoryONN, so one matching code
            // on a dated operation is enough.
            foreach (var xOpsCode in OPSCodes.XListAll)
            {
                if (code.StartsWith(xOpsCode)) return true;
            }    
        } 
            
        // group is not valid
        return false;
    }

    /// <summary>
    /// Checks if a histology group is valid per the spec sheet
    /// </summary>
    /// <param name="group">Histology group to check</param>
    /// <returns>true if group is valid, false otherwise</returns>
    private bool ValidHistologyGroup(Xml.Brust.OncoBoxBrustPatientFallHistologie group) =>
        _specifiedValues[nameof(tumorTypes)].Contains(group.Tumortyp);
}

using OncoBox2.Extensions;
using OncoBox2.Features.Brust._Shared.Constants;
using OncoBox2.Xml.Brust.Fields.Patient.Fall.Diagnose.ICD_10;
using OncoBox2.Xml.Brust.Fields.Patient.Fall.Diagnose.ICD_11;
using OncoBox2.Xml.Brust.Fields.Patient.Fall.Strahlentherapie.Strahlentherapie_Stellung_OP;
using OncoBox2.Xml.Brust.Fields.Patient.Fall.Systemtherapie.Systemtherapie_Stellung_OP;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.CategoryEvaluators;

/// <summary>
/// Implementation of category evaluator for Category.ONN
/// </summary>
internal class CategoryONN: ICategoryEvaluator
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
    /// Each line of this sheet is parsed by GetFieldValues, and every key it yields must appear in
    /// ICD_10_values.All, or constructing the evaluator throws InvalidProgramException.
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
    /// Version "11" cases are checked against this list instead of the ICD_10 one. A case is only
    /// ever checked against the list for its own version.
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
    /// Histology codes are parsed by GetIcdValues, not GetFieldValues, so they are not checked
    /// against an allowed-values list. An empty parse result throws instead.
    /// </summary>
    private const string Tumortyp_ICD_0_3 = "Tumortyp_ICD_0_3";
    /// <summary>
    /// Several codes appear more than once, for example 8401 and 8509. Duplicates are harmless
    /// because the list is only used through Contains.
    /// </summary>
    private const string specSheet_Tumortyp_ICD_0_3 = @"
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
    /// Values that pass here are allowed timings. A Strahlentherapie group whose timing is not in
    /// this list disqualifies the whole case.
    /// </summary>
    private const string Zeitpunkt_Strahlentherapie = "Zeitpunkt_Strahlentherapie";
    private const string specSheet_Zeitpunkt_Strahlentherapie = @"Ohne Bezug zu einer operativen Therapie (O)
                                                                Adjuvant (A)
                                                                Intraoperativ (I)
                                                                Additiv (Z)
                                                                Sonstiges (S)
                                                                ";

    /// <summary>
    /// This list has no additive entry (Z), unlike the Strahlentherapie list. A Systemtherapie
    /// group with that timing disqualifies the case.
    /// </summary>
    private const string Zeitpunkt_Systemtherapie = "Zeitpunkt_Systemtherapie";
    private const string specSheet_Zeitpunkt_Systemtherapie = @"Ohne Bezug zu einer operativen Therapie (O)
                                                            Adjuvant (A)
                                                            Intraoperativ (I)
                                                            Sonstiges (S)
                                                            ";

    /// <summary>
    /// Constructor - initializes values of _specifiedValues for all condition groups
    /// </summary>
    public CategoryONN()
    {
        // All sheets are parsed once, when the evaluator is constructed, so a bad sheet fails at
        // construction rather than while cases are being sorted.
        _specifiedValues = new()
        {
            [ICD_10]                  = this.GetFieldValues(specSheet_ICD_10, ICD_10_values.All, nameof(specSheet_ICD_10)),
            [ICD_11]                  = this.GetFieldValues(specSheet_ICD_11, ICD_11_values.All, nameof(specSheet_ICD_11)),
            [Tumortyp_ICD_0_3]        = this.GetIcdValues(specSheet_Tumortyp_ICD_0_3, nameof(specSheet_Tumortyp_ICD_0_3)),
            [Zeitpunkt_Strahlentherapie] = this.GetFieldValues(specSheet_Zeitpunkt_Strahlentherapie, Strahlentherapie_Stellung_OP_values.All,
                nameof(specSheet_Zeitpunkt_Strahlentherapie)),
            [Zeitpunkt_Systemtherapie] = this.GetFieldValues(specSheet_Zeitpunkt_Systemtherapie, Systemtherapie_Stellung_OP_values.All, 
                nameof(specSheet_Zeitpunkt_Systemtherapie)),
        };
    }
    
    /// <summary>
    /// Gets the category of cases this evaluator governs
    /// </summary>
    public Xml.Brust.BrustCaseCategory Category => Xml.Brust.BrustCaseCategory.ONN;

    /// <summary>
    /// Evaluates given case according to the spec sheet groups
    /// </summary>
    /// <param name="xmlCase">The case to evaluate</param>
    /// <returns>true if the case belongs to this category, false otherwise</returns>
    public bool CaseMatches(Xml.Brust.OncoBoxBrustPatientFall xmlCase)
    {
        // The checks below are ordered from cheapest to most expensive. Each one returns false as
        // soon as it fails, so the first failing rule decides the result.
        var diagnose = xmlCase.Diagnose;

        // The whole case is disqualified if it's a certified case
        if (diagnose.Zertifizierung != Xml.Brust.OncoBoxBrustPatientFallDiagnoseZertifizierung.Item0) return false;

        // The whole case is disqualified if no tumor manifestation states that there is no evidence of metastases
        if (!diagnose.Tumormanifestation.Any(v => v == Xml.Brust.tumormanifestation_mehrfachtypWert.PL)) return false;
        
        // The whole case is disqualified if it has a blank postop_T field
        if (string.IsNullOrEmpty(diagnose.Postop_T)) return false;
        
        // The whole case is disqualified if it has a blank postop_N field
        if (string.IsNullOrEmpty(diagnose.Postop_N)) return false;
        
        // The whole case is disqualified if it has a blank postop_M field
        if (string.IsNullOrEmpty(diagnose.Postop_M)) return false;
        
        // The whole case is disqualified if it has a blank or wrong version field
        if (diagnose.Version != "10" && diagnose.Version != "11") return false;
        
        // The whole case is disqualified if it version is 10 and the icd_10 value is missing
        if (diagnose.Version == "10" && !_specifiedValues[ICD_10].Contains(diagnose.ICD_10))
            return false;
        
        // The whole case is disqualified if it version is 11 and the icd_11 value is missing
        if (diagnose.Version == "11" && !_specifiedValues[ICD_11].Contains(diagnose.ICD_11))
            return false;
        
        // The case is disqualified if no Histology group is valid
        if (!xmlCase.Histologie.Any(group => ValidHistologyGroup(group)))
            return false;
        
        // The case is disqualified if no Operation group is valid
        if (!xmlCase.Operation.Any(group => ValidOperationGroup(group)))
            return false;
        
        // The case is disqualified if any Strahlentherapie group is invalid
        if (!xmlCase.Strahlentherapie.All(group => ValidStrahlentherapieGroup(group)))
            return false;
        
        // The case is disqualified if any Systemtherapie group is invalid
        if (!xmlCase.Systemtherapie.All(group => ValidSystemtherapieGroup(group)))
            return false;
        
        // All conditions are valid, the case can be accepted
        return true;
    }
    
    /// <summary>
    /// Checks if a histology group is valid per the spec sheet
    /// </summary>
    /// <param name="group">Histology group to check</param>
    /// <returns>true if group is valid, false otherwise</returns>
    private bool ValidHistologyGroup(Xml.Brust.OncoBoxBrustPatientFallHistologie group) =>
        _specifiedValues[Tumortyp_ICD_0_3].Contains(group.Tumortyp);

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
            // Matching is by prefix, so a stored code counts when it begins with any entry in
            // XListAll. For example, an entry "5-870" would match "5-870.a2".
            foreach (var xOpsCode in OPSCodes.XListAll)
            {
                // Only one matching code is needed, and only on an operation that has a parseable
                // date. One qualifying operation is enough for the whole case.
                if (code.StartsWith(xOpsCode)) return true;
            }    
        } 
            
        // group is not valid
        return false;
    }
    
    /// <summary>
    /// Checks if a Strahlentherapie group is valid per the spec sheet
    /// </summary>
    /// <param name="group">Strahlentherapie group to check</param>
    /// <returns>true if group is valid, false otherwise</returns>
    private bool ValidStrahlentherapieGroup(Xml.Brust.OncoBoxBrustPatientFallStrahlentherapie group)
    {
        // empty strings are automatically valid
        if (string.IsNullOrEmpty(group.Strahlentherapie_Stellung_OP))
            return true;
        
        // use spec sheet
        return _specifiedValues[Zeitpunkt_Strahlentherapie].Contains(group.Strahlentherapie_Stellung_OP);
    }
    
    /// <summary>
    /// Checks if a Systemtherapie group is valid per the spec sheet
    /// </summary>
    /// <param name="group">Systemtherapie group to check</param>
    /// <returns>true if group is valid, false otherwise</returns>
    private bool ValidSystemtherapieGroup(Xml.Brust.OncoBoxBrustPatientFallSystemtherapie group)
    {
        // empty strings are automatically valid
        if (string.IsNullOrEmpty(group.Systemtherapie_Stellung_OP))
            return true;
        
        // use spec sheet
        return _specifiedValues[Zeitpunkt_Systemtherapie].Contains(group.Systemtherapie_Stellung_OP);
    }
}

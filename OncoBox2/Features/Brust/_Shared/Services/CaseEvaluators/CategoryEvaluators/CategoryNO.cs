/*
 * Decides whether a breast case belongs to category NO. The constructor turns three text constants
 * into value lists stored under fixed string keys. CaseMatches then runs its checks in order and
 * returns false at the first failure. Certification must be the "0" item and the pre-therapeutic
 * T, N and M fields must be filled. The ICD version must be "10" or "11", with the code found in
 * that version's list. At least one histology group must carry a listed tumour type, and no
 * operation may carry an OPS code that starts with an excluded prefix.
 */
using OncoBox2.Xml.Brust;
using OncoBox2.Extensions;
using OncoBox2.Features.Brust._Shared.Constants;
using Q = OncoBox2.Xml.Brust.Fields.Patient.Fall;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.CategoryEvaluators;

internal class CategoryNO : ICategoryEvaluator
{
    /// <summary>
    /// Holds the parsed lists under the keys "ICD10Values", "ICD11Values" and "TumorTypes".
    /// CaseMatches and ValidHistologyGroup read them by these exact strings, so renaming a key in
    /// only one place makes the lookup throw KeyNotFoundException.
    /// </summary>
    private readonly Dictionary<string, string[]> _specifiedValues;

    /// <summary>
    /// Raw text of allowed ICD-10 entries, one per line with the code in brackets. It is never
    /// compared directly; the constructor passes it to GetFieldValues together with the field's
    /// full value set.
    /// </summary>
    private const string ICD10ValuesFromExcel = @"Brustwarze und Warzenhof (C50.0)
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
    /// Same one-entry-per-line layout as the ICD-10 text; edits here take effect only through the
    /// constructor's GetFieldValues call.
    /// </summary>
    private const string ICD11ValuesFromExcel = @"Karzinom der Brustdrüse, spezialisierter Typ (2C60)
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
    /// Tumour-type codes separated by "|" and line breaks. Unlike the ICD texts, this one goes
    /// through GetIcdValues, and ValidHistologyGroup tests each histology group's Tumortyp against
    /// the result. Contains only tests membership, so the order of entries does not matter.
    /// </summary>
    private const string tumorTypes =
        """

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

        """;

    /// <summary>
    /// Builds all three lists once per instance, so each CaseMatches call does only lookups; each
    /// call also receives the constant's name through nameof.
    /// </summary>
    public CategoryNO()
    {
        _specifiedValues = new Dictionary<string, string[]>
        {
            ["ICD10Values"] = this.GetFieldValues(
                ICD10ValuesFromExcel, 
                Q.Diagnose.ICD_10.ICD_10_values.All, 
                nameof(ICD10ValuesFromExcel)),
            ["ICD11Values"] = this.GetFieldValues(
                ICD11ValuesFromExcel, 
                Q.Diagnose.ICD_11.ICD_11_values.All, 
                nameof(ICD11ValuesFromExcel)),
            ["TumorTypes"] = this.GetIcdValues(
                tumorTypes, 
                nameof(tumorTypes))
        };
    }

    public BrustCaseCategory Category => BrustCaseCategory.NO;

    public bool CaseMatches(OncoBoxBrustPatientFall xmlCase)
    {
        // Only the list for the stated version is consulted, so the ICD_11 field is ignored when
        // the version is "10", and ICD_10 is ignored when it is "11". The version is compared as
        // an exact string.
        var d = xmlCase.Diagnose;

        // 1) Zertifizierung == Nein (== "0")
        if (d.Zertifizierung != OncoBoxBrustPatientFallDiagnoseZertifizierung.Item0) return false;

        // 2) praeth_T, praeth_N, praeth_M müssen vorhanden sein
        if (string.IsNullOrEmpty(d.Praeth_T)) return false;
        if (string.IsNullOrEmpty(d.Praeth_N)) return false;
        if (string.IsNullOrEmpty(d.Praeth_M)) return false;

        // 3) ICD muss 10 oder 11 sein
        if (d.Version != "10" && d.Version != "11") return false;

        // 4) Wenn ICD=10, dann icd muss in der vorgegebenen Liste ICD10ValuesFromExcel sein
        if (d.Version == "10" && !_specifiedValues["ICD10Values"].Contains(d.ICD_10)) return false;

        // 5) Wenn ICD=11, dann icd muss in der vorgegebenen Liste ICD11ValuesFromExcel sein
        if (d.Version == "11" && !_specifiedValues["ICD11Values"].Contains(d.ICD_11)) return false;

        // A case with no histology groups never matches. One group with a listed Tumortyp is
        // enough, even if other groups are unlisted.
        if (!xmlCase.Histologie.Any(group => ValidHistologyGroup(group))) return false;
        // All is true on an empty collection, so a case without operation groups passes this
        // check.
        if (!xmlCase.Operation.All(group => ValidOperationGroup(group))) return false;
        return true;
    }

    private bool ValidOperationGroup(OncoBoxBrustPatientFallOperation group)
    {
        // A group whose OPS array is null or empty cannot hold an excluded code, so it counts as
        // valid.
        if (group.OPS is null || group.OPS.Length == 0) return true;

        // Every code of the group is tested against every prefix in OPSCodes.XListAll, and a
        // single hit rejects the group and with it the whole case. For example, a prefix "A1"
        // would reject the code "A12" but not "B1A".
        var invalidCodeStarts = OPSCodes.XListAll;
        foreach (var start in invalidCodeStarts)
        {
            foreach (var code in group.OPS)
            {
                if (code.StartsWith(start))
                {
                    return false;
                }
            }
        }

        return true;
    }

    private bool ValidHistologyGroup(OncoBoxBrustPatientFallHistologie group)
    {
        // Enumerable.Contains uses default string equality, so a Tumortyp that differs from a
        // parsed entry in case or spacing is not found.
        return _specifiedValues["TumorTypes"].Contains(group.Tumortyp);
    }
}

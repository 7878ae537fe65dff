/*
 * Decides whether a lung case belongs to the ONN category by running a fixed chain of checks on
 * the parsed XML case and stopping at the first one that fails. The constructor turns five
 * embedded spec sheets into arrays of allowed values, keyed by field name in _specifiedValues.
 * CaseMatches and its private group validators look those arrays up with exact Contains checks.
 * Diagnose fields are checked first: certification, PL manifestation, the confirmation flag,
 * postoperative TNM and stage, and the ICD version and code. Then at least one valid histology
 * group and one valid operation group are required, and every radiotherapy and systemic therapy
 * group must carry an allowed or empty timing value.
 */
using OncoBox2.Extensions;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Lunge._Shared.Constants;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.CategoryEvaluators;

/// <summary>
/// After construction the only state is the lookup built in the constructor, and nothing changes
/// it, so one instance can evaluate many cases in a row.
/// </summary>
internal class CategoryONN : ICategoryEvaluator
{
    // F-Fields
    private const string F64_ICD_10 = "F64_ICD_10";
    /// <summary>
    /// The ICD-10 localisation text is not read directly; it goes with the generated ICD_10 value
    /// list to GetFieldValues, and the resulting array decides which dg.ICD_10 values pass for
    /// version "10".
    /// </summary>
    private const string specSheetF64_ICD_10 =
        """
        Hauptbronchus (C34.0)
        											Lungenoberlappen (C34.1)
        											Lungenmittellappen (C34.2)
        											Lungenunterlappen (C34.3)
        											Lunge, mehrere Teilbereiche überlappend (C34.8)
        											Lunge o.n.A (C34.9)
        											Intrathorakaler Lymphknoten (C77.1)
        """;
    /// <summary>
    /// Key for the ICD-11 allowed values. The sheet below lists fewer localisations than the ICD-10
    /// one, so a version "11" case passes only with one of these five entries.
    /// </summary>
    private const string F66_ICD_11 = "F66_ICD_11";
    private const string specSheetF66_ICD_11 =
        """
        Hauptbronchus (XA9TC5)
        											Lungenoberlappen (XA9HN5)
        											Lungenmittellappen (XA1N36)
        											Lungenunterlappen (XA7L34)
        											Intrathorakaler Lymphknoten (2D60.1)
        """;
    /// <summary>
    /// Key for the histology tumour type list. This sheet holds pipe-separated codes rather than
    /// labelled options and is handed to GetIcdValues instead of GetFieldValues;
    /// ValidHistologyGroup compares each Histologie.Tumortyp against the result.
    /// </summary>
    private const string F68_Tumortyp_ICD_0_3 = "F68_Tumortyp_ICD_0_3";
    private const string specSheetF68_Tumortyp_ICD_0_3 = """
        8000/6 | 8010/6 | 8041/3 | 8041/6 | 8042/3 | 8042/6 | 8043/3 | 8043/6 | 8044/3 | 8044/6 | 8045/3 | 8045/6 | 8012/3 |
                8012/6 |
                8013/3 |
                8013/6 |
                8020/3 |
                8020/6 |
                8022/3 |
                8022/6 |
                8023/3 |
                8023/6 |
                8030/3 |
                8030/6 |
                8031/3 |
                8031/6 |
                8032/3 |
                8032/6 |
                8046/3 |
                8046/6 |
                8070/2 |
                8070/3 |
                8070/6 |
                8071/3 |
                8071/6 |
                8072/3 |
                8072/6 |
                8073/3 |
                8073/6 |
                8074/3 |
                8074/6 |
                8075/3 |
                8075/6 |
                8082/3 |
                8082/6 |
                8083/3 |
                8083/6 |
                8140/2 |
                8140/3 |
                8140/6 |
                8144/3 |
                8144/6 |
                8200/3 |
                8200/6 |
                8230/3 |
                8230/6 |        
                8250/2 |
                8250/3 |
                8250/6 |
                8253/2 |
                8253/3 |
                8253/6 |
                8254/3 |
                8254/6 |
                8256/3 |
                8256/6 |
                8257/3 |
                8257/6 |
                8260/3 |
                8260/6 |
                8265/3 |
                8265/6 |
                8310/3 |
                8310/6 |
                8333/3 |
                8333/6 |
                8430/3 |
                8430/6 |
                8480/3 |
                8480/6 |
                8550/3 |
                8550/6 |
                8551/3 |
                8551/6 |
                8560/3 |
                8560/6 |
                8562/3 |
                8562/6 |
                8972/3 |
                8972/6 |
                8980/3 |
                8980/6 | 
                8240/3 |
                8240/6 |
                8246/3 |
                8246/6 |
                8249/3 |
                8249/6 | 
        """;
    /// <summary>
    /// Unlike the systemic therapy sheet below, this radiotherapy timing sheet also includes
    /// Additiv (Z), so a Z value can pass for radiotherapy but not for systemic therapy.
    /// </summary>
    private const string F73_Zeitpunkt_Strahlentherapie = "F73_Zeitpunkt_Strahlentherapie";
    private const string specSheetF73_Zeitpunkt_Strahlentherapie =
        """
        Ohne Bezug zu einer operativen Therapie (O)
        																Adjuvant (A)
        																Intraoperativ (I)
        																Additiv (Z)
        																Sonstiges (S)
        """;
    /// <summary>
    /// Checked in ValidSystemtherapieGroup for every Systemtherapie group whose timing value is
    /// non-empty.
    /// </summary>
    private const string F75_Zeitpunkt_Systemtherapie = "F75_Zeitpunkt_Systemtherapie";
    private const string specSheetF75_Zeitpunkt_Systemtherapie =
        """
        Ohne Bezug zu einer operativen Therapie (O)
        															Adjuvant (A)
        															Intraoperativ (I)
        															Sonstiges (S)
        """;

    /// <summary>
    /// Specified values for all our usage.
    /// </summary>
    private readonly Dictionary<string, string[]> _specifiedValues;

    /// <summary>
    /// Constructor call this only once for the Categoryobject
    /// </summary>
    public CategoryONN()
    {
        // Each entry maps a field key to the array the helper returns for its sheet, and the third
        // argument passes the sheet constant's name. Every key read in CaseMatches and the
        // validators must be added here, or the dictionary lookup throws KeyNotFoundException
        // during evaluation.
        _specifiedValues = new Dictionary<string, string[]>
        {
            {
                F64_ICD_10,
                this.GetFieldValues(
                    specSheetF64_ICD_10,
                    Xml.Lunge.Fields.Patient.Fall.Diagnose.ICD_10.ICD_10_values.All,
                    nameof(specSheetF64_ICD_10)
                )
            },
            {
                F66_ICD_11,
                this.GetFieldValues(
                    specSheetF66_ICD_11,
                    Xml.Lunge.Fields.Patient.Fall.Diagnose.ICD_11.ICD_11_values.All,
                    nameof(specSheetF66_ICD_11)
                )
            },
            {
                F68_Tumortyp_ICD_0_3,
                this.GetIcdValues(specSheetF68_Tumortyp_ICD_0_3, nameof(specSheetF68_Tumortyp_ICD_0_3))
            },
            {
                F73_Zeitpunkt_Strahlentherapie,
                this.GetFieldValues(
                    specSheetF73_Zeitpunkt_Strahlentherapie,
                    Xml.Lunge.Fields.Patient.Fall.Strahlentherapie.Strahlentherapie_Stellung_OP.Strahlentherapie_Stellung_OP_values.All,
                    nameof(specSheetF73_Zeitpunkt_Strahlentherapie)
                )
            },
            {
                F75_Zeitpunkt_Systemtherapie,
                this.GetFieldValues(
                    specSheetF75_Zeitpunkt_Systemtherapie,
                    Xml.Lunge.Fields.Patient.Fall.Systemtherapie.Systemtherapie_Stellung_OP.Systemtherapie_Stellung_OP_values.All,
                    nameof(specSheetF75_Zeitpunkt_Systemtherapie)
                )
            }
        };
    }

    /// <summary>
    /// Category Number
    /// </summary>
    public LungeCaseCategory Category => LungeCaseCategory.CategoryONN;

    /// <summary>
    /// Override method to match cases.
    /// </summary>
    /// <param name="xmlCase">XML Case </param>
    /// <returns>true: if this Category validate or otherwise false</returns>
    public bool CaseMatches(OncoBoxLungePatientFall xmlCase)
    {
        // must
        var dg = xmlCase.Diagnose;
        // Only primary cases of the centre (Zertifizierung 0) are considered.
        if(dg.Zertifizierung!= OncoBoxLungePatientFallDiagnoseZertifizierung.Item0)
            return false;
        // At least one manifestation must be PL. Other manifestation values may be present
        // alongside it.
        if(!dg.Tumormanifestation.Any(v => v == tumormanifestation_mehrfachtypWert.PL))
            return false;
        // Passes when the flag is exactly "N" or is null, empty or whitespace. Any other value
        // rejects the case, including "J" and a padded " N".
        if(dg.PF_ohne_pathologische_Diagnosesicherung != "N" && !string.IsNullOrWhiteSpace(dg.PF_ohne_pathologische_Diagnosesicherung))
            return false;
        // The four postoperative TNM and stage fields must each be non-empty; IsNullOrEmpty still
        // lets a value made only of spaces through.
        if(string.IsNullOrEmpty(dg.Postop_T))
            return false;
        if (string.IsNullOrEmpty(dg.Postop_N))
            return false;
        if (string.IsNullOrEmpty(dg.Postop_M))
            return false;
        if (string.IsNullOrEmpty(dg.Postop_Stadium))
            return false;

        // Version is compared as an exact string, so "10" and "11" pass, while for example "10.0"
        // or " 11" reject the case before any code lookup.
        if (dg.Version != "10" && dg.Version != "11")
            return false;
        // For version "10" the single ICD_10 string must match an entry of the parsed ICD-10 array
        // exactly, including case.
        if(dg.Version == "10" && !_specifiedValues[F64_ICD_10].Contains(dg.ICD_10))
            return false;
        // For version "11" the case holds a collection of codes; one allowed entry among them is
        // enough, and an empty collection rejects the case.
        if (dg.Version == "11")
        {
            var allowed = _specifiedValues[F66_ICD_11];
            if (!dg.ICD_11.Any(x => allowed.Contains(x)))
                return false;
        }

        // Any Histologie Group passes the check, then OK
        if (!xmlCase.Histologie.Any(hist => ValidHistologyGroup(hist)))
            return false;
        // Any Operation Group passes the check, then OK
        if (!xmlCase.Operation.Any(group => ValidOperationGroup(group)))
            return false;
        // all need to pass
        if (!xmlCase.Strahlentherapie.All(group => ValidStrahlentherapieGroup(group)))
            return false;
        // all need to pass
        if (!xmlCase.Systemtherapie.All(group => ValidSystemtherapieGroup(group)))
            return false;
        // Reached only when every earlier check passed. Because the therapy checks use All, a case
        // with no Strahlentherapie or Systemtherapie groups still matches. Because histology and
        // operation use Any, each of those lists needs at least one element.
        return true;
    }

    /// <summary>
    /// Validates Diagnose.Histologie Groups
    /// </summary>
    /// <param name="group"></param>
    /// <returns></returns>
    private bool ValidHistologyGroup(OncoBoxLungePatientFallHistologie group)
    {
        // Tumortyp must equal one entry of the array GetIcdValues produced, compared as whole
        // strings.
        return _specifiedValues[F68_Tumortyp_ICD_0_3].Contains(group.Tumortyp);
    }

    /// <summary>
    /// Validates Operation Groups
    /// </summary>
    /// <param name="group"></param>
    /// <returns></returns>
    private bool ValidOperationGroup(OncoBoxLungePatientFallOperation group)
    {
        // An operation group counts only when FromXmlDate yields a value for OP_Datum; otherwise
        // the OPS check is never reached.
        if (!group.OP_Datum.FromXmlDate().HasValue)
            return false;
        // OPS codes are checked by the shared OpsValueChecker against OPSCodes.XList, and the
        // selector tells it to read the group's OPS field.
        return OpsValueChecker.ValidOperationGroup(group, OPSCodes.XList, x => x.OPS);
    }

    /// <summary>
    /// Validates the strahlentherapie group cases for certain xml field content.
    /// </summary>
    /// <param name="group"></param>
    /// <returns></returns>
    private bool ValidStrahlentherapieGroup(OncoBoxLungePatientFallStrahlentherapie group)
    {
        // A blank timing value counts as valid, so under the All check in CaseMatches only groups
        // with a filled-in value can reject the case.
        if (string.IsNullOrEmpty(group.Strahlentherapie_Stellung_OP))
            return true;
        // A filled-in value must equal one of the entries parsed from the F73 sheet.
        return _specifiedValues[F73_Zeitpunkt_Strahlentherapie].Contains(group.Strahlentherapie_Stellung_OP);
    }

    /// <summary>
    /// Validates the systemtherpie group cases for certain xml field content.
    /// </summary>
    /// <param name="group"></param>
    /// <returns></returns>
    private bool ValidSystemtherapieGroup(OncoBoxLungePatientFallSystemtherapie group)
    {
        if (string.IsNullOrEmpty(group.Systemtherapie_Stellung_OP))
            return true;
        // Same rule as for radiotherapy, but checked against the F75 list, which has no Additiv
        // option.
        return _specifiedValues[F75_Zeitpunkt_Systemtherapie].Contains(group.Systemtherapie_Stellung_OP);
    }

}

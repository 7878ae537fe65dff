/*
 * Decides whether a case belongs to category WW by checking, in order, the Diagnose section, the
 * histology groups, the operation groups and the systemic therapy groups, returning false at the
 * first failed check. Unlike R and RWW, it requires Zertifizierung Item0 and filled pretherapeutic
 * T, N and M values. The diagnosis code tables come from the constructor, while
 * ValidHistologyGroup parses the histology code list on each call. Histology and therapy each need
 * at least one matching group, while every operation group must avoid the endoscopic TVE codes.
 */
using OncoBox2.Extensions;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Darm._Shared.Constants;
using OncoBox2.Xml.Darm;
using OncoBox2.Xml.Darm.Fields.Patient.Fall.Diagnose.ICD_10;
using OncoBox2.Xml.Darm.Fields.Patient.Fall.Diagnose.ICD_11;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.CategoryEvaluators;

/// <summary>
/// Evaluate category WW
/// ---------------------------------------------------------
/// Zertifizierung                  0
/// Tumormanifestation mfTyp        0 (Primärtumor/Lokalrezidiv)
/// Praeth_T                        Eingabe erforderlich
/// Praeth_N                        Eingabe erforerlich
/// Praeth_M                        Eingabe erforderlich
/// ICD10                           Rektum (C20)
/// Histologie Tumortyp             Histologie/Verhaltensangabe: Adenokarzinom, G3
///                                 (durch "|" getrennte Liste, ohne Zeilenumbruch und Leerzeichen)
///                                 8020/3 Undifferenziertes Karzinom; G3 |
///                                 8045/3 Kombiniertes kleinzelliges Karzinom | 
///                                 8140/3 Adenokarzinom, G3 G3 |
///                                 8140/6 Metastastisches Adenokarzinom | 
///                                 8201/3 Spindelzellkarzinom | 
///                                 8210/3 Adenokarzinom |
///                                 8211/3 Tubuläres Adenokarzinom | 
///                                 8213/3 Tubulovillöses Adenokarzinom |
///                                 8220/3 Azinäres Adenokarzinom | 
///                                 8221/3 Adenokarzinom mit Talgdrüsendifferenzierung | 
///                                 8230/3 Solides Karzinom |
///                                 8243/3 Seröses Adenokarzinom | 
///                                 8244/3 Seröses Zystadenokarzinom | 
///                                 8261/3 Villöses Adenokarzinom |
///                                 8262/3 Tubulovillöses Karzinom | 
///                                 8263/3 Adenokarzinom in tubulärem Adenom |
///                                 8265/3 Mikropapilläres Karzinom |
///                                 8480/3 Muzinöses Karzinom | 
///                                 8481/3 Schleimbildendes Adenokarzinom |
///                                 8490/3 Siegelringzellkarzinom |
///                                 8510/3 Medulläres Karzinom | 
///                                 8560/3 Plattenepithel-Adenokarzinom |
///                                 8574/3 Adenokarzinomom mit neuroendokriner Differenzierung
/// Operation OPS                   kein Code aus Operativ_TVE_Endoskopisch
/// Systemtherapie_Beginn           Beginn vorhanden (Datum mindestens jjjj)
/// Systemtherapie_Therapieart      WA
/// </summary>
internal class CategoryWW : ICategoryEvaluator
{
    /// <summary>
    /// Rectum-only codes per ICD version, built once in the constructor and only read afterwards.
    /// </summary>
    private readonly Dictionary<string, string[]> _specifiedValues;

    private const string ICD_10 = nameof(ICD_10);

    private const string specSheet_ICD_10 = """
                                            Rektum (C20)
                                            """;

    private const string ICD_11 = nameof(ICD_11);

    private const string specSheet_ICD_11 = """
                                            Rektum (XA4KU2)
                                            """;

    /// <summary>
    /// GetFieldValues throws InvalidProgramException here if a sheet line cannot be parsed or a
    /// code is unknown to its field's value list.
    /// </summary>
    public CategoryWW()
    {
        _specifiedValues = new Dictionary<string, string[]>
        {
            [ICD_10] = this.GetFieldValues(specSheet_ICD_10, ICD_10_values.All, nameof(specSheet_ICD_10)),
            [ICD_11] = this.GetFieldValues(specSheet_ICD_11, ICD_11_values.All, nameof(specSheet_ICD_11))
        };
    }
    
    public DarmCaseCategory Category => DarmCaseCategory.WW;
    
    public bool CaseMatches(OncoBoxDarmPatientFall xmlCase)
    {
        OncoBoxDarmPatientFallDiagnose diagnose = xmlCase.Diagnose;

        // Item0 is required here, the opposite of categories R and RWW, which require Item1.
        if (diagnose.Zertifizierung != OncoBoxDarmPatientFallDiagnoseZertifizierung.Item0)
        {
            return false;
        }

        // At least one manifestation must be Item0; an empty list rejects the case.
        if (!diagnose.Tumormanifestation.Any(v => v is tumormanifestation_mehrfachtypWert.Item0))
        {
            return false;
        }

        // IsNullOrEmpty lets a whitespace-only value count as filled. T, N and M are each checked
        // separately, and any one missing rejects the case.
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

        // Any version other than "10" or "11", including null, is rejected before the code lookup.
        if (diagnose.Version != "10" && diagnose.Version != "11")
        {
            return false;
        }

        // Only the field named by Version is compared, with an exact, case-sensitive match; for
        // example, Version "10" needs ICD_10 "C20".
        if (diagnose.Version == "10" && !_specifiedValues[ICD_10].Contains(diagnose.ICD_10))
        {
            return false;
        }

        if (diagnose.Version == "11" && !_specifiedValues[ICD_11].Contains(diagnose.ICD_11))
        {
            return false;
        }

        // One histology group with a listed tumour type is enough; a case with no histology groups
        // is rejected.
        if (!xmlCase.Histologie.Any(group => ValidHistologyGroup(group)))
        {
            return false;
        }

        // All is true on an empty collection, so a case without any operation groups passes this
        // check. When groups exist, every one must contain no code from
        // Operativ_TVE_EndoskopischList, and a single matching group rejects the case.
        if (!xmlCase.Operation.All(group => OpsValueChecker.NoOPSCodeIsValid(group.OPS, OPSCodes.Operativ_TVE_EndoskopischList)))
        {
            return false;
        }

        // At least one therapy group needs both a parseable start date and type "WA"; a case with
        // no such group is rejected.
        if (!xmlCase.Systemtherapie.Any(group => ValidSystemtherapieGroup(group)))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Matches one group's Tumortyp against the morphology codes listed in the class summary. The
    /// blank check comes first, so an empty Tumortyp fails without a lookup.
    /// </summary>
    private bool ValidHistologyGroup(OncoBoxDarmPatientFallHistologie group)
    {
        // Icd03ValueParser turns the pipe-separated text into codes. This runs on every call, so
        // the list is rebuilt for each histology group checked.
        string[] icdValues = Icd03ValueParser.ExtractValues("""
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
                                                         """).ToArray();
        
        // Exact string comparison: "8140/3" matches, while "8140/1" or "8140/3 " with a trailing
        // space does not.
        return !string.IsNullOrWhiteSpace(group.Tumortyp) && icdValues.Contains(group.Tumortyp);
    }
    
    /// <summary>
    /// The start date is checked first, so a group for which FromXmlDate returns null fails even
    /// with type "WA".
    /// </summary>
    private bool ValidSystemtherapieGroup(OncoBoxDarmPatientFallSystemtherapie group)
    {
        if (group.Systemtherapie_Beginn.FromXmlDate() == null)
        {
            return false;
        }

        // Exact, case-sensitive match on "WA"; any other therapy type fails the group.
        return group.Systemtherapie_Therapieart == "WA";
    }
}

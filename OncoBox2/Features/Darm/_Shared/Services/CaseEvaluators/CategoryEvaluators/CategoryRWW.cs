/*
 * Decides whether a case belongs to category RWW. It applies the same certification, manifestation
 * and version-dependent diagnosis checks as category R, but only the rectum code is allowed. It
 * also requires a dated operation carrying a code from the Operativ_TVE OPS list and a
 * watch-and-wait history of "J". CaseMatches returns false at the first failing check, and
 * ValidOperationGroup and HasWatchAndWaitHistory are its per-group and per-case helpers.
 */
using OncoBox2.Extensions;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Darm._Shared.Constants;
using OncoBox2.Xml.Darm;
using OncoBox2.Xml.Darm.Fields.Patient.Fall.Diagnose.ICD_10;
using OncoBox2.Xml.Darm.Fields.Patient.Fall.Diagnose.ICD_11;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.CategoryEvaluators;

/// <summary>
/// Evaluate Category RWW
/// ---------------------------------------------------------
/// Zertifizierung                  1
/// Tumormanifestation mfTyp        0 (Primärtumor/Lokalrezidiv)
/// ICD10                           C20
/// Operation OPS                   5-484 UND Operation Datum befüllt
///                                 oder 
///                                 5-485 UND Operation Datum befüllt
///                                 oder
///                                 5-48d UND Operation Datum befüllt
///                                 oder
///                                 5-48e UND Operation Datum befüllt
///                                 oder
///                                 5-48f UND Operation Datum befüllt
///                                 oder
///                                 5-48g UND Operation Datum befüllt
///                                 oder 
///                                 5-48x UND Operation Datum befüllt
/// Historie_WW                     J
/// </summary>
internal class CategoryRWW : ICategoryEvaluator
{
    /// <summary>
    /// Rectum-only code lists per ICD version, built once in the constructor and only read by
    /// CaseMatches.
    /// </summary>
    private readonly Dictionary<string, string[]> _specifiedValues;

    private const string ICD_10 = nameof(ICD_10);

    /// <summary>
    /// A single-line sheet still goes through GetFieldValues, so C20 must be known to
    /// ICD_10_values.All or construction throws.
    /// </summary>
    private const string specSheet_ICD_10 = """
                                            Rektum (C20)
                                            """;

    private const string ICD_11 = nameof(ICD_11);

    private const string specSheet_ICD_11 = """
                                            Rektum (XA4KU2)
                                            """;

    /// <summary>
    /// A spec sheet that fails parsing or validation makes this constructor throw
    /// InvalidProgramException.
    /// </summary>
    public CategoryRWW()
    {
        _specifiedValues = new Dictionary<string, string[]>
        {
            [ICD_10] = this.GetFieldValues(specSheet_ICD_10, ICD_10_values.All, nameof(specSheet_ICD_10)),
            [ICD_11] = this.GetFieldValues(specSheet_ICD_11, ICD_11_values.All, nameof(specSheet_ICD_11))
        };
    }

    public DarmCaseCategory Category => DarmCaseCategory.RWW;

    public bool CaseMatches(OncoBoxDarmPatientFall xmlCase)
    {
        OncoBoxDarmPatientFallDiagnose diagnose = xmlCase.Diagnose;

        if (diagnose.Zertifizierung != OncoBoxDarmPatientFallDiagnoseZertifizierung.Item1)
        {
            return false;
        }

        if (!diagnose.Tumormanifestation.Any(v => v is tumormanifestation_mehrfachtypWert.Item0))
        {
            return false;
        }

        if (diagnose.Version != "10" && diagnose.Version != "11")
        {
            return false;
        }

        // The lookup uses only the field that matches Version. For example, Version "11" with
        // ICD_11 "XA4KU2" passes, and Version "11" with only ICD_10 "C20" filled fails.
        if (diagnose.Version == "10" && !_specifiedValues[ICD_10].Contains(diagnose.ICD_10))
        {
            return false;
        }

        if (diagnose.Version == "11" && !_specifiedValues[ICD_11].Contains(diagnose.ICD_11))
        {
            return false;
        }

        // At least one operation group must pass. With no operation groups, Any is false and the
        // case is rejected.
        if (!xmlCase.Operation.Any(group => ValidOperationGroup(group)))
        {
            return false;
        }

        if (!HasWatchAndWaitHistory(xmlCase))
        {
            return false;
        }

        return true;
    }
    
    /// <summary>
    /// The date check comes first, so a group for which FromXmlDate returns null fails even if its
    /// codes are in Operativ_TVEList. The code match itself is done by OpsValueChecker, and the
    /// selector tells it where the group's OPS codes are.
    /// </summary>
    private bool ValidOperationGroup(OncoBoxDarmPatientFallOperation group)
    {
        if (group.OP_Datum.FromXmlDate() == null)
        {
            return false;
        }

        return OpsValueChecker.ValidOperationGroup(
            group,
            OPSCodes.Operativ_TVEList,
            x => x.OPS); 
    }

    /// <summary>
    /// Exact match on "J": lowercase or padded values fail.
    /// </summary>
    private bool HasWatchAndWaitHistory(OncoBoxDarmPatientFall xmlCase)
    {
        return xmlCase.Diagnose.Historie_WW == "J";
    }
}

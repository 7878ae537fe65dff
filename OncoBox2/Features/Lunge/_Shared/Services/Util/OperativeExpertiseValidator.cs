/*
 * Decides whether an operation record counts toward operative expertise. The record passes if any
 * of four ICD/OPS pairings holds; they are tried in order and evaluation stops at the first match.
 * ICD codes from the ICD-10 or ICD-11 list need an OPS code found exactly in OPSCodes.XList. The
 * two single ICD codes have their OPS checked by OpsValueChecker instead.
 */
using OncoBox2.Xml.Lunge;
using OncoBox2.Features._Shared.Util;

namespace OncoBox2.Features.Lunge._Shared.Services.Util;

internal static class OperativeExpertiseValidator
{
    public static bool IsValid(OncoBoxLungeOperative_Expertise op)
    {
        return IsValidCondition1(op) || IsValidCondition2(op) || IsValidCondition3(op) || IsValidCondition4(op);
    }

    private static bool IsValidCondition1(OncoBoxLungeOperative_Expertise op)
    {
        // ICD membership is an exact string match, so "C34.1" matches but "c34.1" or "C34.10" does
        // not.
        return ValidationConstants.ICD10List.Contains(op.ICD_10) && OncoBox2.Features.Lunge._Shared.Constants.OPSCodes.XList.Contains(op.OPS);
    }

    private static bool IsValidCondition2(OncoBoxLungeOperative_Expertise op)
    {
        return ValidationConstants.ICD11List.Contains(op.ICD_11) && OncoBox2.Features.Lunge._Shared.Constants.OPSCodes.XList.Contains(op.OPS);
    }

    private static bool IsValidCondition3(OncoBoxLungeOperative_Expertise op)
    {
        return op.ICD_10 == "C78.0" && OpsValueChecker.IsValidOPS(op.OPS, ValidationConstants.OPSCodes);
    }

    private static bool IsValidCondition4(OncoBoxLungeOperative_Expertise op)
    {
        return op.ICD_11 == "2D70" && OpsValueChecker.IsValidOPS(op.OPS, ValidationConstants.OPSCodes);
    }

    private static class ValidationConstants
    {
        public static List<string> ICD10List = new List<string>
        {
            "C34.0", "C34.1", "C34.2", "C34.3", "C34.8", "C34.9"
        };

        public static List<string> ICD11List = new List<string>
        {
            "2C25.0", "2C25.1", "2C25.2", "2C25.3", "2C25.4", "2C25.5", "2C25.Y", "2C25.Z"
        };

        /// <summary>
        /// The OPS codes are kept as one pipe-separated string and passed whole to
        /// OpsValueChecker.IsValidOPS.
        /// </summary>
        public static string OPSCodes = "5-323 | 5-324 | 5-325 | 5-327 | 5-328";
    }
}

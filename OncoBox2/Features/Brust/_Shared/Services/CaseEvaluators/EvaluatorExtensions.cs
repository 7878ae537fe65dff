using System;
using System.Collections.Generic;
using System.Linq;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Xml;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators;

/// <summary>
/// Extension methods for evaluators
/// </summary>
internal static class EvaluatorExtensions
{
    /// <summary>
    /// Converts the spec sheet text into a proper list of field values. Throws an
    /// exception if any of the values are not in the allowed values. Extracts filed
    /// keys from the resulting list so that the evaluator only has to check these
    /// keys against XML values.
    /// </summary>
    /// <param name="evaluator">The evaluator for which these values are being interpreted (for
    /// error reporting only)</param>
    /// <param name="specSheetText">Text of the spec sheet for this value</param>
    /// <param name="allowedFieldValues">Field's allow values (e.g. ICD_10_values.All)</param>
    /// <param name="varName">Name of the variable containing the spec sheet.</param>
    /// <returns>List of field keys</returns>
    /// <exception cref="InvalidProgramException">Invalid field values on the spec sheet</exception>
    public static string[] GetFieldValues(this ICategoryEvaluator evaluator, string specSheetText, 
                                            string[]allowedFieldValues, string varName)
    {
        // An unparseable line causes the callback to throw, so a malformed sheet stops
        // initialization. The result is the list of keys, not the display text.
        var rv = SelectFieldUtils.GetValueListKeys(specSheetText, 
            badLine => throw new InvalidProgramException($"Cannot initialize evaluator {evaluator.GetType().Name}: " +
                                                         $"bad spec sheet field values in '{varName}', value '{badLine}' cannot be parsed!"));
        // Every parsed key must be an allowed value for its field. This catches typos in the
        // sheets when the evaluator is constructed, before any case is evaluated.
        foreach (var field in rv)
        {
            // The check is an exact, case-sensitive string comparison against the allowed list.
            if (!allowedFieldValues.Contains(field))
                throw new InvalidProgramException($"Cannot initialize evaluator {evaluator.GetType().Name}: " +
                                                  $"value '{field}' from spec sheet field '{varName}' is not in the list of values for the field");
        }

        return rv;
    }

    /// <summary>
    /// Histology codes are extracted without any allowed-values list. The only rule enforced is
    /// that at least one code is found.
    /// </summary>
    public static string[] GetIcdValues(this ICategoryEvaluator evaluator, string specSheetText, string varName)
    {
        // Duplicate codes are kept in the returned list.
        var rv = Icd03ValueParser.ExtractValues(specSheetText);            
        // A sheet that yields no codes would make every histology check fail, so it throws
        // instead.
        if (rv.Count == 0)
            throw new InvalidProgramException($"Cannot initialize evaluator {evaluator.GetType().Name}: " +
                                              $"Value {specSheetText} from spec field '{varName}' has no proper histology codes!");
        return rv.ToArray();
    }

    /// <summary>
    /// This works the same way as GetIcdValues, but for OPS code sheets, and throws when no code
    /// can be extracted.
    /// </summary>
    public static string[] GetOpsCodeValues(this ICategoryEvaluator evaluator, string specSheetText, string varName)
    {
        var rv = OpsValueParser.ExtractValues(specSheetText);            
        if (rv.Count == 0)
            throw new InvalidProgramException($"Cannot initialize evaluator {evaluator.GetType().Name}: " +
                                              $"Value {specSheetText} from spec field '{varName}' has no ops codes in it!");
        return rv.ToArray();
    }
}

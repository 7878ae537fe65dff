/*
 * Helpers that the category evaluators call from their constructors to turn spec sheet text into
 * code arrays. When the text is unusable, they throw InvalidProgramException naming the
 * evaluator's type and the sheet's variable. Each method uses a different shared parser, and the
 * evaluator parameter is used only in the error messages.
 */
using OncoBox2.Features._Shared.Util;
using OncoBox2.Xml;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.CategoryEvaluators;

internal static class EvaluatorExtensions
{
    /// <summary>
    /// A line the parser cannot read reaches the callback, which throws. Every parsed key must then
    /// appear in allowedFieldValues, so one unknown code fails the whole sheet, and the keys are
    /// returned as parsed.
    /// </summary>
    public static string[] GetFieldValues(this ICategoryEvaluator evaluator, string specSheetText, string[] allowedFieldValues,
        string varName)
    {
        string[] specValues = SelectFieldUtils.GetValueListKeys(specSheetText,
            badLine =>
                throw new InvalidProgramException($"Cannot initialize evaluator {evaluator.GetType().Name}: " +
                                                  $"bad spec sheet field values in '{varName}', value '{badLine}' cannot be parsed!"));

        foreach (string specValue in specValues)
        {
            if (!allowedFieldValues.Contains(specValue))
            {
                throw new InvalidProgramException($"Cannot initialize evaluator {evaluator.GetType().Name}: " +
                                                  $"value '{specValue}' from spec sheet field '{varName}' is not in the list of values for the field");
            }
        }

        return specValues;
    }

    /// <summary>
    /// The only check here is that at least one code came back; an empty result throws, and
    /// otherwise the codes are returned as an array.
    /// </summary>
    public static string[] GetIcdValues(this ICategoryEvaluator evaluator, string specSheetText, string varName)
    {
        List<string> specValues = Icd03ValueParser.ExtractValues(specSheetText);

        if (specValues.Count == 0)
        {
            throw new InvalidProgramException($"Cannot initialize evaluator {evaluator.GetType().Name}: " +
                                              $"Value {specSheetText} from spec field '{varName}' has no proper histology codes!");
        }

        return specValues.ToArray();
    }

    /// <summary>
    /// Works like GetIcdValues but with OpsValueParser; an empty result throws, and no check
    /// against an allowed list is made.
    /// </summary>
    public static string[] GetOpsCodeValues(this ICategoryEvaluator evaluator, string specSheetText, string varName)
    {
        List<string> specValues = OpsValueParser.ExtractValues(specSheetText);

        if (specValues.Count == 0)
        {
            throw new InvalidProgramException($"Cannot initialize evaluator {evaluator.GetType().Name}: " +
                                              $"Value {specSheetText} from spec field '{varName}' has no ops codes in it!");
        }

        return specValues.ToArray();
    }
    
}

/*
 * Extension methods that evaluator constructors use to turn spec-sheet text into string arrays.
 * Each one throws InvalidProgramException when the text yields bad or no values, so a faulty spec
 * sheet stops the evaluator from being built. The evaluator argument is used only for its type
 * name in the messages.
 */
using OncoBox2.Features._Shared.Util;
using OncoBox2.Xml;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.CategoryEvaluators;

static class EvaluatorExtensions
{
    /// <summary>
    /// The callback throws on the first line GetValueListKeys reports as unparsable, so parsing
    /// stops there. Every parsed key must then appear in allowedFieldValues. An empty result is not
    /// rejected here, and the parsed array itself is returned.
    /// </summary>
    public static string[] GetFieldValues(
        this ICategoryEvaluator evaluator,
        string specSheetText,
        string[] allowedFieldValues,
        string varName)
    {
        var filtered = specSheetText.GetValueListKeys(
            badLine =>
            {
                throw new InvalidProgramException($"Cannot initialize evaluator {evaluator.GetType().Name}: " +
                                                  $"bad spec sheet field values in '{varName}', value '{badLine}' cannot be parsed!");
            });

        foreach (var icd in filtered)
        {
            if (allowedFieldValues.Contains(icd) == false)
            {
                throw new InvalidProgramException($"Cannot initialize evaluator {evaluator.GetType().Name}: " +
                                                  $"value '{icd}' from spec sheet field '{varName}' is not in the list of values for the field");
            }
        }

        return filtered;
    }


    /// <summary>
    /// Extracts values with Icd03ValueParser and throws if none are found; ToArray turns the
    /// resulting collection into an array.
    /// </summary>
    public static string[] GetIcdValues(
        this ICategoryEvaluator evaluator,
        string specSheetText, string varName)
    {
        var result = Icd03ValueParser.ExtractValues(specSheetText);

        if (result.Count == 0)
        {
            throw new InvalidProgramException($"Cannot initialize evaluator {evaluator.GetType().Name}: " +
                                              $"Value {specSheetText} from spec field '{varName}' has no proper histology codes!");
        }

        return result.ToArray();
    }

    /// <summary>
    /// Works like GetIcdValues but extracts codes with OpsValueParser, and throws if the text
    /// contains none.
    /// </summary>
    public static string[] GetOpsCodeValues(
        this ICategoryEvaluator evaluator,
        string specSheetText, string varName)
    {
        var result = OpsValueParser.ExtractValues(specSheetText);

        if (result.Count == 0)
        {
            throw new InvalidProgramException($"Cannot initialize evaluator {evaluator.GetType().Name}: " +
                                              $"Value {specSheetText} from spec field '{varName}' has no ops codes in it!");
        }

        return result.ToArray();
    }
}

/*
 * Turns spec sheet text into the value lists that category evaluators compare cases against. When
 * the text does not yield usable values, it throws InvalidProgramException, so a bad sheet stops
 * the evaluator's construction instead of leaving it with wrong lists. Each message names the
 * evaluator type and the spec variable involved.
 */
using System;
using System.Linq;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators;
using OncoBox2.Xml;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.CategoryEvaluators
{
	internal static class EvaluatorExtensions
	{
		public static string[] GetFieldValues(
			this ICategoryEvaluator evaluator,
			string specSheetText,
			string[] allowedFieldValues,
			string varName
		)
		{
			var specFieldValues = OncoBox2.Xml.SelectFieldUtils.GetValueListKeys(specSheetText, (badLine) =>
				throw new InvalidProgramException(
					$"Cannot initialize evaluator {evaluator.GetType().Name}: " +
					$"bad spec sheet field values in '{varName}', value '{badLine}' cannot be parsed!"
				)
			);
			// Every parsed key must be one of the field's known values; the first key outside them
			// throws, and the message names that key.
			foreach (var specFieldValue in specFieldValues)
			{
				if (!allowedFieldValues.Contains(specFieldValue))
				{
					throw new InvalidProgramException(
						$"Cannot initialize evaluator {evaluator.GetType().Name}: " +
						$"value '{specFieldValue}' from spec sheet field '{varName}' is not in the list of values for the field"
					);
				}
				
			}
			return specFieldValues;
		}
		public static string[] GetIcdValues(
			this ICategoryEvaluator evaluator,
			string specSheetText,
			string varName
		)
		{
			var res = Icd03ValueParser.ExtractValues(specSheetText);
			// An empty result throws instead of returning an empty array, so an evaluator never
			// starts with no codes.
			if (res.Count == 0)
			{
				throw new InvalidProgramException(
					$"Cannot initialize evaluator {evaluator.GetType().Name}: " +
					$"Value {specSheetText} from spec field '{varName}' has no proper histology codes!"
				);
			}
			return res.ToArray();
		}
		public static string[] GetOpsCodeValues(
			this ICategoryEvaluator evaluator,
			string specSheetText,
			string varName
		)
		{
			var res = OpsValueParser.ExtractValues(specSheetText);
			// Applies the same rule to OPS codes: a text with no parsed code throws.
			if (res.Count == 0)
			{
				throw new InvalidProgramException(
					$"Cannot initialize evaluator {evaluator.GetType().Name}: " +
					$"Value {specSheetText} from spec field '{varName}' has no ops codes in it!"
				);
			}
			return res.ToArray();
		}
	}
}

/*
 * Decides whether a lung case belongs to category R by passing its diagnosis through a fixed chain
 * of checks, returning false at the first check that fails. The allowed ICD-10 and ICD-11 codes
 * come from the spec sheet texts below. They are parsed once in the constructor through
 * GetFieldValues, which throws InvalidProgramException if a line cannot be parsed or yields a
 * value outside the field's known values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using F83 = OncoBox2.Xml.Lunge.Fields.Patient.Fall.Diagnose.ICD_10.ICD_10_values;
using F85 = OncoBox2.Xml.Lunge.Fields.Patient.Fall.Diagnose.ICD_11.ICD_11_values;
using XmlCase = OncoBox2.Xml.Lunge.OncoBoxLungePatientFall;
using LungeCaseCategory = OncoBox2.Xml.Lunge.LungeCaseCategory;
using static OncoBox2.Xml.Lunge.OncoBoxLungePatientFallDiagnose;
using OncoBox2.Xml.Lunge;
namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.CategoryEvaluators
{
    internal class CategoryR : ICategoryEvaluator
    {
        private readonly Dictionary<string, string[]> _specifiedValues;
        public CategoryR()
        {
            // Keyed by the nameof strings so that CaseMatches can look up each list by field; the
            // spec texts are constants, so they are available when this runs.
            _specifiedValues = new Dictionary<string, string[]> {
                [F83_ICD_10] = this.GetFieldValues(specSheetF83_ICD_10, F83.All, nameof(specSheetF83_ICD_10)),
                [F85_ICD_11] = this.GetFieldValues (specSheetF85_ICD_11, F85.All, nameof(specSheetF85_ICD_11)),
            };
        }

        #region ICD_10

        private const string specSheetF83_ICD_10 = @"Hauptbronchus (C34.0)
											Lungenoberlappen (C34.1)
											Lungenmittellappen (C34.2)
											Lungenunterlappen (C34.3)
											Lunge, mehrere Teilbereiche überlappend (C34.8)
											Lunge o.n.A (C34.9)
											Intrathorakaler Lymphknoten (C77.1)";
		private const string F83_ICD_10 = nameof(OncoBoxLungePatientFallDiagnose.ICD_10);		// F83
		#endregion

		#region ICD_11

		private const string specSheetF85_ICD_11 = @"Hauptbronchus (XA9TC5)
											Lungenoberlappen (XA9HN5)
											Lungenmittellappen (XA1N36)
											Lungenunterlappen (XA7L34)
											Intrathorakaler Lymphknoten (2D60.1)";
		private const string F85_ICD_11 = nameof(OncoBoxLungePatientFallDiagnose.ICD_11);		// F85
		#endregion

		public LungeCaseCategory Category => LungeCaseCategory.R;

		public bool CaseMatches(XmlCase xmlCase)
		{
			var diagnose = xmlCase.Diagnose;

			if (
					diagnose.Zertifizierung != OncoBoxLungePatientFallDiagnoseZertifizierung.Item1
			)
			{
				return false;
			}

			// At least one tumor manifestation must be PL or R; an empty list fails this check.
			if (
				!diagnose.Tumormanifestation.Any(v =>
					v == tumormanifestation_mehrfachtypWert.PL ||
					v == tumormanifestation_mehrfachtypWert.R
				)
			)
			{
				return false;
			}

			if (
					diagnose.R0Resektion_nach_kurativer_Behandlung != "J"
			)
			{
				return false;
			}

			// Only the versions "10" and "11" pass; any other value, null included, returns false
			// before either code list is consulted.
			if (
					diagnose.Version != "10" &&
					diagnose.Version != "11"
			)
			{
				return false;
			}

			if (
					diagnose.Version == "10" &&
					!_specifiedValues[F83_ICD_10].Contains(diagnose.ICD_10)
			)
			{
				return false;
			}

			// For version 11 a match on any one of the case's ICD_11 values is enough; for
			// example, a case that lists one allowed code and one other code still passes.
			if (
					diagnose.Version == "11")
			{
				var allowed = _specifiedValues[F85_ICD_11];
				if (
						!diagnose.ICD_11.Any(
								x => allowed.Contains(x)
						)
				)
				{
					return false;
				}
			}

			return true;
		}

	}
}

/*
 * Evaluates a breast-cancer indicator on whether hormone-receptor positive, HER-2 negative
 * patients began first-line endocrine therapy once distant metastasis was diagnosed. ProcessCase
 * computes the denominator flag first and only then the numerator flag, both held in arrays
 * inherited from KeyIndicatorBase. The denominator looks across all cases of the same patient to
 * find the earliest metastasis date, so only a case holding that date can count. Earlier-diagnosed
 * cases of the patient can fill in unknown receptor values for R and F cases. The numerator
 * compares therapy start dates with this case's own metastasis dates.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Xml.Brust;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OncoBox2.Features.Brust._Shared.Services.KeyIndicators
{
    public class Kn08_EndocrineTherapyForMetastasis : KeyIndicatorBase
    {
        public Kn08_EndocrineTherapyForMetastasis(IReadOnlyList<CaseOverview> cases) : base(cases)
        {
        }

        public override Guid? UniqueId => Guid.Parse("0C12A08B-09A4-47FE-88F4-C1E15F5B12C1");

        public override Dictionary<string, string> Name => new()
        {
            { "DE", "Endokrine Therapie bei Metastasierung" },
            { "EN", "Endocrine therapy for metastasis" }
        };

        public override Dictionary<string, string> TargetValueDescription => new()
        {
            { "DE", "≥ 95%" },
            { "EN", "≥ 95%" }
        };

        public override Dictionary<string, string> PlausabilityDescription => new()
        {
            { "DE", "---" },
            { "EN", "---" }
        };

        public override bool DoesCalculations => true;

        public override bool HasCustomNumerator => false;
        public override Dictionary<string, string> NumeratorDescription => new()
        {
            { "DE", "Pat. des Nenners, bei denen mit einer endokrin basierten Therapie im metastasierten Stadium als First-line-Therapie begonnen wurde" },
            { "EN", "Patients of the denominator, who were started on endocrine based therapy in the metastasised stage as first-line therapy" }
        };

        public override bool HasCustomDenominator => false;
        public override bool HasDenominator => true;
        public override Dictionary<string, string> DenominatorDescription => new()
        {
            { "DE", "Pat. mit steroidrez. pos. und HER2-negativem inv. Mammakarzinom mit 1. Fernmetastasierung (incl. Primär M1 Pat.) " +
            "[Zählzeitpunkt = Diagnosedatum Fernmetastase]" },
            { "EN", "Patients with steroid receptor positive and HER2-negative invasive breast cancer with 1st remote metastasis (incl. primary M1 pat.)" }
        };

        public override bool IsTargetReached => PercentAchieved.HasValue && PercentAchieved.Value >= 95;

        public override bool IsUnplausible => false;


        public override void ProcessCase(int idx)
        {
            _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
            // Short-circuit keeps the numerator date checks from running for cases outside the
            // denominator.
            _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
        }

        private bool IsValidForNumerator(CaseOverview caseOverview)
        {
            var systemicTherapies = caseOverview.OriginalXmlData.Systemtherapie;

            // One systemic therapy without a readable start date rejects the whole case, even when
            // another therapy would qualify.
            if (systemicTherapies.Any(o => !o.Systemtherapie_Beginn.FromXmlDate().HasValue)) return false;

            // Sorting by start date and then filtering picks the earliest therapy of type "HO" in
            // line "1". Later HO line-1 therapies are never considered, so if the first one
            // predates the metastasis the case fails even when a later one would not.
            var therapyEarly = systemicTherapies.OrderBy(
                 o => o.Systemtherapie_Beginn.FromXmlDate()).FirstOrDefault(s => s.Systemtherapie_Beginn.FromXmlDate().HasValue 
            && s.Systemtherapie_Therapieart == "HO" && s.Therapielinie == "1");

            if (therapyEarly == null) return false;

            var fernmetastasen = caseOverview.OriginalXmlData.Fernmetastase;
            // As with therapies, one undated metastasis record rejects the case.
            if (fernmetastasen.Any(o => !o.Fernmetastase_Diagnosedatum.FromXmlDate().HasValue)) return false;

            // Takes this case's earliest metastasis; the HasValue filter always passes here
            // because undated records already returned false.
            var commissure = fernmetastasen.OrderBy(
                 o => o.Fernmetastase_Diagnosedatum.FromXmlDate()).FirstOrDefault(op => op.Fernmetastase_Diagnosedatum.FromXmlDate().HasValue);

            if (commissure == null) return false;

            var systemicTherapyDate = therapyEarly.Systemtherapie_Beginn.FromXmlDate();
            var commissureDate = commissure.Fernmetastase_Diagnosedatum.FromXmlDate();
            // A start on the diagnosis day itself counts. Example: metastasis dated 1 March and HO
            // line-1 therapy begun 15 March gives true; therapy begun 20 February gives false.
            if (systemicTherapyDate.HasValue && commissureDate.HasValue && systemicTherapyDate.Value >= commissureDate.Value)
                return true;

            return false;
        }


        private bool IsValidForDenominator(CaseOverview caseOverview)
        {
            // Min over nullable dates ignores nulls and returns null for an empty sequence, so a
            // patient with no dated metastasis in any case is excluded at the next check.
            DateTime? firstDistantMetastasisDateFromAllCases = caseOverview.Patient.Cases
                        .SelectMany(c => c.OriginalXmlData.Fernmetastase)
                        .Select(f => f.Fernmetastase_Diagnosedatum.FromXmlDate())
                        .Where(d => d.HasValue)
                        .Min();

            if (!firstDistantMetastasisDateFromAllCases.HasValue) return false;

            // Only a case whose own earliest metastasis equals the patient-wide earliest passes;
            // if two cases share that date, both can enter the denominator.
            if (!HasThisCaseTheSmallestDistantMetastasisDate(caseOverview, firstDistantMetastasisDateFromAllCases)) return false;

            // Only strictly earlier diagnoses are kept, so a case diagnosed on the metastasis day
            // is left out. The list serves only the R and F fallback for unknown receptor values.
            var casesWithSmallerDiagnosedatumThanFirstDistantMetastasisDateFromAllCases = caseOverview.Patient.Cases
                .Where(c => (c.DateDiagnosis.HasValue && c.DateDiagnosis < firstDistantMetastasisDateFromAllCases)).ToList();

            if (caseOverview.CaseCategory is BrustCaseCategory.NO or BrustCaseCategory.ONV)
            {
                var d = caseOverview.OriginalXmlData.Diagnose;
                var prae_T = new List<string> { "T1", "T1mi", "T1a", "T1b", "T1c", "T2", "T3", "T4", "T4a", "T4b", "T4c", "T4d" };


                var isTPraethValid = prae_T.Contains(d.Praeth_T);
                // For NO and ONV the pre-therapy M must be exactly M1, and the T list also accepts
                // T1 and its subgroups.
                var isMPraethValid = d.Praeth_M == "M1";
                var hisTologieIsValid = caseOverview.OriginalXmlData.Histologie.Any(h => ValidHistology(h));

                return
                    isTPraethValid &&
                    isMPraethValid && hisTologieIsValid;
            }
            else if (caseOverview.CaseCategory == BrustCaseCategory.ONN)
            {
                var d = caseOverview.OriginalXmlData.Diagnose;
                var postop_T = new List<string> { "T1", "T1mi", "T1a", "T1b", "T1c", "T2", "T3", "T4", "T4a", "T4b", "T4c", "T4d" };

                var isTPostOpValid = postop_T.Contains(d.Postop_T);
                // ONN cases use the post-operative T and M instead, with the same T list and the
                // same M1 requirement.
                var isMPraethValid = d.Postop_M == "M1";
                var hisTologieIsValid = caseOverview.OriginalXmlData.Histologie.Any(h => ValidHistology(h));

                return
                    isTPostOpValid &&
                    isMPraethValid && 
                    hisTologieIsValid;
            }
            else if (caseOverview.CaseCategory == BrustCaseCategory.F)
            {
                var d = caseOverview.OriginalXmlData.Diagnose;
                // C50.? icd 10 2019, 2C6? icd11
                var icd10_breast = new List<string> { "C50.0", "C50.1", "C50.2", "C50.3", "C50.4", "C50.5", "C50.6", "C50.8", "C50.9" };
                var icd11_breast = new List<string> { "2C60", "2C61", "2C61.0", "2C61.1", "2C61.2", "2C61.3", "2C61.4",
                "2C62", "2C63", "2C64", "2C65", "2C6Y", "2C6Z" };

                // Either code system can establish a breast primary: both fields are tested and
                // one match is enough.
                var is_Primary_breast_Cancer = icd10_breast.Contains(d.ICD_10) || icd11_breast.Contains(d.ICD_11);
                var hisTologieIsValid = caseOverview.OriginalXmlData.Histologie.Any(h => 
                ValidHistologyForCaseRorF(h, casesWithSmallerDiagnosedatumThanFirstDistantMetastasisDateFromAllCases));

                return is_Primary_breast_Cancer && hisTologieIsValid;

            }else if (caseOverview.CaseCategory == BrustCaseCategory.R)
            {
                var hisTologieIsValid = caseOverview.OriginalXmlData.Histologie.Any(h =>
                ValidHistologyForCaseRorF(h, casesWithSmallerDiagnosedatumThanFirstDistantMetastasisDateFromAllCases));
                return hisTologieIsValid;
            }
            return false;
        }

        /// <summary>
        /// Returns false when this case has no dated metastasis; otherwise it compares the case's
        /// earliest date with the patient-wide one for equality.
        /// </summary>
        private static bool HasThisCaseTheSmallestDistantMetastasisDate(CaseOverview caseOverview, DateTime? firstDistantMetastasisDateFromAllCases)
        {
            var DistantMetastasisDateFromcase = caseOverview.OriginalXmlData.Fernmetastase.Select(f => f.Fernmetastase_Diagnosedatum.FromXmlDate())
                        .Where(d => d.HasValue)
                        .Min();
            if (!DistantMetastasisDateFromcase.HasValue) return false;
            if (firstDistantMetastasisDateFromAllCases == DistantMetastasisDateFromcase) return true;
            return false;
        }

        private bool ValidHistology(OncoBoxBrustPatientFallHistologie h)
        {
            // No fallback applies here: estrogen or progesterone must be "P" and HER-2 one of the
            // four negative values, so unknown or blank values simply fail.
            return (h.HormonrezeptorStatus_Oestrogen == "P" || h.HormonrezeptorStatus_Progesteron == "P") &&
                (h.Her2neuStatus == "IHC2-" || h.Her2neuStatus == "IHC1" || h.Her2neuStatus == "IHC0-1" || h.Her2neuStatus == "IHC0");
        }

        /// <summary>
        /// Each marker is judged on its own. "P", or a negative value for HER-2, passes directly;
        /// "U" or blank borrows from any histology of the earlier-diagnosed cases; any other value
        /// fails. Because each marker searches independently, estrogen can come from one earlier
        /// histology and HER-2 from another.
        /// </summary>
        private bool ValidHistologyForCaseRorF(OncoBoxBrustPatientFallHistologie h, List<CaseOverview> cases)
        {

            bool IsOestrogenConditionTrue(OncoBoxBrustPatientFallHistologie h, List<CaseOverview> cases)
            {
                if (h.HormonrezeptorStatus_Oestrogen == "P") return true;
                // Example: a current estrogen of "U" passes if any earlier case holds a histology
                // with estrogen "P". With an empty earlier-case list, Any returns false.
                if (h.HormonrezeptorStatus_Oestrogen == "U" || string.IsNullOrWhiteSpace(h.HormonrezeptorStatus_Oestrogen))
                    return cases.Any(c => c.OriginalXmlData.Histologie.Any(h => h.HormonrezeptorStatus_Oestrogen == "P"));
                
                return false;
            }

            bool IsProgesteronConditionTrue(OncoBoxBrustPatientFallHistologie h, List<CaseOverview> cases)
            {
                if (h.HormonrezeptorStatus_Progesteron == "P") return true;
                if (h.HormonrezeptorStatus_Progesteron == "U" || string.IsNullOrWhiteSpace(h.HormonrezeptorStatus_Progesteron))
                    return cases.Any(c => c.OriginalXmlData.Histologie.Any(h => h.HormonrezeptorStatus_Progesteron == "P"));

                return false;
            }

            bool IsHer2neuStatusConditionTrue(OncoBoxBrustPatientFallHistologie h, List<CaseOverview> cases)
            {
                if (IsIhcNegativeExtendedForHer2neuStatusConditionTrue(h.Her2neuStatus)) return true;

                // An unknown HER-2 status is satisfied by any earlier histology with a negative
                // value, whatever that record's receptor values are.
                if (h.Her2neuStatus == "U" || string.IsNullOrWhiteSpace(h.Her2neuStatus))
                    return cases.Any(c => c.OriginalXmlData.Histologie.Any(
                                                   a => IsIhcNegativeExtendedForHer2neuStatusConditionTrue(a.Her2neuStatus)));

                return false;
            }

            // At least one hormone receptor must be positive and HER-2 must be negative, each
            // either directly or through the earlier-case fallback.
            return (IsOestrogenConditionTrue(h,cases) || IsProgesteronConditionTrue(h,cases)) && IsHer2neuStatusConditionTrue(h,cases);
        }

        /// <summary>
        /// The four accepted values are the same as those in ValidHistology, and being static the
        /// check needs no instance.
        /// </summary>
        internal static bool IsIhcNegativeExtendedForHer2neuStatusConditionTrue(string status) => 
            status == "IHC2-" || status == "IHC1" || status == "IHC0-1" || status == "IHC0";
    }
}

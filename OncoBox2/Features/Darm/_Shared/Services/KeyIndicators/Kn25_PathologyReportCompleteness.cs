/*
 * Decides for each case whether it belongs to this pathology-report indicator and whether its
 * report holds every required item. ProcessCase first sets the denominator flag from the case's
 * basic-data row and resection column. It then runs the numerator checks, but only for denominator
 * cases. The numerator combines diagnosis-level checks (pT, pN, L, V, Pn, rectal localisation)
 * with checks that scan all histology entries of the case. Each histology check runs its own Any,
 * so different entries may satisfy different items. The resection-specimen items are the
 * exception: they must all sit on a single entry.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Xml.Darm;
using OncoBox2.Xml.Darm.Fields.Patient.Fall.Histologie.Grading;
using OncoBox2.Xml.Darm.Fields.Patient.Fall.Histologie.Lokale_Beurteilung_Residualstatus;

namespace OncoBox2.Features.Darm._Shared.Services.KeyIndicators
{
    public class Kn25_PathologyReportCompleteness : KeyIndicatorBase
    {
        public override Guid? UniqueId => Guid.Parse("89C6A15F-2D6F-478E-9ADB-FC51DC50F743");

        public override Dictionary<string, string> Name => new(){
            { "DE", "Befundbericht nach operativer Resektion bei KRK" },
            { "EN", "Pathology Report Completeness after Operative Resection in CRC" }
        };

        public override Dictionary<string, string> TargetValueDescription => new(){
            { "DE", "---" },
            { "EN", "---" }
        };

        public override Dictionary<string, string> PlausabilityDescription => new()
        {
            { "DE", "< 95%" },
            { "EN", "< 95%" }
        };

        public override bool DoesCalculations => true;

        public override bool HasCustomNumerator => false;

        public override Dictionary<string, string> NumeratorDescription => new()
        {
            {
                "DE",
                "Pat. des Nenners mit Befundbericht mit Angabe von: Tumortyp nach WHO-Klassifikation, Tumorinvasionstiefe (pT-Klassifikation), Tumorgröße, Lokalisation des Tumors, Status der regionären Lymphknoten (pN-Klassifikation), Anzahl der untersuchten und befallenen Lymphknoten, Grading, Lymphgefäß-, Venen- und perineuraler Invasion, Abstand von den Resektionsrändern und R-Klassifikation (bei Rektum zusätzlich Abstand zur circumferentiellen Resektionsebene und Regressionsgrad)"
            },
            {
                "EN",
                "Patients of the denominator with a report stating: tumour type (WHO), depth of invasion (pT), tumour size, tumour localisation, regional lymph node status (pN), number of examined and affected lymph nodes, grading, lymphatic, venous and perineural invasion, distance to the resection margins and R classification (for rectal carcinoma additionally the circumferential resection margin and the regression grade)"
            }
        };

        public override bool HasCustomDenominator => false;

        public override bool HasDenominator => true;

        public override Dictionary<string, string> DenominatorDescription => new()
        {
            { "DE", "Pat. mit KRK und operativer Resektion" },
            { "EN", "Patients with colorectal carcinoma and surgical resection" }
        };

        public override bool IsTargetReached => true;

        /// <summary>
        /// Flags rates below 95; for example, 94.9 is unplausible and 95.0 is not. When no rate was
        /// computed (PercentAchieved is null), the indicator is never unplausible.
        /// </summary>
        public override bool IsUnplausible => PercentAchieved.HasValue && PercentAchieved.Value < 95;

        public override void ProcessCase(int idx)
        {
            // The denominator flag is written first because the numerator flag below reads it, so
            // a case outside the denominator can never be in the numerator.
            _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);

            _caseInNumerator[idx] =
                _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
        }

        private bool IsValidForNumerator(CaseOverview caseOverview)
        {
            var diagnosis = caseOverview.OriginalXmlData.Diagnose;

            // The denominator does not test the case category, so a denominator case in any
            // category other than ONV, ONN or RWW is counted there but always fails here.
            if (!IsIncludedCaseCategory(caseOverview))
                return false;

            // Each item is evaluated separately and only combined at the end. For a colon case the
            // rectum-only items, localisation and circumferential margin, pass automatically.
            bool hasRequiredRectumTumourLocalisation =
                HasRectumTumourLocalisationWhenRequired(caseOverview);
            bool hasRequiredPostoperativeTClassification =
                HasPostoperativeTClassification(diagnosis);
            // Lymph node counts may come from any histology entry, not necessarily the one that
            // satisfies the resection-specimen check below.
            bool hasLymphNodeCounts =
                caseOverview.OriginalXmlData.Histologie.Any(HasLymphNodeCounts);
            bool hasRequiredRegressionGrade = HasRegressionGradeWhenRequired(caseOverview);
            bool hasRequiredTnmSupplements = HasTnmSupplementsWhenRequired(diagnosis);
            bool hasLocalResidualStatus =
                caseOverview.OriginalXmlData.Histologie.Any(HasLocalResidualStatus);
            // Tumour size, grading, both margins and the resection-specimen marker must all be
            // present on the same histology entry for this to pass.
            bool hasCompleteResectionSpecimenReport =
                caseOverview.OriginalXmlData.Histologie.Any(
                    histologie => IsCompleteResectionSpecimenReport(histologie, caseOverview));

            return hasRequiredRectumTumourLocalisation &&
                   hasRequiredPostoperativeTClassification &&
                   hasLymphNodeCounts &&
                   hasRequiredRegressionGrade &&
                   hasRequiredTnmSupplements &&
                   hasLocalResidualStatus &&
                   hasCompleteResectionSpecimenReport;
        }

        /// <summary>
        /// Only ONV, ONN and RWW are accepted; every other value falls to the discard arm and
        /// returns false.
        /// </summary>
        private static bool IsIncludedCaseCategory(CaseOverview caseOverview) =>
            caseOverview.CaseCategory switch
            {
                DarmCaseCategory.ONV or DarmCaseCategory.ONN or DarmCaseCategory.RWW => true,
                _ => false
            };

        private static bool IsCompleteResectionSpecimenReport(
            OncoBoxDarmPatientFallHistologie histologie,
            CaseOverview caseOverview)
        {
            // The comparison is ordinal and case-sensitive, so "r" or " R" do not qualify.
            bool hasResectionSpecimen = histologie.Praeparat == "R";
            // Size and both margins accept any non-negative decimal in invariant format, such as
            // "12.5" or "0".
            bool hasTumourSize = IsPositiveMillimetreValue(histologie.Tumorgroesse);
            bool hasGrading = HasGrading(histologie);
            bool hasAboralResectionMargin =
                IsPositiveMillimetreValue(histologie.Abstand_Aboraler_Resektionsrand);
            bool hasOralResectionMargin =
                IsPositiveMillimetreValue(histologie.Abstand_Oraler_Resektionsrand);
            // Always true for colon cases; for rectum cases the circumferential margin must also
            // parse as a non-negative number.
            bool hasRequiredCircumferentialResectionMargin =
                HasCircumferentialResectionMarginWhenRequired(histologie, caseOverview);

            return hasResectionSpecimen &&
                   hasTumourSize &&
                   hasGrading &&
                   hasAboralResectionMargin &&
                   hasOralResectionMargin &&
                   hasRequiredCircumferentialResectionMargin;
        }

        /// <summary>
        /// Both counts must parse as whole numbers of at least 0. For example, "0" examined and "0"
        /// affected passes, while an empty value or "3.0" fails.
        /// </summary>
        private static bool HasLymphNodeCounts(OncoBoxDarmPatientFallHistologie histologie) =>
            IsPositiveWholeNumberIncludingZero(histologie.LK_untersucht) &&
            IsPositiveWholeNumberIncludingZero(histologie.LK_befallen);

        private static bool HasCircumferentialResectionMarginWhenRequired(
            OncoBoxDarmPatientFallHistologie histologie,
            CaseOverview caseOverview) =>
            !caseOverview.IsRektum ||
            IsPositiveMillimetreValue(histologie.Abstand_Circ_Resektionsebene);

        /// <summary>
        /// Only ONV cases must show a regression grade, and it may be on any histology entry; ONN
        /// and RWW cases pass without one.
        /// </summary>
        private static bool HasRegressionGradeWhenRequired(CaseOverview caseOverview) =>
            caseOverview.CaseCategory != DarmCaseCategory.ONV ||
            caseOverview.OriginalXmlData.Histologie.Any(HasRegressionGrade);

        /// <summary>
        /// The N, L, V and Pn items are enforced for every case; only a (y)pT0 result waives them.
        /// </summary>
        private static bool HasTnmSupplementsWhenRequired(OncoBoxDarmPatientFallDiagnose diagnosis) =>
            diagnosis.Postop_T == "T0" ||
            (HasPostoperativeNClassification(diagnosis) &&
             HasLymphaticAndVenousInvasionStatus(diagnosis) &&
             HasPerineuralInvasionStatus(diagnosis));

        /// <summary>
        /// Colon cases pass; rectum cases need localisation "1", "2" or "3", and any other value,
        /// including null, fails.
        /// </summary>
        private static bool HasRectumTumourLocalisationWhenRequired(CaseOverview caseOverview) =>
            !caseOverview.IsRektum || caseOverview.OriginalXmlData.Diagnose.Rektum_Lokalisation is "1" or "2" or "3";

        /// <summary>
        /// Requires an exact, case-sensitive match against the listed values. TX counts as a stated
        /// classification, so it passes this item.
        /// </summary>
        private static bool HasPostoperativeTClassification(OncoBoxDarmPatientFallDiagnose diagnosis) =>
            diagnosis.Postop_T is "TX" or
                "T0" or
                "T1" or
                "T2" or
                "T3" or
                "T4" or
                "Tis" or
                "T4a" or
                "T4b";

        /// <summary>
        /// NX is accepted as well. Any value outside the list, such as "N3" or null, fails this
        /// check and blocks the numerator unless pT is T0.
        /// </summary>
        private static bool HasPostoperativeNClassification(OncoBoxDarmPatientFallDiagnose diagnosis) =>
            diagnosis.Postop_N is "NX" or
                "N0" or
                "N1" or
                "N2" or
                "N1a" or
                "N2a" or
                "N1b" or
                "N2b" or
                "N1c";

        /// <summary>
        /// Both the L and the V status must carry a listed value; if either is missing, the pair
        /// fails.
        /// </summary>
        private static bool HasLymphaticAndVenousInvasionStatus(OncoBoxDarmPatientFallDiagnose diagnosis)
        {
            bool hasLymphaticInvasionStatus =
                diagnosis.L_Status is "LX" or "L0" or "L1";
            bool hasVenousInvasionStatus =
                diagnosis.V_Status is "VX" or "V0" or "V1" or "V2";

            return hasLymphaticInvasionStatus && hasVenousInvasionStatus;
        }

        private static bool HasPerineuralInvasionStatus(OncoBoxDarmPatientFallDiagnose diagnosis) =>
            diagnosis.Pn_Status is "PnX" or "Pn0" or "Pn1";

        /// <summary>
        /// Grading and residual status are matched against the All lists of their field value
        /// types, so any value in those lists passes.
        /// </summary>
        private static bool HasGrading(OncoBoxDarmPatientFallHistologie histologie) =>
            Grading_values.All.Contains(histologie.Grading);

        private static bool HasLocalResidualStatus(OncoBoxDarmPatientFallHistologie histologie) =>
            Lokale_Beurteilung_Residualstatus_values.All.Contains(
                histologie.Lokale_Beurteilung_Residualstatus);

        /// <summary>
        /// Accepts only the single digits "0" to "4"; values such as "5" or "2a" fail.
        /// </summary>
        private static bool HasRegressionGrade(OncoBoxDarmPatientFallHistologie histologie) =>
            histologie.Regressionsgrad is "0" or "1" or "2" or "3" or "4";

        /// <summary>
        /// Zero passes, since "0" parses and satisfies &gt;= 0. NumberStyles.Float allows a sign, a
        /// decimal point and an exponent but no thousands separator. So "1.5" and "1e1" pass, "1,5"
        /// fails, "-2" parses but is rejected, and null fails.
        /// </summary>
        private static bool IsPositiveMillimetreValue(string value) =>
            double.TryParse(
                value,
                NumberStyles.Float,
                CultureInfo.InvariantCulture,
                out var parsedValue) &&
            parsedValue >= 0;

        /// <summary>
        /// Uses integer style only: "12" and "0" pass, "-1" parses but is rejected, and "12.0" does
        /// not parse.
        /// </summary>
        private static bool IsPositiveWholeNumberIncludingZero(string value) =>
            int.TryParse(
                value,
                NumberStyles.Integer,
                CultureInfo.InvariantCulture,
                out var parsedValue) &&
            parsedValue >= 0;

        private bool IsValidForDenominator(CaseOverview caseOverview) =>
            IsElectivelyResectedCase(caseOverview);

        /// <summary>
        /// A case qualifies when its basic data are in the resection column and either in the
        /// primary row for a colon or rectum case, or in the IsRow_RegrowthWW row for a rectum
        /// case.
        /// </summary>
        private static bool IsElectivelyResectedCase(CaseOverview caseOverview)
        {
            var basicData = caseOverview.BasicData;

            bool isResectedSimpleColon =
                caseOverview.IsKolon &&
                basicData.IsRow_Primary &&
                basicData.IsResectionColumn;

            bool isResectedSimpleRectum =
                caseOverview.IsRektum &&
                basicData.IsRow_Primary &&
                basicData.IsResectionColumn;

            // The regrowth row counts only for rectum cases, so a colon case in that row is
            // excluded.
            bool isResectedRegrowthRectum =
                caseOverview.IsRektum &&
                basicData.IsRow_RegrowthWW &&
                basicData.IsResectionColumn;

            return isResectedSimpleColon || isResectedSimpleRectum || isResectedRegrowthRectum;
        }

        public Kn25_PathologyReportCompleteness(IReadOnlyList<CaseOverview> cases) : base(cases)
        {
        }
    }
}

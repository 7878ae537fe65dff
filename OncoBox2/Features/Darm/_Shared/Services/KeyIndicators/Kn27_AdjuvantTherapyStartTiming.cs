/*
 * Checks whether adjuvant chemotherapy started within 56 days of the first operative surgery. It
 * does this for cases that Kn23 counts in both its denominator and its numerator. For the
 * numerator, the earliest dated operation whose OPS codes match OPSCodes.OperativList is paired
 * with the earliest dated chemotherapy entry marked "CH", "A" and "K". The chemotherapy start date
 * is then compared with the surgery date plus 56 days.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OncoBox2.Extensions;
using OncoBox2.Features.Darm._Shared.Constants;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Xml.Darm;
using OncoBox2.Features._Shared.Util;

namespace OncoBox2.Features.Darm._Shared.Services.KeyIndicators
{
    public class Kn27_AdjuvantTherapyStartTiming : KeyIndicatorBase
    {
        public override Guid? UniqueId => Guid.Parse("B0F1ED49-ECBE-46EE-8F60-F9D93C8A6CCE");

        public override Dictionary<string, string> Name => new() {
            { "DE", "Beginn der adjuvanten systemischen Therapie" },
            { "EN", "Start of Adjuvant Systemic Therapy" }
        };

        public override Dictionary<string, string> TargetValueDescription =>
            new() {
                { "DE", "≥ 80%" },
                { "EN", "≥ 80%" }
            };

        public override Dictionary<string, string> PlausabilityDescription => new()  {
            { "DE", "---" },
            { "EN", "---" }
        };

        public override bool DoesCalculations => true;

        public override bool HasCustomNumerator => false;

        public override Dictionary<string, string> NumeratorDescription => new() {
            {
                "DE",
                "Pat. des Nenners mit Beginn der Chemotherapie innerhalb von 8 Wochen nach OP"
            },
            {
                "EN",
                "Patients of the denominator with beginning of chemotherapy within 8 weeks after surgery"
            }
        };

        public override bool HasCustomDenominator => false;

        public override bool HasDenominator => true;

        public override Dictionary<string, string> DenominatorDescription => new() {
            {
                "DE",
                "Pat. mit einem Kolonkarzinom UICC Stad. III, die eine adjuvante Chemotherapie erhalten haben (= Zähler Kennzahl 23)"
            },
            {
                "EN",
                "Patients with colon carcinoma UICC stage III who received adjuvant chemotherapy (numerator of indicator 23)"
            }
        };

        /// <summary>
        /// The target is met at 80 or more percent; a missing rate means not met.
        /// </summary>
        public override bool IsTargetReached =>
            PercentAchieved.HasValue && PercentAchieved.Value >= 80;

        public override bool IsUnplausible => false;

        public override void ProcessCase(int idx)
        {
            // Set first; the numerator flag is only computed for cases in the denominator.
            _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);

            _caseInNumerator[idx] =
                _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
        }

        private bool IsValidForNumerator(CaseOverview caseOverview)
        {
            // The operation and the chemotherapy are picked independently, each as the earliest of
            // its kind, so the chemotherapy is not tied to any particular operation.
            var firstOperativeSurgery = GetFirstOperativeSurgery(caseOverview);
            // surgeryDate stays null when no qualifying operation was found.
            var surgeryDate = firstOperativeSurgery?.OP_Datum.FromXmlDate();

            var firstAdjuvantChemotherapy = GetFirstAdjuvantChemotherapy(caseOverview);
            var chemotherapyStartDate = firstAdjuvantChemotherapy?.Systemtherapie_Beginn.FromXmlDate();

            var hasSurgeryDate = surgeryDate.HasValue;
            var hasAdjuvantChemotherapy = firstAdjuvantChemotherapy is not null;
            var hasChemotherapyStartDate = chemotherapyStartDate.HasValue;

            // Only an upper bound is applied. A start 56 days after surgery counts and 57 days
            // does not, and a start dated before the surgery also satisfies the comparison.
            var hasTimelyChemotherapyStart = surgeryDate.HasValue &&
                chemotherapyStartDate.HasValue &&
                chemotherapyStartDate.Value <= surgeryDate.Value.AddDays(56);

            return hasSurgeryDate &&
                   hasAdjuvantChemotherapy &&
                   hasChemotherapyStartDate &&
                   hasTimelyChemotherapyStart;
        }

        private bool IsValidForDenominator(CaseOverview caseOverview)
        {
            // Delegates to Kn23's static checks, so any change to Kn23's rules changes this
            // denominator too.
            var isInKn23Denominator = Kn23_AdjuvantChemotherapyColon.IsInDenominator(caseOverview);
            var isInKn23Numerator = Kn23_AdjuvantChemotherapyColon.IsInNumerator(caseOverview);

            return isInKn23Denominator && isInKn23Numerator;
        }

        /// <summary>
        /// Operations without a convertible date are dropped before sorting, so the ! in the sort
        /// key never meets null. OrderBy is stable, so ties keep source order, and the method
        /// returns null when no operation remains.
        /// </summary>
        private static OncoBoxDarmPatientFallOperation? GetFirstOperativeSurgery(
            CaseOverview caseOverview) =>
            caseOverview.OriginalXmlData.Operation
                .Where(o => o.OP_Datum.FromXmlDate().HasValue)
                .Where(o => OpsValueChecker.ValidOperationGroup<OncoBoxDarmPatientFallOperation>(
                    o,
                    OPSCodes.OperativList,
                    x => x.OPS))
                .OrderBy(o => o.OP_Datum.FromXmlDate()!.Value)
                .FirstOrDefault();

        /// <summary>
        /// IsAdjuvantChemotherapy already requires a start date, so the ! in the sort key is never
        /// applied to null. The method returns null when no entry qualifies.
        /// </summary>
        private static OncoBoxDarmPatientFallSystemtherapie? GetFirstAdjuvantChemotherapy(
            CaseOverview caseOverview) =>
            caseOverview.OriginalXmlData.Systemtherapie
                .Where(IsAdjuvantChemotherapy)
                .OrderBy(st => st.Systemtherapie_Beginn.FromXmlDate()!.Value)
                .FirstOrDefault();

        /// <summary>
        /// All conditions except the date are exact, case-sensitive string matches, and an entry
        /// that misses any one of the four is ignored.
        /// </summary>
        private static bool IsAdjuvantChemotherapy(
            OncoBoxDarmPatientFallSystemtherapie systemtherapie)
        {
            var isChemotherapy = systemtherapie.Systemtherapie_Therapieart == "CH";
            var hasStartDate = systemtherapie.Systemtherapie_Beginn.FromXmlDate().HasValue;
            var startsAfterSurgery = systemtherapie.Systemtherapie_Stellung_OP == "A";
            var isAdjuvantIntention = systemtherapie.Systemtherapie_Intention == "K";

            return isChemotherapy &&
                   hasStartDate &&
                   startsAfterSurgery &&
                   isAdjuvantIntention;
        }

        public Kn27_AdjuvantTherapyStartTiming(IReadOnlyList<CaseOverview> cases) : base(cases)
        {
        }
    }
}

/*
 * Computes the study participation indicator. Only the denominator comes from the case list:
 * ProcessCase flags primary-row colon and rectum cases and IsRow_RegrowthWW rectum cases. The
 * numerator is the sum of three enrolment counts over a user-edited list of study entries.
 * BeginEdit snapshots that list, EndEdit recomputes Numerator from it and CancelEdit restores the
 * snapshot. The list is persisted as a JSON string under the key "Studies".
 */
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm.Indicators.Models;
using System.Text.Json;

namespace OncoBox2.Features.Darm._Shared.Services.KeyIndicators;

public class Kn06_StudyParticipationRate : KeyIndicatorBase
{
    public override Guid? UniqueId { get; } = Guid.Parse("F37E207F-D609-40F9-83AA-9C90C0FA213A");

    public override Dictionary<string, string> Name => new()
    {
        { "DE", "Anteil Studienpat." },
        { "EN", "Study Participation Rate" },
    };

    public override Dictionary<string, string> TargetValueDescription => new()
    {
        { "DE", "≥ 5%" },
        { "EN", "≥ 5%" }
    };

    public override Dictionary<string, string> PlausabilityDescription => new()
    {
        { "DE", "---" },
        { "EN", "---" },
    };

    public override bool DoesCalculations { get; } = true;

    public override bool HasCustomNumerator { get; } = true;

    public override Dictionary<string, string> NumeratorDescription => new()
    {
        { "DE", "Pat., die in eine Studie mit Ethikvotum oder kolorektale Präventionsstudie eingebracht wurden" },
        { "EN", "Patients of the CrCC included in a study with ethics vote or colorectal prevention study" }
    };

    public override bool HasCustomDenominator { get; } = false;

    public override bool HasDenominator { get; } = true;

    public override Dictionary<string, string> DenominatorDescription => new()
    {
        { "DE", "Primärfälle gesamt" },
        { "EN", "Total Primary cases" }
    };

    public override bool IsTargetReached
    {
        get
        {
            if (PercentAchieved.HasValue)
            {
                // 5.0 or more passes; with no computed percentage the target counts as missed.
                return PercentAchieved.Value >= 5m;
            }
            return false;
        }
    }

    public override bool IsUnplausible { get; } = false;


    /// <summary>
    /// Working list that edits act on; UpdateStudies, CancelEdit and LoadFromStorage replace it
    /// wholesale.
    /// </summary>
    public List<StudyKN06Model> Studies;

    /// <summary>
    /// Snapshot taken in BeginEdit and read by CancelEdit; empty until the first edit.
    /// </summary>
    public List<StudyKN06Model> oldStudies;


    public Kn06_StudyParticipationRate(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
        // Starts with 50 entries built from the indexes 1 through 50.
        Studies = Enumerable
            .Range(1, 50)
            .Select(i => new StudyKN06Model(i))
            .ToList();

        oldStudies = [];
    }

    public override void ProcessCase(int idx)
    {
        // Only the denominator is set here. Numerator flags stay untouched because the numerator
        // is the study count that UpdateStudies sets.
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        return IsTotalPrimaryCase(caseOverview);
    }

    private static bool IsTotalPrimaryCase(CaseOverview caseOverview)
    {
        var c = caseOverview.BasicData;

        var kol =
            c.IsRow_Primary
            && caseOverview.IsKolon;

        var rekt =
            c.IsRow_Primary
            && caseOverview.IsRektum;

        var rekt_regrowth =
            c.IsRow_RegrowthWW
            && caseOverview.IsRektum;

        return kol || rekt || rekt_regrowth;
    }


    public void UpdateStudies(List<StudyKN06Model> studies)
    {
        static int CountStudies(List<StudyKN06Model> st)
        {
            int numerator = 0;

            st.ForEach(s =>
            {
                // A null count adds 0. For example, a study with 3 own-centre patients, a null
                // after-referral count and 2 other-centre patients contributes 5.
                numerator += (s.PatientsEnrolledAtOwnCenter.HasValue) ? s.PatientsEnrolledAtOwnCenter.Value : 0;
                numerator += (s.PatientsEnrolledAfterReferral.HasValue) ? s.PatientsEnrolledAfterReferral.Value : 0;
                numerator += (s.PatientsEnrolledAtOtherCenter.HasValue) ? s.PatientsEnrolledAtOtherCenter.Value : 0;
            });

            return numerator;
        }

        Numerator = CountStudies(studies);
        // Keeps the passed list itself, so later changes to it by the caller also change Studies.
        Studies = studies;
    }


    private static List<StudyKN06Model> CloneStudies(List<StudyKN06Model> studies)
    {
        var result = new List<StudyKN06Model>();

        foreach (var study in studies)
        {
            // Copies each entry into a new instance, so edits to Studies do not alter the snapshot
            // and vice versa.
            result.Add(new StudyKN06Model(study.Index)
            {
                PartnerName = study.PartnerName,
                NameOfStudy = study.NameOfStudy,
                PatientsEnrolledAtOwnCenter = study.PatientsEnrolledAtOwnCenter,
                PatientsEnrolledAfterReferral = study.PatientsEnrolledAfterReferral,
                PatientsEnrolledAtOtherCenter = study.PatientsEnrolledAtOtherCenter,
            });
        }

        return result;
    }


    public override void BeginEdit()
    {
        if (inEditMode)
        {
            return;
        }

        // The guard above keeps a repeated BeginEdit from overwriting the snapshot taken at the
        // first call.
        oldStudies = CloneStudies(Studies);
        base.BeginEdit();
    }

    public override void EndEdit()
    {
        if (!inEditMode)
        {
            return;
        }

        // Recomputes Numerator from the edited entries before the base class ends the edit.
        UpdateStudies(Studies);
        base.EndEdit();
    }

    public override void CancelEdit()
    {
        if (!inEditMode)
        {
            return;
        }

        Studies = CloneStudies(oldStudies);
        base.CancelEdit();
    }


    public override void SaveToStorage(Dictionary<string, object> store)
    {
        base.SaveToStorage(store);

        var serializedString = JsonSerializer.Serialize(Studies);
        // Stored as a serialized string, which LoadFromStorage casts back to string before
        // deserializing.
        store["Studies"] = serializedString;
    }

    public override void LoadFromStorage(Dictionary<string, object> store)
    {
        base.LoadFromStorage(store);

        // A missing key, a null value or a null deserialization result keeps the current Studies,
        // such as the 50 entries from the constructor.
        if (!store.TryGetValue("Studies", out var stud))
        {
            return;
        }

        if (stud is null)
        {
            return;
        }

        var deserialized = JsonSerializer.Deserialize<List<StudyKN06Model>>((string)stud);

        if (deserialized is not null)
        {
            Studies = deserialized;
        }
    }
}

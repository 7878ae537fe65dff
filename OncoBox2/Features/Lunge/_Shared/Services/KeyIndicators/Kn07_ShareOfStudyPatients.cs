/*
 * Computes the share-of-study-patients indicator. Its denominator comes from case categories,
 * while its numerator comes from an editable table of studies rather than from case data. The
 * constructor seeds the table with 50 numbered rows, and UpdateStudies sums the inclusion counts
 * of all rows into Numerator. Editing follows a begin/end/cancel sequence: BeginEdit snapshots a
 * copy of the table, CancelEdit restores from that snapshot, and EndEdit recomputes the numerator.
 * The table is persisted as a JSON string under the key "Studies" next to the base-class storage.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge.Indicators.Models;
using OncoBox2.Xml.Lunge;
using System.Linq;
using System.Text.Json;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;

public class
Kn07_ShareOfStudyPatients : KeyIndicatorBase
{
    /// <summary>
    /// Working table of studies, replaced as a whole by UpdateStudies, CancelEdit and
    /// LoadFromStorage.
    /// </summary>
    public List<StudyKN07Model> Studies = [];
    public override Guid? UniqueId => Guid.Parse("{F83B445D-AF37-4541-BF27-2F02CB64152C}");

    /// <summary>
    /// Snapshot taken by BeginEdit so that CancelEdit can restore the table as it was.
    /// </summary>
    public List<StudyKN07Model> oldStudies = [];

    public override Dictionary<string, string> Name
        => new() {
            { "DE", "Anteil Studienpat." },
            { "EN", "Share of study patients" } };

    public override Dictionary<string, string> TargetValueDescription => new() {
            { "DE", "≥ 5%" },
            { "EN", "≥ 5%" } };

    public override Dictionary<string, string> PlausabilityDescription => new() {
            { "DE", "---" },
            { "EN", "---" } };

    public override bool DoesCalculations => true;

    public override bool HasCustomNumerator => true;

    public override Dictionary<string, string> NumeratorDescription => new() {
            { "DE", "Pat., die in eine Studie eingebracht wurden" },
            { "EN", "Patients who were included in a study" } };

    public override bool HasCustomDenominator => false;

    public override bool HasDenominator => true;

    public override Dictionary<string, string> DenominatorDescription => new() {
            { "DE", "Primärfälle (= Kennzahl 1a)" },
            { "EN", "Primary cases (= indicator 1a)" } };

    /// <summary>
    /// For example, 5 included patients against 100 primary cases gives 5 percent and reaches the
    /// target.
    /// </summary>
    public override bool IsTargetReached => PercentAchieved.HasValue &&
        PercentAchieved.Value >= 5;

    public override bool IsUnplausible => false;

    

    /// <summary>
    /// Only the denominator flag is set per case, because the numerator is set from the study table
    /// rather than derived from cases.
    /// </summary>
    public override void ProcessCase(int idx)
    {
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
    }

    /// <summary>
    /// Includes the PrimaryOp group and NO, CategoryONPatientKeinGewebe and R; unlike the two
    /// indicators above, F and Unknown are not counted.
    /// </summary>
    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        var case_category = caseOverview.CaseCategory;

        return case_category.In(LungeCaseCategory.PrimaryOp)
            || case_category == LungeCaseCategory.NO
            || case_category == LungeCaseCategory.CategoryONPatientKeinGewebe
            || case_category == LungeCaseCategory.R;
    }

    public Kn07_ShareOfStudyPatients(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
        Studies = [];

        // Each row gets its index, numbered 1 to 50.
        for (int i = 1; i <= 50; i++)
        {
            Studies.Add(new StudyKN07Model(i));
        }
        oldStudies = [];
    }

    /// <summary>
    /// Recomputes Numerator from the given list and then adopts that list as the working table.
    /// </summary>
    public void UpdateStudies(List<StudyKN07Model> studies)
    {
        Numerator = CountStudies(studies);
        Studies = studies;
    }

    /// <summary>
    /// Adds the four inclusion columns of every row, treating null as 0. A row with col3 = 2, col4
    /// = null, col5 = 1 and col6 = 0 contributes 3, and an empty list gives 0.
    /// </summary>
    private int CountStudies(List<StudyKN07Model> studies)
    {
        int numerator = 0;
        studies.ForEach(s =>
        {
            numerator += s.IncludedAtOtherCenter_col6.HasValue ? s.IncludedAtOtherCenter_col6.Value : 0;
            numerator += s.IncludedAtOtherLocation_col4.HasValue ? s.IncludedAtOtherLocation_col4.Value : 0;
            numerator += s.IncludedAtOwnLocation_col3.HasValue ? s.IncludedAtOwnLocation_col3.Value : 0;
            numerator += s.IncludedFromOtherCenter_col5.HasValue ? s.IncludedFromOtherCenter_col5.Value : 0;
        });
        return numerator;
    }
    /// <summary>
    /// Copies each row field by field into new objects, so edits to the working table cannot change
    /// the snapshot and a restored table shares no rows with it.
    /// </summary>
    private List<StudyKN07Model> CloneStudies(List<StudyKN07Model> studies)
    {
        var ret = new List<StudyKN07Model>();
        foreach (var s in studies)
        {
            ret.Add(new StudyKN07Model(s.Index)
            {
                PartnerName = s.PartnerName,
                NameOfStudy = s.NameOfStudy,
                IncludedAtOwnLocation_col3 = s.IncludedAtOwnLocation_col3,
                IncludedAtOtherLocation_col4 = s.IncludedAtOtherLocation_col4,
                IncludedFromOtherCenter_col5 = s.IncludedFromOtherCenter_col5,
                IncludedAtOtherCenter_col6 = s.IncludedAtOtherCenter_col6
            });
        }

        return ret;
    }
    public override void BeginEdit()
    {
        // Repeated BeginEdit calls are ignored, so the first snapshot is kept.
        if (inEditMode) { return; }

        // Clone Studies
        oldStudies = CloneStudies(Studies);

        base.BeginEdit();
    }
    public override void EndEdit()
    {
        if (!inEditMode) { return; }
        // Recomputes Numerator from the edited table before the base class leaves edit mode.
        UpdateStudies(Studies);
        base.EndEdit();
    }
    public override void CancelEdit()
    {
        // Does nothing outside edit mode; otherwise it restores from a fresh copy of the snapshot,
        // which leaves the snapshot itself unchanged for any later cancel.
        if (!inEditMode) { return; }

        // Restore old Studies
        Studies = CloneStudies(oldStudies);

        base.CancelEdit();
    }

    /// <summary>
    /// Studies is stored as a serialized string rather than as objects, which is why
    /// LoadFromStorage casts the value back to string before deserializing.
    /// </summary>
    public override void SaveToStorage(Dictionary<string, object> store)
    {
        base.SaveToStorage(store);

        // Studien speichern als JSON
        store["Studies"] = JsonSerializer.Serialize(Studies);
    }

    /// <summary>
    /// A missing key, a null value or a null deserialization result each leave the current table
    /// unchanged.
    /// </summary>
    public override void LoadFromStorage(Dictionary<string, object> store)
    {
        base.LoadFromStorage(store);

        // Studien laden
        if (!store.TryGetValue("Studies", out var studiesObj))
        {
            // Nichts zu tun
            return;
        }
        if (studiesObj == null)
        {
            // Nichts zu tun
            return;
        }
        var st = JsonSerializer.Deserialize<List<StudyKN07Model>>((string)studiesObj);
        if (st is not null)
        {
            Studies = st;
        }
    }
}

/*
 * Computes study enrolment, whose numerator is summed from a list of study entries instead of from
 * the cases. The constructor seeds 50 empty entries, and ProcessCase still flags denominator cases
 * by category. UpdateStudies recomputes Numerator from the entries. The BeginEdit, EndEdit and
 * CancelEdit overrides keep a deep copy in oldStudies, so an edit session can be committed or
 * rolled back. SaveToStorage and LoadFromStorage persist the entries as JSON under "StudiesBrust",
 * next to the base state.
 */
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Features.Brust.Indicators.Models;
using OncoBox2.Xml.Brust;
using System.Text.Json;

namespace OncoBox2.Features.Brust._Shared.Services.KeyIndicators;

public class Kn11_PatientsEnrolledInAStudy : KeyIndicatorBase
{
    /// <summary>
    /// Holds the current study entries. UpdateStudies, CancelEdit and LoadFromStorage each replace
    /// the whole list instead of changing it in place.
    /// </summary>
    public List<StudyKN11Model> Studies;
    /// <summary>
    /// Holds the snapshot that BeginEdit takes and CancelEdit restores. It stays empty until the
    /// first edit session.
    /// </summary>
    public List<StudyKN11Model> oldStudies;
    public override Guid? UniqueId => Guid.Parse("7CCE85B1-CD2D-4FB8-895D-C6CEAA3F3058");

    public override Dictionary<string, string> Name => new Dictionary<string, string>
    {
        { "DE", "Anteil Studienpat." },
        { "EN", "Patients enrolled in a study" },
    };

    public override Dictionary<string, string> TargetValueDescription => new Dictionary<string, string>
    {
        { "DE", "≥ 5%" },
        { "EN", "≥ 5%" },
    };

    public override Dictionary<string, string> PlausabilityDescription => new Dictionary<string, string>
    {
        { "DE", "> 65%" },
        { "EN", "> 65%" },
    };

    public override bool DoesCalculations => true;

    public override bool HasCustomNumerator => true;

    public override Dictionary<string, string> NumeratorDescription => new Dictionary<string, string>
    {
        { "DE", "Pat. des Nenners, die stationär oder ambulant durch den Sozialdienst beraten wurden" },
        { "EN", "Patients of the denominator who received counselling by social services in an inpatient or outpatient setting" },
    };

    public override bool HasCustomDenominator => false;
    public override bool HasDenominator => true;

    public override Dictionary<string, string> DenominatorDescription => new Dictionary<string, string>
    {
        { "DE", "Primärfallpat. (= Kennzahl 14a) + Pat. mit neuaufgetretenem (Lokal-) Rezidiv und/\u202Foder Fernmetastasen (= Kennzahl 14b) (ohne primär M1 Pat., da bereits in den Primärfällen enthalten)" },
        { "EN", "Primary case pat. (= indicator 14a) + patients with new (local) recurrence and/or distant metastases (= indicator 14b)\r\n(without primary M1 patients, as already included in the primary cases)" },
    };

    public override bool IsTargetReached => PercentAchieved >= 5;

    public override bool IsUnplausible => PercentAchieved > 65;

    public Kn11_PatientsEnrolledInAStudy(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
        Studies = new List<StudyKN11Model>();
        // Indices run from 1 to 50 inclusive, which gives exactly 50 entries.
        for (var i = 1; i <= 50; i++)
        {
            Studies.Add(new StudyKN11Model(i));
        }

        oldStudies = new List<StudyKN11Model>();
    }

    public override void ProcessCase(int idx)
    {
        // Only the denominator flag comes from the case data. Numerator is assigned directly by
        // UpdateStudies.
        _caseInDenominator[idx] = IsValidForDenominator(_cases[idx]);
        _caseInNumerator[idx] = _caseInDenominator[idx] && IsValidForNumerator(_cases[idx]);
    }

    private bool IsValidForNumerator(CaseOverview caseOverview)
    {
        return false;
    }

    private bool IsValidForDenominator(CaseOverview caseOverview)
    {
        // Unlike the screening and counselling indicators, this leaves out category F and accepts
        // only NO, ONV, ONN and R.
        return caseOverview.CaseCategory is BrustCaseCategory.NO or BrustCaseCategory.ONV or BrustCaseCategory.ONN
            || caseOverview.CaseCategory == BrustCaseCategory.R;
    }

    public void UpdateStudies(List<StudyKN11Model> studies)
    {
        // Each of the three nullable counts on an entry adds its value, and a null adds 0. For
        // example, entries (3, null, 2) and (null, 1, null) give a sum of 6.
        var CountStudies = (List<StudyKN11Model> studies) =>
        {
            var sum = 0;
            studies.ForEach((s) =>
            {
                sum += s.PatientsEnrolledAtOwnCenter.HasValue ? s.PatientsEnrolledAtOwnCenter.Value : 0;
                sum += s.PatientsEnrolledAfterReferral.HasValue ? s.PatientsEnrolledAfterReferral.Value : 0;
                sum += s.PatientsEnrolledAtOtherCenter.HasValue ? s.PatientsEnrolledAtOtherCenter.Value : 0;
            });
            return sum;
        };

        Numerator = CountStudies(studies);
        Studies = studies;
    }

    /// <summary>
    /// Builds new StudyKN11Model objects field by field, so changes to the returned entries do not
    /// reach the source entries.
    /// </summary>
    private List<StudyKN11Model> CloneStudies(List<StudyKN11Model> studies)
    {
        var result = new List<StudyKN11Model>();
        foreach (var study in studies)
        {
            result.Add(new StudyKN11Model(study.Index)
            {
                PartnerName = study.PartnerName,
                NameOfStudy = study.NameOfStudy,
                PatientsEnrolledAtOwnCenter = study.PatientsEnrolledAtOwnCenter,
                PatientsEnrolledAfterReferral = study.PatientsEnrolledAfterReferral,
                PatientsEnrolledAtOtherCenter = study.PatientsEnrolledAtOtherCenter
            });
        }
        return result;
    }

    public override void BeginEdit()
    {
        // A second BeginEdit while a session is open returns early, which keeps the snapshot taken
        // by the first call.
        if (inEditMode)
        {
            return;
        }

        oldStudies = CloneStudies(Studies);
        base.BeginEdit();
    }

    public override void EndEdit()
    {
        if (!inEditMode)
        {
            return;
        }

        // Committing recomputes Numerator from the current entries before the base class ends the
        // session.
        UpdateStudies(Studies);

        base.EndEdit();
    }

    public override void CancelEdit()
    {
        if (!inEditMode)
        {
            return;
        }

        // Restores from a fresh copy of the snapshot, so later edits cannot alter oldStudies.
        Studies = CloneStudies(oldStudies);

        base.CancelEdit();
    }

    public override void SaveToStorage(Dictionary<string, object> store)
    {
        base.SaveToStorage(store);
        store["StudiesBrust"] = JsonSerializer.Serialize(Studies);
    }

    public override void LoadFromStorage(Dictionary<string, object> store)
    {
        base.LoadFromStorage(store);
        // A missing key, a null value or a JSON null leaves the current entries unchanged. A
        // stored value that is not a string would fail the cast.
        if (!store.TryGetValue("StudiesBrust", out var json)) return;
        if (json == null) return;
        var loaded = JsonSerializer.Deserialize<List<StudyKN11Model>>((string)json);
        if (loaded == null) return;
        Studies = loaded;
    }
}

/*
 * Computes one quality indicator as a numerator and denominator over a list of cases. Derived
 * classes set per-case flags, and Evaluate counts the flagged cases that pass a filter. In patient
 * mode it counts each patient once. It then derives the percentage and data quality. Sides marked
 * custom keep manually entered values. BeginEdit, EndEdit and CancelEdit wrap manual changes, and
 * a string-keyed dictionary persists those changes.
 */
using OncoBox2.Core;
using OncoBox2.Features._Shared.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OncoBox2.Features._Shared.Indicators;

public abstract class AbstractKeyIndicatorBase<TCase> where TCase : ICaseOverview
{
    /// <summary>
    /// Index-aligned with both flag arrays and with the filter array passed to Evaluate.
    /// </summary>
    protected IReadOnlyList<TCase> _cases;

    public virtual Guid? UniqueId => null;

    public int? Numerator { get; protected set; }
    public int? Denominator { get; protected set; }
    public decimal? PercentAchieved { get; protected set; }
    /// <summary>
    /// A percentage exists only when the indicator has both sides.
    /// </summary>
    public bool HasPercentAchieved => HasNumerator && HasDenominator;
    public DataQualityEnum Quality { get; set; }

    public virtual bool HasNumerator => true;

    public string Explanation { get; set; } = "";
    public string PlannedActions { get; set; } = "";

    /// <summary>
    /// Filled by derived classes and only read by Evaluate.
    /// </summary>
    protected bool[] _caseInNumerator;
    protected bool[] _caseInDenominator;

    /// <summary>
    /// Rebuilt by every Evaluate call and read by the Get...Cases methods.
    /// </summary>
    private List<int> _numeratorCaseIdx = new List<int>();
    private List<int> _denominatorCaseIdx = new List<int>();

    private List<int> _notNumeratorCaseIdx = new List<int>();

    public AbstractKeyIndicatorBase(IReadOnlyList<TCase> cases)
    {
        _cases = cases;
        _caseInNumerator = new bool[cases.Count];
        _caseInDenominator = new bool[cases.Count];
    }

    public virtual bool IndicatorNeedsPatients { get; set; } // if true, only count each patient once

    public virtual void Evaluate(bool[] caseMatchesFilter)
    {
        int numerator = 0;
        int denominator = 0;

        // The sets exist only in patient mode. Every use is guarded by the same flag.
        var existingNumeratorPatients = IndicatorNeedsPatients ? new HashSet<string>() : null;
        var existingDenominatorPatients = IndicatorNeedsPatients ? new HashSet<string>() : null;

        _numeratorCaseIdx.Clear();
        _denominatorCaseIdx.Clear();
        _notNumeratorCaseIdx.Clear();

        for (int idx = 0; idx < _cases.Count; idx++)
        {
            if (caseMatchesFilter[idx])
            {
                if (_caseInNumerator[idx])
                {
                    // A case counts only if its PatientId is new to this side. For example, if
                    // cases 0 and 3 belong to one patient and both are numerator cases, the
                    // numerator is 1 and index 0 is kept.
                    bool add = true;
                    if (IndicatorNeedsPatients)
                    {
                        if (existingNumeratorPatients.Contains(_cases[idx].PatientId))
                            add = false;
                    }
                    if (add)
                    {
                        numerator++;
                        _numeratorCaseIdx.Add(idx);
                    }
                    // The patient is recorded whether or not the case was added.
                    if (IndicatorNeedsPatients)
                        existingNumeratorPatients.Add(_cases[idx].PatientId);
                }

                if (_caseInDenominator[idx])
                {
                    bool add = true;
                    if (IndicatorNeedsPatients)
                    {
                        if (existingDenominatorPatients.Contains(_cases[idx].PatientId))
                            add = false;
                    }
                    if (add)
                    {
                        denominator++;
                        _denominatorCaseIdx.Add(idx);
                    }
                    if (IndicatorNeedsPatients)
                        existingDenominatorPatients.Add(_cases[idx].PatientId);

                    // Outside patient mode, this collects denominator cases that are not in the
                    // numerator.
                    if (!IndicatorNeedsPatients && !_caseInNumerator[idx])
                        _notNumeratorCaseIdx.Add(idx);
                }

                // In patient mode the list is rebuilt after each filtered case as the symmetric
                // difference of the two index lists, numerator-only entries first. For example,
                // numerator {2} and denominator {2, 5} give {5}.
                if (IndicatorNeedsPatients)
                {
                    var caseSet = _numeratorCaseIdx.Except(_denominatorCaseIdx).Concat(
                        _denominatorCaseIdx.Except(_numeratorCaseIdx)).ToList();
                    _notNumeratorCaseIdx = caseSet;
                }
            }
        }

        // Custom sides keep their entered values, and their computed counts are dropped.
        if (!HasCustomNumerator)
            Numerator = numerator;
        if (!HasCustomDenominator)
            Denominator = denominator;
        EvaluatePercentAchieved();
        EvaluateDataQuality();
    }

    protected virtual void EvaluatePercentAchieved()
    {
        // Reset first so that an early return leaves no stale percentage.
        PercentAchieved = null;
        if (!HasPercentAchieved)
            return;

        if (!Numerator.HasValue || !Denominator.HasValue)
            return;

        // A zero denominator yields 0 instead of dividing. For example, 3 of 4 gives 75, and 1 of
        // 3 gives about 33.33.
        PercentAchieved = Denominator.Value == 0 ? 0m : (decimal)Numerator.Value / Denominator.Value * 100.0m;
    }

    /// <summary>
    /// Incomplete when a manually entered side is still empty. Otherwise TargetNotReached, or OK or
    /// OKButUnplausible once the target is reached.
    /// </summary>
    protected virtual void EvaluateDataQuality()
    {
        // Starts as Incomplete, so the early returns leave that value.
        Quality = DataQualityEnum.Incomplete;
        if (HasCustomNumerator && Numerator == null)
            return;
        if (HasCustomDenominator && Denominator == null)
            return;

        Quality = DataQualityEnum.TargetNotReached;
        if (IsTargetReached)
            Quality = IsUnplausible ? DataQualityEnum.OKButUnplausible : DataQualityEnum.OK;
    }

    public abstract Dictionary<string, string> Name { get; }
    public abstract Dictionary<string, string> TargetValueDescription { get; }
    public abstract Dictionary<string, string> PlausabilityDescription { get; }

    /// <summary>
    /// The uppercased language name is the key, so "en" looks up "EN". A missing key falls back to
    /// the "DE" entry, and the indexer throws KeyNotFoundException if that entry is also absent.
    /// </summary>
    public string Translated(IDictionary<string, string> translations, Language language)
    {
        var lang = language.Name.ToUpper();
        if (!translations.TryGetValue(lang, out var result))
            result = translations["DE"];
        return result;
    }

    public abstract bool DoesCalculations { get; }

    public abstract void ProcessCase(int idx);

    /// <summary>
    /// These lists reflect the last Evaluate call and are empty before the first one.
    /// </summary>
    public List<TCase> GetNumeratorCases()
    {
        return _numeratorCaseIdx.Select(x => _cases[x]).ToList();
    }
    public List<TCase> GetDenominatorCases()
    {
        return _denominatorCaseIdx.Select(x => _cases[x]).ToList();
    }
    public List<TCase> GetNotNumeratorCases()
    {
        return _notNumeratorCaseIdx.Select(x => _cases[x]).ToList();
    }

    public bool IsModified { get; set; }
    /// <summary>
    /// Recomputes only the derived values from the current sides, without recounting cases.
    /// </summary>
    public virtual void UpdateValues()
    {
        EvaluatePercentAchieved();
        EvaluateDataQuality();
    }

    /// <summary>
    /// Snapshot taken by BeginEdit and restored by CancelEdit.
    /// </summary>
    protected int? oldNumerator;
    protected int? oldDenominator;
    protected string oldExplanation = "";
    protected string oldPlannedActions = "";
    protected bool inEditMode;

    public virtual void BeginEdit()
    {
        // A repeated BeginEdit keeps the first snapshot.
        if (inEditMode)
            return;
        inEditMode = true;
        oldNumerator = Numerator;
        oldDenominator = Denominator;
        oldExplanation = Explanation;
        oldPlannedActions = PlannedActions;
    }

    public virtual void EndEdit()
    {
        if (!inEditMode)
            return;
        inEditMode = false;
        UpdateValues();
        // Any committed edit marks the indicator as modified, even if nothing changed.
        IsModified = true;
    }

    public virtual void CancelEdit()
    {
        if (!inEditMode)
            return;
        inEditMode = false;
        Numerator = oldNumerator;
        Denominator = oldDenominator;
        Explanation = oldExplanation;
        PlannedActions = oldPlannedActions;
        UpdateValues();
        IsModified = false;
    }

    /// <summary>
    /// Assigns the value without checking it against the denominator.
    /// </summary>
    public virtual void SetNumerator(int? value)
    {
        if (value == null)
            Numerator = null;
        else
            Numerator = value.Value;
    }

    public virtual void SetDenominator(int? value)
    {
        if (value == null)
            Denominator = null;
        else
        {
            // Clamps the numerator down to the new denominator. For example, a numerator of 7 with
            // a new denominator of 5 becomes 5.
            if (HasNumerator && Numerator != null)
                if (Numerator > value.Value)
                    Numerator = value.Value;
            Denominator = value.Value;
        }
    }

    public virtual void SaveToStorage(Dictionary<string, object> store)
    {
        // Stores the runtime type name beside the values. Computed sides are not stored, because
        // Evaluate rebuilds them.
        store["Class"] = GetType().Name;
        if (HasCustomDenominator)
            store["Denominator"] = Denominator;
        if (HasCustomNumerator)
            store["Numerator"] = Numerator;
        store["Explanation"] = Explanation;
        store["PlannedActions"] = PlannedActions;
    }

    public virtual void LoadFromStorage(Dictionary<string, object> store)
    {
        // The as int? pattern turns a stored value that is not a boxed int, or is null, into null.
        // A missing key leaves the side unchanged.
        if (HasCustomDenominator)
            if (store.TryGetValue("Denominator", out var value))
                Denominator = value as int?;
        if (HasCustomNumerator)
            if (store.TryGetValue("Numerator", out var value))
                Numerator = value as int?;
        if (store.TryGetValue("Explanation", out var value2))
            Explanation = value2 as string ?? "";
        if (store.TryGetValue("PlannedActions", out var value3))
            PlannedActions = value3 as string ?? "";
        // Refreshes the percentage and quality from the loaded values.
        UpdateValues();
    }

    /// <summary>
    /// The custom flags decide whether Evaluate overwrites a side and whether storage keeps it.
    /// </summary>
    public abstract bool HasCustomNumerator { get; }
    public abstract Dictionary<string, string> NumeratorDescription { get; }
    public abstract bool HasCustomDenominator { get; }
    public abstract bool HasDenominator { get; }
    public abstract Dictionary<string, string> DenominatorDescription { get; }
    public abstract bool IsTargetReached { get; }
    public abstract bool IsUnplausible { get; }
}

/*
 * Models key quality indicators as numerator and denominator counts with a percentage and a
 * data-quality grade. KeyIndicatorBase counts the cases flagged in _caseInNumerator and
 * _caseInDenominator among those passing a filter, optionally counting each patient once. Sides
 * marked custom take user-entered numbers instead. KeyExpertiseIndicator sums its site-level
 * KeySubindicatorBase children into its own custom values and passes its edit, save and load calls
 * on to them. Edits follow BeginEdit and then EndEdit or CancelEdit, and snapshot fields restore
 * the earlier values on cancel. Storage is a string-keyed dictionary, with the children kept as an
 * array of dictionaries tagged by index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OncoBox2.Core;
using OncoBox2.Features.Lunge._Shared.DataProviders;
using OncoBox2.Features.Lunge._Shared.Models;
using Ardalis.SmartEnum;

namespace OncoBox2.Features.Lunge._Shared.Services;

/// <summary>
/// Parent indicator whose custom numerator and denominator are sums of its subindicators; judging
/// each child's target and plausibility is left to derived classes through IsChildTargetReached and
/// IsChildValueUnplausible.
/// </summary>
public abstract class KeyExpertiseIndicator : KeyIndicatorBase
{
    public abstract IReadOnlyList<KeySubindicatorBase> SubIndicators { get; }

    protected KeyExpertiseIndicator(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }

    public abstract bool IsChildTargetReached(KeySubindicatorBase child);
    public abstract bool IsChildValueUnplausible(KeySubindicatorBase child);

    /// <summary>
    /// Snapshots this indicator and every subindicator, so a later CancelEdit can restore the whole
    /// group.
    /// </summary>
    public override void BeginEdit()
    {
        base.BeginEdit();

        foreach (var subIndicator in SubIndicators)
        {
            subIndicator.BeginEdit();
        }
    }

    /// <summary>
    /// base.CancelEdit already runs UpdateValues (this override) while the children still hold
    /// their edited values, so the group is restored first and recomputed afterwards.
    /// </summary>
    public override void CancelEdit()
    {
        base.CancelEdit();

        foreach (var subIndicator in SubIndicators)
        {
            subIndicator.CancelEdit();
        }

        // Re-sums from the now restored children; without this call the parent would keep sums
        // built from the edited child values.
        UpdateValues();
    }

    /// <summary>
    /// base.EndEdit recomputes and marks this indicator modified; each child is then closed and
    /// marked modified in turn.
    /// </summary>
    public override void EndEdit()
    {
        base.EndEdit();

        foreach (var subIndicator in SubIndicators)
        {
            subIndicator.EndEdit();
        }
    }

    /// <summary>
    /// Recomputes in a fixed order: custom sums from the children, optional flags for empty sites,
    /// each child's percentage and quality, and finally this indicator's own.
    /// </summary>
    public override void UpdateValues()
    {
        // in erster Stufe nur 2. Ebene berechnen, da noch keine anderen Bedingungen besprochen sind
        if (HasNumerator && HasCustomNumerator)
        {
            // Sums only children that have a value; e.g. children 3, null and 5 give 8, while
            // all-null children leave the numerator null rather than 0.
            int numeratorSum = 0;
            var nrAdded = 0;
            foreach (var subIndicator in SubIndicators)
            {
                var subNumerator = subIndicator.Numerator;
                if (subNumerator.HasValue)
                {
                    numeratorSum += subNumerator.Value;
                    nrAdded++;
                }
            }

            if (nrAdded > 0)
            {
                Numerator = numeratorSum;
            }
            else
            {
                Numerator = null;
            }
        }

        // Same summing rule as for the numerator: null only when no child has a denominator.
        if (HasDenominator && HasCustomDenominator)
        {
            int denominatorSum = 0;
            var nrAdded = 0;
            foreach (var subIndicator in SubIndicators)
            {
                var subDenominator = subIndicator.Denominator;
                if (subDenominator.HasValue)
                {
                    denominatorSum += subDenominator.Value;
                    nrAdded++;
                }
            }

            if (nrAdded > 0)
            {
                Denominator = denominatorSum;
            }
            else
            {
                Denominator = null;
            }
        }

        // für Leistungserbringer sollte gelten, dass mind. ein Standort vollständig infos hat, alle andere nichts haben müssen 
        // und alles nur Zähler und kein Nenner haben müssen, sonst wird bei der Berechnung überhaupt nicht berücksichtigt
        var nrEmptyClinicAddresses = 0;
        // A child becomes optional only when all four address fields are empty and it has neither
        // numerator nor denominator; any filled field makes it required.
        foreach (var subIndicator in SubIndicators)
        {
            if (string.IsNullOrEmpty(subIndicator.Clinic) && string.IsNullOrEmpty(subIndicator.StreetAndNo) &&
                string.IsNullOrEmpty(subIndicator.ZipCode) && string.IsNullOrEmpty(subIndicator.Place) &&
                !subIndicator.Numerator.HasValue && !subIndicator.Denominator.HasValue)
            {
                subIndicator.IsOptional = true;
                nrEmptyClinicAddresses++;
            }
            else
            {
                subIndicator.IsOptional = false;
            }
        }

        // If every child is empty, the first one is forced back to required so that at least one
        // site must be filled in; this indexes SubIndicators[0] and so expects at least one child.
        if (nrEmptyClinicAddresses == SubIndicators.Count)
        {
            SubIndicators[0].IsOptional = false;
        }

        // Children are updated after their optional flags are set and before base.UpdateValues, so
        // the parent grades its own sums last.
        foreach (var subIndicator in SubIndicators)
        {
            subIndicator.UpdateValues();
        }

        base.UpdateValues();
    }

    /// <summary>
    /// Each child gets its own dictionary tagged with its position under "index", so
    /// LoadFromStorage matches children by that tag rather than by array order.
    /// </summary>
    public override void SaveToStorage(Dictionary<string, object> store)
    {
        base.SaveToStorage(store);

        var subIndicatorsStores = new Dictionary<string, object>[SubIndicators.Count];
        for (var i = 0; i < SubIndicators.Count; i++)
        {
            subIndicatorsStores[i] = new Dictionary<string, object>();
            subIndicatorsStores[i]["index"] = i;
            SubIndicators[i].SaveToStorage(subIndicatorsStores[i]);
        }

        store["Subindicators"] = subIndicatorsStores;
    }

    /// <summary>
    /// base.LoadFromStorage runs UpdateValues before the children are loaded, so the final
    /// UpdateValues below is what reflects the loaded child values.
    /// </summary>
    public override void LoadFromStorage(Dictionary<string, object> store)
    {
        base.LoadFromStorage(store);
        
        if (!store.TryGetValue("Subindicators", out var subIndicatorsObj))
            return;

        // The Dictionary<string, object>[] written by SaveToStorage passes this test through array
        // covariance; any other shape leaves the children unchanged.
        if (subIndicatorsObj is not object[] subIndicatorsArray)
            return;

        var subIndicatorsStores = subIndicatorsArray
            .Where(x => x is Dictionary<string, object>)
            .Select(x => (Dictionary<string, object>)x);

        // Child i takes the first stored dictionary whose "index" is the int i; entries with a
        // missing or non-int index are skipped, and a child without a match keeps its current
        // values.
        for (var i = 0; i < SubIndicators.Count; i++)
        {
            var subIndicatorsStore = subIndicatorsStores.FirstOrDefault(x =>
            {
                if (!x.TryGetValue("index", out var indexObj))
                    return false;

                if (indexObj is int index)
                    return index == i;

                return false;
            });

            if (subIndicatorsStore != null)
            {
                SubIndicators[i].LoadFromStorage(subIndicatorsStore);
            }
        }

        // Recomputes so the parent's sums, the optional flags and the children's grades use the
        // loaded values.
        UpdateValues();
    }
}

/// <summary>
/// Base for one indicator: holds the case list with per-case numerator and denominator flags, the
/// resulting counts and percentage, a quality grade, free-text explanation and planned actions, and
/// the snapshots used during editing.
/// </summary>
public abstract class KeyIndicatorBase
{
    protected IReadOnlyList<CaseOverview> _cases;

    /// <summary>
    /// Parallel to _cases by index; sized in the constructor and read by Evaluate.
    /// </summary>
    protected bool[] _caseInNumerator;
    protected bool[] _caseInDenominator;

    public enum DataQuality
    {
        Unknown = 0,
        OK = 1,
        Incomplete = 2,
        TargetNotReached = 3,
        OKButUnplausible = 4
    }

    /// <summary>
    /// Translation maps keyed by upper-case language code; Translated falls back to the "DE" entry.
    /// </summary>
    public abstract IDictionary<string, string> Name { get; }
    public abstract IDictionary<string, string> TargetValueDescription { get; }
    public abstract IDictionary<string, string> PlausabilityDescription { get; }

    public abstract bool DoesCalculations { get; }
    public virtual bool HasNumerator { get; } = true;
    public abstract bool HasCustomNumerator { get; }
    public abstract IDictionary<string, string> NumeratorDescription { get; }
    public abstract bool HasCustomDenominator { get; }
    public abstract bool HasDenominator { get; }
    public abstract IDictionary<string, string> DenominatorDescription { get; }

    public abstract bool IsTargetReached { get; }
    public abstract bool IsUnplausible { get; }

    public abstract void ProcessCase(int idx);

    /// <summary>
    /// Null means no value has been entered or computed, which is distinct from 0.
    /// </summary>
    public int? Numerator { get; protected set; } = null;
    public int? Denominator { get; protected set; } = null;
    public decimal? PercentAchieved { get; protected set; } = null;
    /// <summary>
    /// A percentage exists only when the indicator has both a numerator and a denominator.
    /// </summary>
    public bool HasPercentAchieved => HasNumerator && HasDenominator;

    public DataQuality Quality { get; set; } = DataQuality.Unknown;

    public string Explanation { get; set; } = "";
    protected string oldExplanation = "";

    public string PlannedActions { get; set; } = "";
    protected string oldPlannedActions = "";

    /// <summary>
    /// The flag arrays match the case count, so the indices used by Evaluate and by the case
    /// getters are positions in cases.
    /// </summary>
    public KeyIndicatorBase(IReadOnlyList<CaseOverview> cases)
    {
        _cases = cases;
        _caseInNumerator = new bool[cases.Count];
        _caseInDenominator = new bool[cases.Count];
    }

    /// <summary>
    /// When true, Evaluate counts each PatientId at most once in the numerator and at most once in
    /// the denominator.
    /// </summary>
    public virtual bool IndicatorNeedsPatients { get; set; } = false;

    public virtual Guid? UniqueId => null;

    /// <summary>
    /// caseMatchesFilter needs at least _cases.Count entries, and only matching cases count. Counts
    /// are written only for sides without custom values, so user-entered numbers survive
    /// re-evaluation.
    /// </summary>
    public virtual void Evaluate(bool[] caseMatchesFilter)
    {
        var newNumerator = 0;
        var newDenominator = 0;
        HashSet<string>? patientsInNumerator = IndicatorNeedsPatients ? new HashSet<string>() : null;
        HashSet<string>? patientsInDenominator = IndicatorNeedsPatients ? new HashSet<string>() : null;
        // The index lists are rebuilt on every call so the case getters reflect the latest filter.
        _numeratorCaseIdx.Clear();
        _denominatorCaseIdx.Clear();
        _notNumeratorCaseIdx.Clear();

        for (var i = 0; i < _cases.Count; i++)
        {
            if (caseMatchesFilter[i])
            {
                if (_caseInNumerator[i])
                {
                    // With per-patient counting, a later case of an already counted patient is
                    // skipped; e.g. two numerator cases of the same patient add 1 and record only
                    // the first index.
                    var add = true;
                    if (IndicatorNeedsPatients)
                    {
                        if (patientsInNumerator.Contains(_cases[i].PatientId))
                        {
                            add = false;
                        }
                    }

                    if (add)
                    {
                        newNumerator++;
                        _numeratorCaseIdx.Add(i);
                    }

                    if (IndicatorNeedsPatients)
                    {
                        patientsInNumerator.Add(_cases[i].PatientId);
                    }
                }

                if (_caseInDenominator[i])
                {
                    var add = true;
                    if (IndicatorNeedsPatients)
                    {
                        if (patientsInDenominator.Contains(_cases[i].PatientId))
                        {
                            add = false;
                        }
                    }

                    if (add)
                    {
                        newDenominator++;
                        _denominatorCaseIdx.Add(i);
                    }

                    if (IndicatorNeedsPatients)
                    {
                        patientsInDenominator.Add(_cases[i].PatientId);
                    }

                    // Without per-patient counting, the not-in-numerator list holds denominator
                    // cases that lack the numerator flag.
                    if (!IndicatorNeedsPatients && !_caseInNumerator[i])
                    {
                        _notNumeratorCaseIdx.Add(i);
                    }
                }

                // With per-patient counting, the list is instead the symmetric difference of the
                // counted numerator and denominator indices, rebuilt after each matching case;
                // e.g. numerator [1] and denominator [1, 4] give [4].
                if (IndicatorNeedsPatients)
                {
                    var empty = _numeratorCaseIdx.Except(_denominatorCaseIdx).Concat(_denominatorCaseIdx.Except(_numeratorCaseIdx)).ToList();
                    _notNumeratorCaseIdx = empty;
                }
            }
        }

        if (!HasCustomNumerator)
        {
            Numerator = newNumerator;
        }

        if (!HasCustomDenominator)
        {
            Denominator = newDenominator;
        }

        EvaluatePercentAchieved();
        EvaluateDataQuality();
    }

    /// <summary>
    /// Resets to null first, so a missing value or a missing side leaves no stale percentage
    /// behind.
    /// </summary>
    protected virtual void EvaluatePercentAchieved()
    {
        PercentAchieved = null;
        if (!HasPercentAchieved)
            return;

        if (!Numerator.HasValue || !Denominator.HasValue)
            return;

        // A zero denominator yields 0 instead of dividing; e.g. numerator 3 and denominator 4 give
        // 75.
        PercentAchieved = Denominator == 0 ? 0 : Numerator.Value / (decimal)Denominator.Value * 100.0M;
    }

    /// <summary>
    /// Grades Incomplete while a custom value is missing; otherwise TargetNotReached, unless
    /// IsTargetReached holds, in which case OK or OKButUnplausible according to IsUnplausible.
    /// </summary>
    protected virtual void EvaluateDataQuality()
    {
        Quality = DataQuality.Incomplete;
        if (HasCustomNumerator)
        {
            if (!Numerator.HasValue)
                return;
        }

        if (HasCustomDenominator)
        {
            if (!Denominator.HasValue)
                return;
        }

        Quality = DataQuality.TargetNotReached;
        if (IsTargetReached)
        {
            Quality = IsUnplausible ? DataQuality.OKButUnplausible : DataQuality.OK;
        }
    }

    /// <summary>
    /// Looks up the language's Name upper-cased, e.g. "de" becomes "DE"; on a miss it falls back to
    /// "DE", which must then exist or the indexer throws KeyNotFoundException.
    /// </summary>
    public string Translated(IDictionary<string, string> translations, Language language)
    {
        var langueShort = language.Name.ToUpper();
        if (!translations.TryGetValue(langueShort, out var name))
        {
            name = translations["DE"];
        }

        return name;
    }

    /// <summary>
    /// Positions into _cases counted by the last Evaluate; the getters below map them to case
    /// objects.
    /// </summary>
    private List<int> _numeratorCaseIdx = new List<int>();
    private List<int> _denominatorCaseIdx = new List<int>();
    private List<int> _notNumeratorCaseIdx = new List<int>();

    public List<CaseOverview> GetNumeratorCases() => _numeratorCaseIdx.Select(x => _cases[x]).ToList();
    public List<CaseOverview> GetDenominatorCases() => _denominatorCaseIdx.Select(x => _cases[x]).ToList();
    public List<CaseOverview> GetNotNumeratorCases() => _notNumeratorCaseIdx.Select(x => _cases[x]).ToList();

    /// <summary>
    /// Set to true by EndEdit and to false by CancelEdit.
    /// </summary>
    public bool IsModified { get; set; }

    /// <summary>
    /// Recomputes the percentage and grade from the current numerator and denominator without
    /// recounting cases.
    /// </summary>
    public virtual void UpdateValues()
    {
        EvaluatePercentAchieved();
        EvaluateDataQuality();
    }

    protected int? oldNumerator;
    protected int? oldDenominator;
    protected bool inEditMode;

    /// <summary>
    /// A repeated call while editing keeps the first snapshot, so the values CancelEdit restores
    /// are not overwritten.
    /// </summary>
    public virtual void BeginEdit()
    {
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
        IsModified = true;
    }

    /// <summary>
    /// Restores the snapshot, recomputes, and clears IsModified even if an earlier EndEdit had set
    /// it.
    /// </summary>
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
    /// Takes the value as given; the rule that the numerator may not exceed the denominator is
    /// applied only in SetDenominator.
    /// </summary>
    public virtual void SetNumerator(int? value)
    {
        if (!value.HasValue)
        {
            Numerator = null;
            return;
        }

        Numerator = value;
    }

    public virtual void SetDenominator(int? value)
    {
        if (!value.HasValue)
        {
            Denominator = null;
            return;
        }

        // Zähler darf nicht wirklich größer als Nenner sein
        // -> einfach an Nenner anpassen, darauf ist auch der Prozentwert aufgebaut
        if (HasNumerator && Numerator.HasValue && Numerator.Value > value.Value)
        {
            // E.g. a numerator of 7 with a new denominator of 5 is clamped to 5, which keeps the
            // percentage at 100 or below.
            Numerator = value;
        }

        Denominator = value;
    }

    /// <summary>
    /// Numerator and denominator are stored only for custom sides, because computed ones are
    /// rebuilt by Evaluate; "Class" records the runtime type name.
    /// </summary>
    public virtual void SaveToStorage(Dictionary<string, object> store)
    {
        store["Class"] = GetType().Name;

        if (HasCustomDenominator)
        {
            store["Denominator"] = Denominator;
        }

        if (HasCustomNumerator)
        {
            store["Numerator"] = Numerator;
        }

        store["Explanation"] = Explanation;
        store["PlannedActions"] = PlannedActions;
    }

    /// <summary>
    /// Missing keys leave the current values; a stored value that is not an int, such as a boxed
    /// long, becomes null through the as-cast, and a non-string text becomes "".
    /// </summary>
    public virtual void LoadFromStorage(Dictionary<string, object> store)
    {
        if (HasCustomDenominator && store.TryGetValue("Denominator", out var denominatorObj))
        {
            Denominator = denominatorObj as int?;
        }

        if (HasCustomNumerator && store.TryGetValue("Numerator", out var numeratorObj))
        {
            Numerator = numeratorObj as int?;
        }

        if (store.TryGetValue("Explanation", out var explanationObj))
        {
            Explanation = explanationObj as string ?? "";
        }

        if (store.TryGetValue("PlannedActions", out var plannedActionsObj))
        {
            PlannedActions = plannedActionsObj as string ?? "";
        }

        UpdateValues();
    }
}

/// <summary>
/// Site-level child of a KeyExpertiseIndicator: it has no cases, takes its texts and its target and
/// plausibility judgements from Parent, and adds clinic address fields that must all be filled for
/// any grade above Incomplete.
/// </summary>
public abstract class KeySubindicatorBase : KeyIndicatorBase
{
    public abstract IDictionary<string, string> Partner { get; }
    public KeyExpertiseIndicator Parent { get; set; }

    /// <summary>
    /// Uses the German partner name, so Partner must contain a "DE" entry.
    /// </summary>
    public string UniqueKey => Partner["DE"];

    public override IDictionary<string, string> Name => Partner;

    /// <summary>
    /// By default a child carries only a numerator; these switches decide which values are custom,
    /// stored and graded.
    /// </summary>
    public bool WithNumerator { get; set; } = true;
    public bool WithDenominator { get; set; } = false;

    public override bool DoesCalculations => false;
    public override IDictionary<string, string> TargetValueDescription => Parent.TargetValueDescription;
    public override IDictionary<string, string> PlausabilityDescription => Parent.PlausabilityDescription;
    public override bool HasCustomNumerator => WithNumerator;
    public override bool HasNumerator => WithNumerator;
    public override IDictionary<string, string> NumeratorDescription => Parent.NumeratorDescription;
    public override bool HasCustomDenominator => WithDenominator;
    public override bool HasDenominator => WithDenominator;
    public override IDictionary<string, string> DenominatorDescription => Parent.DenominatorDescription;

    /// <summary>
    /// Set by the parent's UpdateValues.
    /// </summary>
    public bool IsOptional { get; set; } = false;

    public string Clinic { get; set; } = "";
    protected string oldClinic = "";
    public string StreetAndNo { get; set; } = "";
    protected string oldStreetAndNo = "";
    public string ZipCode { get; set; } = "";
    protected string oldZipCode = "";
    public string Place { get; set; } = "";
    protected string oldPlace = "";


    /// <summary>
    /// Passes an empty case list, so Evaluate counts nothing and the values come from user input
    /// only.
    /// </summary>
    public KeySubindicatorBase(KeyExpertiseIndicator parent) : base(Array.Empty<CaseOverview>())
    {
        Parent = parent;
    }

    public override void ProcessCase(int idx)
    {
    }

    public override bool IsTargetReached => Parent.IsChildTargetReached(this);

    public override bool IsUnplausible => Parent.IsChildValueUnplausible(this);

    /// <summary>
    /// Any empty address field keeps the grade at Incomplete before the numbers are checked.
    /// </summary>
    protected override void EvaluateDataQuality()
    {
        Quality = DataQuality.Incomplete;

        if (string.IsNullOrEmpty(Clinic) || string.IsNullOrEmpty(StreetAndNo)
                                         || string.IsNullOrEmpty(ZipCode) || string.IsNullOrEmpty(Place))
            return;

        base.EvaluateDataQuality();
    }

    /// <summary>
    /// Snapshots the address before base.BeginEdit sets inEditMode; the early return mirrors the
    /// base guard so a second call keeps the first address snapshot.
    /// </summary>
    public override void BeginEdit()
    {
        if (inEditMode)
            return;

        oldClinic = Clinic;
        oldStreetAndNo = StreetAndNo;
        oldZipCode = ZipCode;
        oldPlace = Place;
        base.BeginEdit();
    }

    /// <summary>
    /// The address is restored before base.CancelEdit recomputes, so the grade uses the restored
    /// address.
    /// </summary>
    public override void CancelEdit()
    {
        if (!inEditMode)
            return;

        Clinic = oldClinic;
        StreetAndNo = oldStreetAndNo;
        ZipCode = oldZipCode;
        Place = oldPlace;
        base.CancelEdit();
    }

    public override void SaveToStorage(Dictionary<string, object> store)
    {
        base.SaveToStorage(store);
        store["Clinic"] = Clinic;
        store["StreetAndNo"] = StreetAndNo;
        store["ZipCode"] = ZipCode;
        store["Place"] = Place;
    }

    /// <summary>
    /// base.LoadFromStorage runs UpdateValues before the address is read, so the grade can lag
    /// until the next UpdateValues, which the parent's LoadFromStorage triggers.
    /// </summary>
    public override void LoadFromStorage(Dictionary<string, object> store)
    {
        base.LoadFromStorage(store);

        if (store.TryGetValue("Clinic", out var clinicObj))
        {
            Clinic = clinicObj as string ?? "";
        }

        if (store.TryGetValue("StreetAndNo", out var streetAndNoObj))
        {
            StreetAndNo = streetAndNoObj as string ?? "";
        }

        if (store.TryGetValue("ZipCode", out var zipCodeObj))
        {
            ZipCode = zipCodeObj as string ?? "";
        }

        if (store.TryGetValue("Place", out var placeObj))
        {
            Place = placeObj as string ?? "";
        }

    }
}

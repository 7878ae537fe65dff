/*
 * Base class for an indicator made up of sub-indicators. Each edit call runs on the base first and
 * is then passed to every child. UpdateValues sums child numerators and denominators into the
 * parent when the parent uses custom values. It also marks children that have no address data and
 * no numbers as optional, always keeping at least one child required. Storage nests each child's
 * data inside the parent's dictionary, tagged with the child's list position.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators.SubIndicators;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;

public abstract class KeyExpertiseIndicator : KeyIndicatorBase
{
    /// <summary>
    /// Subclasses supply the children, and their list order is what the stored "index" values refer
    /// to.
    /// </summary>
    public abstract IReadOnlyList<KeySubindicatorBase> SubIndicators { get; }
    /// <summary>
    /// Children call these from their own IsTargetReached and IsUnplausible, so the target rules
    /// for children live in the parent.
    /// </summary>
    public abstract bool IsChildTargetReached(KeySubindicatorBase child);
    public abstract bool IsChildValueUnplausible(KeySubindicatorBase child);
    protected KeyExpertiseIndicator(IReadOnlyList<CaseOverview> cases) : base(cases)
    { }

    public override void BeginEdit()
	{
		base.BeginEdit();

        foreach (var child in SubIndicators)
        {
            child.BeginEdit();
        }
    }

    public override void CancelEdit()
    {
        base.CancelEdit();

        foreach (var child in SubIndicators)
        {
            child.CancelEdit();
        }

        // Runs after the base and every child have restored their values, so the totals and
        // optional flags are rebuilt from the restored data.
        UpdateValues();
    }

    public override void EndEdit()
    {
        base.EndEdit();

        foreach (var child in SubIndicators)
        {
            child.EndEdit();
        }
    }

    public override void UpdateValues()
    {
        // The parent numerator is the sum of the child numerators that are set. For example, 3,
        // null and 5 give 8. If every child is null, the parent becomes null rather than 0.
        if (HasNumerator && HasCustomNumerator)
        {
            int value = 0;
            int valuesSet = 0;

            foreach (var child in SubIndicators)
            {
                if (child.Numerator != null)
                {
                    value += child.Numerator.Value;
                    valuesSet += 1;
                }
            }

            if (valuesSet > 0) { Numerator = value; }
            else { Numerator = null; }
        }

        // Same summing rule for denominators. One child with 4 and the rest null gives 4.
        if (HasDenominator && HasCustomDenominator)
        {
            int value = 0;
            int valuesSet = 0;

            foreach (var child in SubIndicators)
            {
                if (child.Denominator != null)
                {
                    value += child.Denominator.Value;
                    valuesSet += 1;
                }
            }

            if (valuesSet > 0) { Denominator = value; }
            else { Denominator = null; }
        }

        // A child is optional only when all four address strings are null or empty and it has
        // neither a numerator nor a denominator.
        int optionalChilds = 0;
        foreach (var child in SubIndicators)
        {
            child.IsOptional = string.IsNullOrEmpty(child.Clinic)
                            && string.IsNullOrEmpty(child.StreetAndNo)
                            && string.IsNullOrEmpty(child.ZipCode)
                            && string.IsNullOrEmpty(child.Place)
                            && child.Numerator == null
                            && child.Denominator == null;

            if (child.IsOptional)
            {
                optionalChilds++;
            }
        }

        // Never allow all sub indicators to be optional
        if (optionalChilds == SubIndicators.Count)
        {
            // The first child is the one kept required. With three blank children, the first
            // becomes required and the other two stay optional.
            SubIndicators[0].IsOptional = false;
        }

        // Children recompute only after their optional flag is set. The sums above used the child
        // values as they stood before this call.
        foreach (var child in SubIndicators)
        {
            child.UpdateValues();
        }

		// The base update runs last, once Numerator and Denominator hold the new sums.
		base.UpdateValues();
	}

    public override void SaveToStorage(Dictionary<string, object>? store)
    {
        base.SaveToStorage(store);

        // One dictionary per child, tagged with its list position under "index", all stored
        // together as an array under "Subindicators".
        var subIndicators = new Dictionary<string, object>[SubIndicators.Count];

        for (int idx = 0; idx < SubIndicators.Count; ++idx)
        {
            subIndicators[idx] = new();
            subIndicators[idx]["index"] = idx;
            SubIndicators[idx].SaveToStorage(subIndicators[idx]);
        }

        store["Subindicators"] = subIndicators;
    }

    public override void LoadFromStorage(Dictionary<string, object>? store)
    {
        base.LoadFromStorage(store);

        // If the key is missing or its value is not an object array, the children are left as they
        // are and the UpdateValues at the end is skipped too.
        if (!store.TryGetValue("Subindicators", out object subIndicators)) { return; }

        var subIndicatorsAsArray = subIndicators as object[];
        if (subIndicatorsAsArray == null) { return; }

        var subIndicatorsAsDict = subIndicatorsAsArray.Where(x => x is Dictionary<string, object>).Select(x => (Dictionary<string, object>)x);

        for (int idx = 0; idx < SubIndicators.Count; ++idx)
        {
            // Children are matched by their stored "index", not by array position. Entries without
            // an int index are ignored, the first entry wins for a duplicate index, and a child
            // with no match keeps its current values.
            var child = subIndicatorsAsDict.FirstOrDefault(x =>
            {
                if (!x.TryGetValue("index", out object indexObj)) { return false; }

                int? index = null;
                if (indexObj is int indexAsInt) { index = indexAsInt; }
                else { return false; }

                return index == idx;
            });

            if (child != null)
            {
                SubIndicators[idx].LoadFromStorage(child);
            }
        }

        // Recomputes totals and optional flags from the loaded children.
        UpdateValues();
    }
}

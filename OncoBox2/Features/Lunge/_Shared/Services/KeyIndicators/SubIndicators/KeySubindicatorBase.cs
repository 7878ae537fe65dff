/*
 * Base for a sub-indicator that does not count cases. It starts with an empty case list, does
 * nothing per case, and takes its description texts, target and plausibility from its parent. It
 * adds four address fields that take part in editing, where BeginEdit takes a snapshot that
 * CancelEdit restores, and in storage alongside the base's own data. Its name and unique key both
 * come from the partner dictionary.
 */
using OncoBox2.Features.Lunge._Shared.Models;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators.SubIndicators;

public abstract class KeySubindicatorBase : KeyIndicatorBase
{
    public KeyExpertiseIndicator Parent { get; set; }
    public abstract Dictionary<string, string> Partner { get; }
    /// <summary>
    /// Reads the German partner entry. A partner dictionary without a "DE" key makes this throw
    /// KeyNotFoundException.
    /// </summary>
    public string UniqueKey => Partner["DE"];

    public override Dictionary<string, string> Name => Partner;
    /// <summary>
    /// Defaults to false unless set, while WithNumerator below defaults to true.
    /// </summary>
    public bool WithDenominator { get; set; }

    public override bool DoesCalculations => false;
    public override Dictionary<string, string> TargetValueDescription => Parent.TargetValueDescription;
    public override Dictionary<string, string> PlausabilityDescription => Parent.PlausabilityDescription;

    /// <summary>
    /// Having a numerator and having a custom one are the same flag here, and likewise for the
    /// denominator.
    /// </summary>
    public override bool HasCustomNumerator => WithNumerator;
    public override bool HasNumerator => WithNumerator;
    public override Dictionary<string, string> NumeratorDescription => Parent.NumeratorDescription;

    public override bool HasCustomDenominator => WithDenominator;
    public override bool HasDenominator => WithDenominator;
    public override Dictionary<string, string> DenominatorDescription => Parent.DenominatorDescription;

    /// <summary>
    /// Written by the parent's UpdateValues from the address fields and numbers.
    /// </summary>
    public bool IsOptional { get; set; }

    public string Clinic { get; set; } = "";
    /// <summary>
    /// Each old field holds the value taken at the last BeginEdit, for CancelEdit to restore.
    /// </summary>
    protected string oldClinic = "";

    public string StreetAndNo { get; set; } = "";
    protected string oldStreetAndNo = "";

    public string ZipCode { get; set; } = "";
    protected string oldZipCode = "";

    public string Place { get; set; } = "";
    protected string oldPlace = "";
    public bool WithNumerator { get; set; } = true;


    /// <summary>
    /// Passes an empty case list, so there is never a case for ProcessCase to flag.
    /// </summary>
    public KeySubindicatorBase(KeyExpertiseIndicator parent) : base([])
    {
        Parent = parent;
    }

    public override void ProcessCase(int idx)
    {
    }


    /// <summary>
    /// Both checks are delegated to the parent, with this child passed in.
    /// </summary>
    public override bool IsTargetReached => Parent.IsChildTargetReached(this);
    public override bool IsUnplausible => Parent.IsChildValueUnplausible(this);


    /// <summary>
    /// Quality starts at OK; the base check runs only when all four address fields are
    /// filled, and otherwise the green value stays.
    /// </summary>
    protected override void EvaluateDataQuality()
    {
        Quality = Features._Shared.Indicators.DataQualityEnum.OK;
        if (string.IsNullOrEmpty(Clinic)
            || string.IsNullOrEmpty(StreetAndNo)
            || string.IsNullOrEmpty(ZipCode)
            || string.IsNullOrEmpty(Place))
        {
            return;
        }

        base.EvaluateDataQuality();
    }


	public override void BeginEdit()
	{
        // A second BeginEdit while already editing returns early, so the first snapshot is not
        // overwritten.
        if (inEditMode) { return; }

        oldClinic = Clinic;
        oldStreetAndNo = StreetAndNo;
        oldZipCode = ZipCode;
        oldPlace = Place;

        base.BeginEdit();
    }

	public override void CancelEdit()
	{
        // Without an open edit there is no snapshot to restore, so nothing changes.
        if (!inEditMode) { return; }

        Clinic = oldClinic;
        StreetAndNo = oldStreetAndNo;
        ZipCode = oldZipCode;
        Place = oldPlace;

        base.CancelEdit();
    }

    public override void SaveToStorage(Dictionary<string, object>? store)
    {
        base.SaveToStorage(store);

        // Written after the base call, so these four keys overwrite any entries of the same name
        // the base put there.
        store["Clinic"] = Clinic;
        store["StreetAndNo"] = StreetAndNo;
        store["ZipCode"] = ZipCode;
        store["Place"] = Place;
    }

    public override void LoadFromStorage(Dictionary<string, object>? store)
    {
        base.LoadFromStorage(store);

        // Each key is optional. A missing key keeps the current text, and a value that is not a
        // string becomes an empty string.
        if (store.TryGetValue("Clinic", out object clinicObj)) { Clinic = clinicObj as string ?? ""; }
        if (store.TryGetValue("StreetAndNo", out object streetAndNoObj)) { StreetAndNo = streetAndNoObj as string ?? ""; }
        if (store.TryGetValue("ZipCode", out object zipCodeObj)) { ZipCode = zipCodeObj as string ?? ""; }
        if (store.TryGetValue("Place", out object placeObj)) { Place = placeObj as string ?? ""; }
    }
}

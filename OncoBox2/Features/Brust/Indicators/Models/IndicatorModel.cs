/*
 * Wraps one key indicator object for display, copying its localized texts, counts, percentage,
 * quality label and colour into string and colour properties. UpdateValues first lets the
 * indicator recompute itself and then re-reads every displayed value, so the model only reflects
 * the indicator as of its last call. The edit methods pass through to the indicator, and ending or
 * cancelling an edit refreshes the copies.
 */
using OncoBox2.Core;
using OncoBox2.Features._Shared.Indicators;
using OncoBox2.Features.Brust._Shared.Services.KeyIndicators;

namespace OncoBox2.Features.Brust.Indicators.Models;
public class IndicatorModel
{
    public string Key { get; private set; } = "";
    public string Definition { get; private set; } = "";
    public string TargetDescription { get; private set; } = "";
    public string PlausabilityDescription { get; private set; } = "";
    public string Numerator { get; private set; } = "";
    public string Denominator { get; private set; } = "";
    public string PercentAchieved { get; private set; } = "";
    public string DataQuality { get; private set; } = "";
    public Color DataQualityColor { get; private set; } = Color.Silver;
    public string Explanation { get; private set; } = "";
    public string PlannedActions { get; private set; } = "";
    public KeyIndicatorBase Indicator { get; private set; }
    public int Index { get; private set; }

    public IndicatorModel(int index, string key, KeyIndicatorBase indicator)
    {
        Index = index;
        Key = key;
        Indicator = indicator;
        UpdateValues();
    }

    public void UpdateValues()
    {
        Indicator.UpdateValues();

        var curLang = LanguageHelper.GetCurrentLanguage().Name.ToUpperInvariant();
        // The text tables are indexed by the current culture's name in upper case, so each
        // property holds the text for the active language.
        Definition = Indicator.Name[curLang];
        TargetDescription = Indicator.TargetValueDescription[curLang];
        PlausabilityDescription = Indicator.PlausabilityDescription[curLang];
        // A missing numerator shows as empty, while a missing denominator or percentage shows as
        // "---"; for example a percentage of 87.5 becomes "87.50 %".
        Numerator = Indicator.HasNumerator ? (Indicator.Numerator?.ToString() ?? "") : "";
        Denominator = Indicator.HasDenominator ? (Indicator.Denominator?.ToString() ?? "---") : "---";
        PercentAchieved = Indicator.HasPercentAchieved ? Indicator.PercentAchieved.HasValue ? $"{Indicator.PercentAchieved.Value:F2} %" : "---" : "---";
        DataQuality = GetQualityName(Indicator.Quality);
        DataQualityColor = GetQualityColor(Indicator.Quality);
        Explanation = (Indicator.Explanation ?? "").Trim();
        PlannedActions = (Indicator.PlannedActions ?? "").Trim();
    }

    public void BeginEdit()
    {
        Indicator.BeginEdit();
    }

    /// <summary>
    /// Refreshing after the indicator commits or rolls back keeps the displayed strings in step
    /// with its restored or edited state; BeginEdit needs no refresh because nothing has changed
    /// yet.
    /// </summary>
    public void EndEdit()
    {
        Indicator.EndEdit();
        UpdateValues();
    }

    public void CancelEdit()
    {
        Indicator.CancelEdit();
        UpdateValues();
    }

    /// <summary>
    /// Any quality value not listed maps to "???" here and to Silver in GetQualityColor, which is
    /// also the colour a new model starts with.
    /// </summary>
    public static string GetQualityName(DataQualityEnum quality) => quality switch
    {
        DataQualityEnum.OK => "I.O.",
        DataQualityEnum.Incomplete => "Unvollständig",
        DataQualityEnum.OKButUnplausible => "I.O. (Plausibilität unklar)",
        DataQualityEnum.TargetNotReached => "Sollvorgabe nicht erfüllt",
        _ => "???",
    };

    public static Color GetQualityColor(DataQualityEnum quality) => quality switch
    {
        DataQualityEnum.OK => Color.FromArgb(169, 208, 142),
        DataQualityEnum.Incomplete => Color.FromArgb(255, 51, 0),
        DataQualityEnum.OKButUnplausible => Color.FromArgb(198, 224, 180),
        DataQualityEnum.TargetNotReached => Color.FromArgb(255, 230, 153),
        _ => Color.Silver
    };
}

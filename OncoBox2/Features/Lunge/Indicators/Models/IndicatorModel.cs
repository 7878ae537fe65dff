/*
 * Wraps a key indicator as a row of display strings for the indicator view. The constructor and
 * UpdateValues refresh the indicator, then copy its texts in the current language, its counts,
 * percentage and quality into read-only string and color properties. BeginEdit, EndEdit and
 * CancelEdit forward to the indicator, and the last two re-read all values so the row shows the
 * committed or restored state. The two static quality mappings are shared with SubindicatorModel.
 */
using System.Drawing;
using OncoBox2.Core;
using OncoBox2.Features._Shared.Indicators;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;

namespace OncoBox2.Features.Lunge.Indicators.Models;

public class IndicatorModel
{
    public KeyIndicatorBase Indicator { get; private set; }

    public int Index { get; private set; }

    /// <summary>
    /// Short key that IndicatorService derives from the indicator type name, e.g. "8a" for
    /// Kn08a_FlexibleBronchoscopy.
    /// </summary>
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

    public IndicatorModel(int index, string key, KeyIndicatorBase indicator)
    {
        Index = index;
        Key = key;
        Indicator = indicator;
        UpdateValues();
    }

    public void UpdateValues()
    {
        // The indicator recalculates first so the strings below read its current numbers.
        Indicator.UpdateValues();

        // The uppercased language name is the key into the indicator's multilingual texts, e.g. a
        // name "de" becomes "DE".
        string language = LanguageHelper.GetCurrentLanguage().Name.ToUpperInvariant();

        Definition = Indicator.Name[language];
        TargetDescription = Indicator.TargetValueDescription[language];
        PlausabilityDescription = Indicator.PlausabilityDescription[language];

        // A missing numerator shows as an empty cell, while a missing denominator or percentage
        // below shows "---".
        Numerator = Indicator.HasNumerator && Indicator.Numerator.HasValue
          ? Indicator.Numerator.Value.ToString()
          : "";

        Denominator = Indicator.HasDenominator && Indicator.Denominator.HasValue
            ? Indicator.Denominator.Value.ToString()
            : "---";

        // Formatted with two decimals in the current culture, e.g. 87.5 becomes "87.50 %".
        PercentAchieved = Indicator.HasPercentAchieved && Indicator.PercentAchieved.HasValue
            ? $"{Indicator.PercentAchieved.Value:F2} %"
            : "---";

        DataQuality = GetQualityName(Indicator.Quality);
        DataQualityColor = GetQualityColor(Indicator.Quality);

        // Null texts become empty, and surrounding whitespace is trimmed.
        Explanation = (Indicator.Explanation ?? string.Empty).Trim();
        PlannedActions = (Indicator.PlannedActions ?? string.Empty).Trim();
    }

    #region Begin/End/Cancel

    public void BeginEdit()
    {
        Indicator.BeginEdit();
    }

    public void EndEdit()
    {
        Indicator.EndEdit();
        // Re-read after committing so the row shows the saved values; BeginEdit needs no refresh
        // because nothing has changed yet.
        UpdateValues();
    }

    public void CancelEdit()
    {
        Indicator.CancelEdit();
        UpdateValues();
    }

    #endregion

    public static string GetQualityName(DataQualityEnum quality)
    {
        switch (quality)
        {
            case DataQualityEnum.OK:
                return "I.O.";

            case DataQualityEnum.Incomplete:
                return "Unvollständig";

            case DataQualityEnum.OKButUnplausible:
                return "I.O. (Plausibilität unklar)";

            case DataQualityEnum.TargetNotReached:
                return "Sollvorgabe nicht erfüllt";
        }

        // Any other quality value falls back to "???" here and to Silver in GetQualityColor,
        // matching the property defaults.
        return "???";
    }

    public static Color GetQualityColor(DataQualityEnum quality)
    {
        switch (quality)
        {
            case DataQualityEnum.OK:
                return Color.FromArgb(0xA9, 0xD0, 0x8E);

            case DataQualityEnum.Incomplete:
                return Color.FromArgb(0xFF, 0x33, 0x00);

            case DataQualityEnum.OKButUnplausible:
                return Color.FromArgb(0xC6, 0xE0, 0xB4);

            case DataQualityEnum.TargetNotReached:
                return Color.FromArgb(0xFF, 0xE6, 0x99);
        }

        return Color.Silver;
    }
}

/*
 * Presents one sub-indicator of an expertise indicator as a grid row. Address and text properties
 * pass reads and writes straight through to the wrapped sub-indicator, while partner name, counts,
 * percentage and quality are copied out by UpdateValues, which the constructor calls once. Quality
 * labels and colors reuse IndicatorModel's mappings.
 */
using System.Drawing;
using OncoBox2.Core;
using OncoBox2.Features._Shared.Indicators;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators.SubIndicators;

namespace OncoBox2.Features.Lunge.Indicators.Models;

public class SubindicatorModel
{
    public KeySubindicatorBase Indicator { get; private set; }

    public int Index { get; private set; }

    public string PartnerName { get; private set; } = "";

    /// <summary>
    /// Pass-through, so edits land on the sub-indicator at once without calling UpdateValues.
    /// </summary>
    public string Clinic { get => Indicator.Clinic; set => Indicator.Clinic = value; }

    public string StreetAndNo { get => Indicator.StreetAndNo; set => Indicator.StreetAndNo = value; }

    public string ZipCode { get => Indicator.ZipCode; set => Indicator.ZipCode = value; }

    public string Place { get => Indicator.Place; set => Indicator.Place = value; }

    /// <summary>
    /// Setting this does not reach the sub-indicator, and the next UpdateValues overwrites it.
    /// </summary>
    public int? Numerator { get; set; }

    public int? Denominator { get; set; }

    public string PercentAchieved { get; private set; } = "";

    public string DataQuality { get; private set; } = "";

    public Color DataQualityColor { get; private set; } = Color.Silver;

    public string Explanation { get => Indicator.Explanation; set => Indicator.Explanation = value; }

    public string PlannedActions { get => Indicator.PlannedActions; set => Indicator.PlannedActions = value; }

    public SubindicatorModel(int index, KeySubindicatorBase indicator)
    {
        Index = index;
        Indicator = indicator;
        UpdateValues();
    }

    public void UpdateValues()
    {
        Indicator.UpdateValues();

        string language = LanguageHelper.GetCurrentLanguage().Name.ToUpperInvariant();
        PartnerName = Indicator.Partner[language];
        // Null whenever HasNumerator is false or the indicator holds no value; the denominator
        // below follows the same rule.
        Numerator = Indicator.HasNumerator && Indicator.Numerator.HasValue
          ? Indicator.Numerator.Value
          : new int?();

        Denominator = Indicator.HasDenominator && Indicator.Denominator.HasValue
            ? Indicator.Denominator.Value
            : new int?();

        PercentAchieved = Indicator.HasPercentAchieved && Indicator.PercentAchieved.HasValue
            ? $"{Indicator.PercentAchieved.Value:F2} %"
            : "---";

        // Optional sub-indicators show no quality: blank text and a transparent color instead of
        // the fallback "???" and Silver.
        if (Indicator.IsOptional)
        {
            DataQuality = "";
            DataQualityColor = Color.Transparent;
        }
        else
        {
            DataQuality = IndicatorModel.GetQualityName(Indicator.Quality);
            DataQualityColor = IndicatorModel.GetQualityColor(Indicator.Quality);
        }
    }
}

/*
 * Wraps one key indicator and turns its current values into display strings and a quality color.
 * The constructor and every refresh first ask the indicator to recompute, then read its localized
 * texts, counts and percentage, and map its quality to a German label and a color. Edits are
 * forwarded to the indicator, and ending or cancelling an edit refreshes the strings.
 * StudyKN06Model is a separate holder of study entries with a fixed index and editable fields.
 */
using System.Drawing;
using OncoBox2.Core;
using OncoBox2.Features._Shared.Indicators;
using OncoBox2.Features.Darm._Shared.Services.KeyIndicators;

namespace OncoBox2.Features.Darm.Indicators.Models;

public class IndicatorModel
{
    /// <summary>
    /// Source of every displayed value; the model changes it only through the forwarded edit calls.
    /// </summary>
    public KeyIndicatorBase Indicator { get; private set; }
    
    public int Index { get; private set; }
    public string Key { get; private set; } = "";               // e.g. 11
    public string Definition { get; private set; } = "";        // short description of indicator
    public string TargetDescription { get; private set; } = ""; 
    public string PlausabilityDescription { get; private set; } = "";
    
    
    public string Numerator { get; private set; } = "";
    public string Denominator { get; private set; } = "";
    public string PercentAchieved { get; private set; } = "";

    public string DataQuality { get; private set; } = "";
    public System.Drawing.Color DataQualityColor { get; private set; } = System.Drawing.Color.Silver;

    
    public string Explanation { get; private set; } = ""; // Bewertung
    public string PlannedActions{ get; private set; } = ""; // Maßnahmen

    public IndicatorModel(int index, string key, KeyIndicatorBase indicator)
    {
        Index = index;
        Key = key;
        Indicator = indicator;
        
        // Filled at once so a new model never shows the empty defaults.
        UpdateValues();
    }
    
    public void UpdateValues()
    {
        Indicator.UpdateValues();
        
        // Key into the indicator's localized texts, for example a language named "de" gives "DE".
        string targetLanguage = LanguageHelper.GetCurrentLanguage().Name.ToUpperInvariant();
        
        Definition = Indicator.Name[targetLanguage];
        TargetDescription = Indicator.TargetValueDescription[targetLanguage];
        PlausabilityDescription = Indicator.PlausabilityDescription[targetLanguage];

        // Shows an empty cell when the indicator has no numerator or no value yet, not the "---"
        // used below.
        Numerator = Indicator.HasNumerator ? (Indicator.Numerator.HasValue ? Indicator.Numerator.Value.ToString() : "") : "";
        // Shows the value if there is one, otherwise "---", except that
        // Kn11_TherapeuticColoscopyComplicationRate shows an empty cell in both missing cases.
        Denominator = Indicator.HasDenominator
            ? (Indicator.Denominator.HasValue ? Indicator.Denominator.Value.ToString() : (Indicator is Kn11_TherapeuticColoscopyComplicationRate ? "" : "---"))
            : (Indicator is Kn11_TherapeuticColoscopyComplicationRate ? "" : "---");
        // Two decimals, for example 87.5 becomes "87.50 %" with the current culture's separator;
        // "---" when not applicable or not yet computed.
        PercentAchieved = Indicator.HasPercentAchieved ? (Indicator.PercentAchieved.HasValue
            ? $"{Indicator.PercentAchieved.Value:F2} %"
            : "---") : "---";

        DataQuality = GetQualityName(Indicator.Quality);
        DataQualityColor = GetQualityColor(Indicator.Quality);

        // A null text becomes empty, and surrounding whitespace is dropped.
        Explanation = (Indicator.Explanation ?? "").Trim();
        PlannedActions = (Indicator.PlannedActions ?? "").Trim();
    }
    
    public void BeginEdit()
    {
        Indicator.BeginEdit();
    }

    public void EndEdit()
    {
        Indicator.EndEdit();
        // Refreshes after the commit so the strings show the committed values.
        UpdateValues();
    }

    public void CancelEdit()
    {
        Indicator.CancelEdit();
        // Refreshes so the strings return to the values from before the edit.
        UpdateValues();
    }

    public static string GetQualityName(DataQualityEnum quality)
    {
        // Any value not listed gives "???".
        return quality switch
        {
            DataQualityEnum.OK => "I.O.",
            DataQualityEnum.Incomplete => "Unvollständig",
            DataQualityEnum.OKButUnplausible => "I.O. (Plausibilität unklar)",
            DataQualityEnum.TargetNotReached => "Sollvorgabe nicht erfüllt",
            _ => "???",
        };
    }
    
    public static Color GetQualityColor(DataQualityEnum quality)
    {
        // Any value not listed gives Silver, the same as the property's default.
        return quality switch
        {
            DataQualityEnum.OK => Color.FromArgb(169, 208, 142),
            DataQualityEnum.Incomplete => Color.FromArgb(255, 51, 0),
            DataQualityEnum.OKButUnplausible => Color.FromArgb(198, 224, 180),
            DataQualityEnum.TargetNotReached => Color.FromArgb(255, 230, 153),
            _ => Color.Silver,
        };
    }
}

public class StudyKN06Model
{
    public StudyKN06Model(int index)
    {
        Index = index;
        PartnerName = "";
        NameOfStudy = "";
    }
    
    public int Index { get; private set; }
    public string PartnerName { get; set; }
    public string NameOfStudy { get; set; }
    /// <summary>
    /// Nullable, so a count that was never entered differs from zero.
    /// </summary>
    public int? PatientsEnrolledAtOwnCenter { get; set; }
    public int? PatientsEnrolledAfterReferral { get; set; }
    public int? PatientsEnrolledAtOtherCenter { get; set; }
}

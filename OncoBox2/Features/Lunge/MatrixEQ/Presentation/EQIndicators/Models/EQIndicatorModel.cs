/*
 * Holds one display row of a quality-indicator table: a key, descriptive texts and figures that
 * arrive as ready-made strings, plus a data-quality label and color. The constructor fills the six
 * text fields, and nothing in the class parses or recalculates them. The two static helpers turn a
 * DataQualityEnum value into a German label and a fill color for that row. The edit calls pass
 * straight through to Indicator, so any commit or rollback lives in that object.
 */
using LiteDB;
using OncoBox2.Features._Shared.Indicators;
using OncoBox2.Features.Lunge._Shared.Services;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;
using OncoBox2.Features.Lunge.BasicData.Models;
using OncoBox2.Features.Lunge.MatrixEQ.Presentation._Shared;
using System.Drawing;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators.SubIndicators;

namespace OncoBox2.Features.Lunge.MatrixEQ.Presentation.EQIndicators.Models;

public class EQIndicatorModel
{
    #region access
    
    /// <summary>
    /// The constructor takes fixed figures and assigns no indicator, so this stays null and the
    /// edit calls do nothing.
    /// </summary>
    public KeyIndicatorBase? Indicator { get; private set; }
    
    public string Key { get; private set; } = "";
    
    /// <summary>
    /// Index keeps its default of 0, because no member shown here assigns it.
    /// </summary>
    public int Index { get; private set; } = 0;

    /// <summary>
    /// "Definition"
    /// </summary>
    public string Definition { get; private set; } = "";

    /// <summary>
    /// "Zielbeschreibung"
    /// </summary>
    public string TargetDescription { get; private set; } = "";

    /// <summary>
    /// "Plausibilität"
    /// </summary>
    public string PlausabilityDescription { get; private set; } = "";

    /// <summary>
    /// "Nenner"
    /// </summary>
    public string Numerator { get; private set; } = "";

    /// <summary>
    /// "Zielerreichung in (AbsZahl GesamtAnz)"
    /// </summary>
    public string Denominator { get; private set; } = "";

    /// <summary>
    /// "% erreicht"
    /// </summary>
    public string PercentAchieved { get; private set; } = "";

    /// <summary>
    /// "Datenqualität"
    /// </summary>
    public string DataQuality { get; private set; } = "In Ordnung";

    /// <summary>
    /// Farbe für "Datenqualität"
    /// </summary>
    public Color DataQualityColor { get; private set; } = Color.Silver;

    public string Explanation { get; private set; } = "";

    public string PlannedActions { get; private set; } = "";


    #endregion

    /// <summary>
    /// Stores each argument exactly as given, with no parsing or checks. PercentAchieved is text,
    /// so a value such as "85 %" is shown exactly as passed. Passing null replaces the empty-string
    /// defaults with null.
    /// </summary>
    public EQIndicatorModel(string key, string definition, string targetDescription, string numerator, string denominator, string percentAchieved)
    {
        Key = key;
        Definition = definition;
        TargetDescription = targetDescription;
        Numerator = numerator;
        Denominator = denominator;
        PercentAchieved = percentAchieved;
        
    }

    public void UpdateValues()
    {
      
    }
    
    /// <summary>
    /// Edit calls go to the underlying indicator, if any, which owns the commit and rollback of
    /// changes.
    /// </summary>
    public void BeginEdit()
    {
        Indicator?.BeginEdit();
    }

    public void EndEdit()
    {
        Indicator?.EndEdit();
    }

    public void CancelEdit()
    {
        Indicator?.CancelEdit();
    }

    /// <summary>
    /// Maps each of the four known quality states to a fixed German label. Any other value, such as
    /// an integer cast to the enum, returns "???" instead of throwing. The OK label is "I.O.", not
    /// the longer "In Ordnung" that DataQuality starts with.
    /// </summary>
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
            
            default:
                return "???";
        }
    }

    /// <summary>
    /// The three-argument Color.FromArgb gives fully opaque colors. Unknown states fall back to
    /// Silver, the same value DataQualityColor starts with, so an unmapped state looks the same as
    /// a row whose color was never set.
    /// </summary>
    public static Color GetQualityColor(DataQualityEnum quality)
    {
        switch(quality)
        {
            case DataQualityEnum.OK:
                return Color.FromArgb(0xA9, 0xD0, 0x8E);
            
            case DataQualityEnum.Incomplete:
                return Color.FromArgb(0xff, 0x33, 0x00);

            case DataQualityEnum.OKButUnplausible:
                return Color.FromArgb(0xC6, 0xE0, 0xB4);

            case DataQualityEnum.TargetNotReached:
                return Color.FromArgb(0xff, 0xe6, 0x99);

            default:
                return Color.Silver;
            
        }
    }

}

/*
 * Holds one case as boolean flags grouped into columns and rows, plus an operative-expertise flag
 * with an optional date. Each column exposes a read-only property that ORs its flags, so it is
 * recomputed on every read. Rows are plain settable flags with no derived total. Because this is a
 * record, equality compares only the auto-property values, not the computed column properties.
 */
namespace OncoBox2.Features.Darm._Shared.Models;

/// <summary>
/// Diese Klasse repräsentiert die zugrunde liegende Falldaten.<br/>
/// Sie enthaltenen zudem den <b>Gesamt</b> OP Datum (wenn vorhanden); anderweitige OP Informationen sind in der DarmMain verfügbar. 
/// </summary>
public record CaseBasicData
{
    #region Col_Resection
    public bool IsResection_ONV { get; set; }
    public bool IsResection_ONN { get; set; }
    public bool IsResection_R { get; set; }
    public bool IsResection_RWW { get; set; }
    /// <summary>
    /// True if at least one of the four flags is set. For example, only IsResection_R true gives
    /// true, and all four false gives false.
    /// </summary>
    public bool IsResectionColumn => IsResection_ONV || IsResection_ONN || IsResection_R || IsResection_RWW;
    #endregion

    #region Col_Tve
    public bool IsTve_ONV { get; set; }
    public bool IsTve_ONN { get; set; }
    public bool IsTve_R { get; set; }
    public bool IsTve_RWW { get; set; }
    /// <summary>
    /// Same OR rule as the resection column, over the four Tve flags.
    /// </summary>
    public bool IsTveColumn => IsTve_ONV || IsTve_ONN || IsTve_R || IsTve_RWW;
    #endregion

    #region Col_Emergency
    public bool IsEmergency_ONV { get; set; }
    public bool IsEmergency_ONN { get; set; }
    public bool IsEmergency_R { get; set; }
    public bool IsEmergency_RWW { get; set; }
    public bool IsEmergencyColumn => IsEmergency_ONV || IsEmergency_ONN || IsEmergency_R || IsEmergency_RWW;
    #endregion

    #region Col_Endoscopic

    public bool IsEndoscopic_E { get; set; }
    public bool IsEndoscopic_R { get; set; }
    /// <summary>
    /// This column ORs just two flags.
    /// </summary>
    public bool IsEndoscopicColumn => IsEndoscopic_E || IsEndoscopic_R;
    #endregion

    #region Col_Palliative
    public bool IsPalliative_NO { get; set; }
    public bool IsPalliative_R { get; set; }
    public bool IsPalliativeColumn => IsPalliative_NO || IsPalliative_R;
    #endregion

    #region Col_WatchAndWait
    public bool IsWatchAndWait_WW { get; set; }
    /// <summary>
    /// Simply mirrors its single flag.
    /// </summary>
    public bool IsWatchAndWaitColumn => IsWatchAndWait_WW;
    #endregion

    #region Col_Neoadjuvant
    public bool IsNeoadjuvant_NO { get; set; }
    public bool IsNeoadjuvant_R { get; set; }
    public bool IsNeoadjuvantColumn => IsNeoadjuvant_NO || IsNeoadjuvant_R;
    #endregion

    #region Row_Primary, Row_Rezidiv, Row_RegrowthWW & Row_Fernmetastase
    public bool IsRow_Primary { get; set; }
    /// <summary>
    /// The UICC flags are set independently of IsRow_Primary, and nothing here keeps them
    /// consistent with it.
    /// </summary>
    public bool IsRow_PrimaryUiccI { get; set; }
    public bool IsRow_PrimaryUiccII { get; set; }
    public bool IsRow_PrimaryUiccIII { get; set; }
    public bool IsRow_PrimaryUiccIV { get; set; }
    public bool IsRow_PrimaryUiccOther { get; set; }
    public bool IsRow_Rezidiv { get; set; }
    public bool IsRow_RegrowthWW { get; set; }
    public bool IsRow_Fernmetastase { get; set; }
    #endregion
    
    /// <summary>
    /// Set on its own, not computed from the other row flags.
    /// </summary>
    public bool IsRow_PatGesamt { get; set; } // Patienten-Gesamt ("PG")
    
    public bool IsOperativeExpertise { get; set; }
    /// <summary>
    /// Null means no date. Nothing here ties it to IsOperativeExpertise.
    /// </summary>
    public DateTime? OperativeExpertiseOpDate { get; set; }
}

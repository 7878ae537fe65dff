/*
 * Holds two lookup tables that map the same set of case-list field keys to column captions, one in
 * German and one in English. A caller picks the table for the active language and looks up a key
 * to get its caption. A caption that ends in a superscript marker (¹⁾, ²⁾ or ³⁾) has that same
 * marker in both tables, so a footnote tied to the marker stays valid in either language. A new
 * field needs the same key in both tables, because an indexer lookup of a key that is missing from
 * one of them throws KeyNotFoundException.
 */
namespace OncoBox2.Features.Lunge.CaseList.Models;

/// <summary>
/// Static holder with no instance state. Both tables are public, non-readonly static fields that
/// are initialised once, when the type is first used. Any code can therefore replace or edit them
/// at runtime, and every later reader sees that change.
/// </summary>
public static class CaseListMetadata
{
    /// <summary>
    /// German captions keyed by field identifier. The dictionary uses the default ordinal,
    /// case-sensitive string comparison, so a lookup must match the key exactly. That includes the
    /// doubled underscore in the immune/antibody therapy keys and the letter after the number in
    /// keys such as D25T, D25N and D25M.
    /// </summary>
    public static Dictionary<string, string> Captions_DE = new()
    {
        {"D8_OncoBox_ID",                  "OncoBox-ID"},
        {"D9_Fall_ID",                     "Fall-ID"},
        {"D10_Geburtsjahr",                "Geburtsjahr"},
        {"D11_Geschlecht",                 "Geschlecht"},
        {"D12_Sterbedatum",                "Sterbedatum"},
        {"D13_AnzahlFaelle",               "Anzahl Fälle"},
        {"D15_Zentrumsfall_Primaerfall",   "Zentrumsfall/Primärfall"},

        {"D16_Falldatum_Zaehldatum",       "Falldatum (Zähldatum)"},
        {"H13_Diagnosedatum",              "Diagnosedatum"},
        {"D17_AlterbeiDiagnose",           "Alter bei Diagnose"},

        {"D40_Primaertumor_Lokalrezidiv",  "Primärtumor/Lokalrezidiv"},
        {"D41_Reg_Lymphknoten",            "Reg. Lymphknoten"},
        {"D42_Fernmetastasen",             "Fernmetastase(n)"},
        {"D18_SynchronePrimaertumore",     "Synchrone Primärtumore"},
        {"D19_Krebsvorerkrankung",         "Krebsvorerkrankung"},
        
        {"G32_Komorbiditaeten",            "Komorbiditäten"},

        {"D20_Fallkategorie",              "Fallkategorie"},
        {"D21_ICD_10_Code",                "ICD-10-Code"},
        {"D22_ICD_11_Code",                "ICD-11-Code"},
        {"D23_Lokalisation",               "Lokalisation"},
        {"D24_Risikoklassifizierung",      "Risikoklassifizierung"},
        
        {"D25T_Praeth_T",                  "Präth. T"}, 
        {"D25N_Praeth_N",                  "Präth. N"}, 
        {"D25M_Praeth_M",                  "Präth. M"}, 
        {"D26_Praeth_UICC",                "Präth. UICC"},

        {"D27T_Postop_T",                  "Postop. T"}, 
        {"D27N_Postop_N",                  "Postop. N"}, 
        {"D27M_Postop_M",                  "Postop. M"}, 
        {"D28_Postop_UICC",                "Postop. UICC"},

        {"D29_LokalisationFernmetastasen", "Lokalisation Fernmetastasen"},

        {"D30_Gesamtbeurteilung_Residualstatus", "Ges.-Beurteil. Residualstatus"},
        {"D31_Gesamtbeurteilung_Tumorstatus",    "Ges.-Beurteil. des Tumorstatus"},

        {"D33_AnzahlHistologien",          "Anzahl Histologien"},
        {"D34_Tumortyp",                   "Tumortyp"},

        {"D35_Molekularpathologie",        "Molekularpathologie"},

        {"H8_AnzahlTumorkonferenzen",      "Anzahl Tumorkonferenzen"},
        {"H14_Praeth_Tumorkonferenz",      "Präth. Tumorkonferenz ¹⁾"},
        {"H15_Postop_Tumorkonferenz",      "Postop./Postth. Tumorkonferenz ¹⁾"},

        {"H9_AnzahlOperationen",           "Anzahl Operationen"},
        {"H16D_OP_Datum",                  "OP-Datum ¹⁾"},       
        {"H16C_OPS_Code",                  "OPS-Code ¹⁾"},       
                
        {"H10_AnzahlStrahlentherapien",    "Anzahl Strahlentherapien"},
        {"H17B_BeginnStrahlentherapie",    "Beginn Strahlentherapie ¹⁾"},
        {"H17E_EndeStrahlentherapie",      "Ende Strahlentherapie ¹⁾"},
                
        {"H11_AnzahlChemotherapien",       "Anzahl Chemotherapien"},
        {"H18B_BeginnChemotherapie",       "Beginn Chemotherapie ¹⁾"},
        {"H18E_EndeChemotherapie",         "Ende Chemotherapie ¹⁾"},
        
        {"H19N_BeginnZielgerichteteSubstanzen",   "Beginn Zielgerichtete Substanzen ¹⁾"},
        {"H19E_EndeZielgerichteteSubstanzen",     "Ende Zielgerichtete Substanzen ¹⁾"},

        {"H20B_BeginnImmun__Antikoerpertherapie", "Beginn Immun-/Antikörpertherapie ¹⁾"},
        {"H20E_EndeImmun__Antikoerpertherapie",   "Ende Immun-/Antikörpertherapie ¹⁾"},

        {"H21B_BeginnHormontherapie",      "Beginn Hormontherapie ¹⁾"},
        {"H21E_EndeHormontherapie",        "Ende Hormontherapie ¹⁾"},

        {"H22B_BeginnStammzelltransplantation",   "Beginn Stammzelltransplantation ¹⁾"},
        {"H22E_EndeStammzelltransplantation",     "Ende Stammzelltransplantation ¹⁾"},

        {"H23_Nicht_interventionelleTherapien",   "Nicht-interventionelle Therapie(n)"},

        {"H25_Distressscreening",          "Psychoonko. Distress-Screening"},
        {"H26_BeratungSozialdienst",       "Beratung Sozialdienst"},

        {"H28_Studienname_Einschluss",     "Studienname (Einschluss)"},
        
        {"E38_DatumPostth_Status",         "Datum Postth. Status ²⁾"},
        {"E40_Lokal_postth",               "Primärtumor/Lokalrezidiv (postth.) ²⁾"},
        {"E41_Lymphknoten_postth",         "Lymphknoten (postth.) ²⁾"},
        {"E42_Fernmetastasen_postth",      "Fernmetastasen (postth.) ²⁾"},
        {"E43_Zweittumor_postth",          "Zweittumor (postth.) ²⁾"},
        {"G38_DatumletztesFollow_Up",      "Datum letztes Follow-Up ³⁾"},
        {"G40_Lokal_letztesFU",            "Primärtumor/Lokalrezidiv (letztes FU) ³⁾"},
        {"G41_Lymphknoten_letztesFU",      "Lymphknoten (letztes FU) ³⁾"},
        {"G42_Fernmetastasen_letztesFU",   "Fernmetastasen (letztes FU) ³⁾"},
        {"G43_Zweittumor_letztesFU",       "Zweittumor (letztes FU) ³⁾"},
        {"H40_Lokalrezidiv",               "Lokalrezidiv"},
        {"H41_Lymphknotenrezidiv",         "Lymphknotenrezidiv"},
        {"H42_NeueFernmetastase_Fernmetastasenrezidiv", "Neue Fernmetastase / Fernmetastasenrezidiv"},
        {"H43_Zweittumor",                 "Zweittumor"},

        {"D48_Verwertbarkeit",             "Verwertbarkeit"},
        {"D49_AnzahlDefizite",             "Anzahl Defizite"},
        {"D50_AnzahlHinweise",             "Anzahl Hinweise"},
        {"D51_Falldokumentation",          "Falldokumentation"},
    };

    /// <summary>
    /// English captions under the same keys as the German table, listed in the same order. Some
    /// entries have the same text in both languages, such as the OncoBox-ID, Postop. T/N/M and
    /// Postop. UICC captions, so matching text in both tables does not by itself mean a translation
    /// is missing. TryGetValue on this table returns false, rather than throwing, for a key that
    /// exists only in the German table.
    /// </summary>
    public static Dictionary<string, string> Captions_EN = new()
    {
        {"D8_OncoBox_ID",                  "OncoBox-ID"},
        {"D9_Fall_ID",                     "Case-ID"},
        {"D10_Geburtsjahr",                "Year of birth"},
        {"D11_Geschlecht",                 "Gender"},
        {"D12_Sterbedatum",                "Date of death"},
        {"D13_AnzahlFaelle",               "Number of cases"},
        {"D15_Zentrumsfall_Primaerfall",   "Centre case/Primary case"},

        {"D16_Falldatum_Zaehldatum",       "Date of case (Count date)"},
        {"H13_Diagnosedatum",              "Date of diagnosis"},
        {"D17_AlterbeiDiagnose",           "Age at diagnosis"},

        {"D40_Primaertumor_Lokalrezidiv",  "Primary tumour/local recurrence"},
        {"D41_Reg_Lymphknoten",            "Reg. lymph nodes"},
        {"D42_Fernmetastasen",             "Distant metastases"},
        {"D18_SynchronePrimaertumore",     "Synchronous primary tumours"},
        {"D19_Krebsvorerkrankung",         "Pre-existing cancer"},
        {"G32_Komorbiditaeten",            "Comorbidities"},

        {"D20_Fallkategorie",              "Case category"},
        {"D21_ICD_10_Code",                "ICD-10-code"},
        {"D22_ICD_11_Code",                "ICD-11-code"},
        {"D23_Lokalisation",               "Localisation"},
        {"D24_Risikoklassifizierung",      "Risk classification"},

        {"D25T_Praeth_T",                  "Preth. T"}, 
        {"D25N_Praeth_N",                  "Preth. N"}, 
        {"D25M_Praeth_M",                  "Preth. M"}, 
        {"D26_Praeth_UICC",                "Preth. UICC"},

        {"D27T_Postop_T",                  "Postop. T"}, 
        {"D27N_Postop_N",                  "Postop. N"}, 
        {"D27M_Postop_M",                  "Postop. M"}, 
        {"D28_Postop_UICC",                "Postop. UICC"},
        
        {"D29_LokalisationFernmetastasen", "Localisation distant metastases"},

        {"D30_Gesamtbeurteilung_Residualstatus", "Overall assessment of residual status"},
        {"D31_Gesamtbeurteilung_Tumorstatus",    "Overall assessment of the tumour status"},

        {"D33_AnzahlHistologien",          "Number of histologies"},
        {"D34_Tumortyp",                   "Tumour type"},

        {"D35_Molekularpathologie",        "Molecular pathology"},

        {"H8_AnzahlTumorkonferenzen",      "Number of tumour boards"},
        {"H14_Praeth_Tumorkonferenz",      "Preth. tumour board ¹⁾"},
        {"H15_Postop_Tumorkonferenz",      "Postop./Postth. tumour board ¹⁾"},

        {"H9_AnzahlOperationen",           "Number of surgeries"},
        {"H16D_OP_Datum",                  "Date of surgery ¹⁾"},
        {"H16C_OPS_Code",                  "OPS-code ¹⁾"},

        {"H10_AnzahlStrahlentherapien",    "Number of radiotherapies"},
        {"H17B_BeginnStrahlentherapie",    "Start radiotherapy ¹⁾"},       
        {"H17E_EndeStrahlentherapie",      "End radiotherapy ¹⁾"},

        {"H11_AnzahlChemotherapien",       "Number of chemotherapies"},
        {"H18B_BeginnChemotherapie",       "Start chemotherapy ¹⁾"}, 
        {"H18E_EndeChemotherapie",         "End chemotherapy ¹⁾"}, 
        
        {"H19N_BeginnZielgerichteteSubstanzen",   "Start targeted substances ¹⁾"},
        {"H19E_EndeZielgerichteteSubstanzen",     "End targeted substances ¹⁾"},
        
        {"H20B_BeginnImmun__Antikoerpertherapie", "Start immune/antibody therapy ¹⁾"},
        {"H20E_EndeImmun__Antikoerpertherapie",   "End immune/antibody therapy ¹⁾"},
        
        {"H21B_BeginnHormontherapie",      "Start hormone therapy ¹⁾"},
        {"H21E_EndeHormontherapie",        "End hormone therapy ¹⁾"},
        
        {"H22B_BeginnStammzelltransplantation",   "Start stem cell transplantation ¹⁾"},
        {"H22E_EndeStammzelltransplantation",     "End stem cell transplantation ¹⁾"},
        
        {"H23_Nicht_interventionelleTherapien",   "Non-interventional therapies"},
        
        {"H25_Distressscreening",          "Psycho-onco. distress screening"},
        {"H26_BeratungSozialdienst",       "Social service counseling"},
        
        {"H28_Studienname_Einschluss",     "Name of study (inclusion)"},
        
        {"E38_DatumPostth_Status",         "Date postth. Status ²⁾"},
        {"E40_Lokal_postth",               "Primary tumour/local recurrence (postth.) ²⁾"},
        {"E41_Lymphknoten_postth",         "Lymph nodes (postth.) ²⁾"},
        {"E42_Fernmetastasen_postth",      "Distant metastases (postth.) ²⁾"},
        {"E43_Zweittumor_postth",          "Secondary tumour (postth.) ²⁾"},
        {"G38_DatumletztesFollow_Up",      "Date last follow-up ³⁾"},
        {"G40_Lokal_letztesFU",            "Primary tumor/local recurrence (last FU) ³⁾"},
        {"G41_Lymphknoten_letztesFU",      "Lymph nodes (last FU) ³⁾"},
        {"G42_Fernmetastasen_letztesFU",   "Distant metastases (last FU) ³⁾"},
        {"G43_Zweittumor_letztesFU",       "Secondary tumour (last FU) ³⁾"},
        {"H40_Lokalrezidiv",               "Local recurrence"},
        {"H41_Lymphknotenrezidiv",         "Lymph node recurrence"},
        {"H42_NeueFernmetastase_Fernmetastasenrezidiv", "New distant metastasis/recurrence"},
        {"H43_Zweittumor",                 "Secondary tumour"},

        {"D48_Verwertbarkeit",             "Usability"},
        {"D49_AnzahlDefizite",             "Number of deficits"},
        {"D50_AnzahlHinweise",             "Number of warnings"},
        {"D51_Falldokumentation",          "Case documentation"},
    };
}

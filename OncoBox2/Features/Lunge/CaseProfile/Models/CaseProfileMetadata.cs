/*
 * Holds the shared display settings for the lung case profile: five named colors, German and
 * English caption tables that turn field and section identifiers into header text, and a table
 * that colors follow-up cells by their displayed value. Both caption tables use the same
 * identifiers as keys, so one identifier finds its label in either language. ColorsFollowUp takes
 * its keys from the DE and EN texts of three value sets under OncoBox2.Xml.Lunge and maps both
 * languages of a code to one color, so a cell can be colored from its shown text in either
 * language. All members are public static fields, filled once when the class is first touched.
 */
using System.Collections.Generic;
using System.Drawing;

namespace OncoBox2.Features.Lunge.CaseProfile.Models;

/// <summary>
/// A static class with no methods, so callers read its fields directly. None of the fields is
/// readonly, so a reassignment anywhere replaces that color or table for every later reader.
/// ColorsFollowUp builds its keys by creating value-set objects and indexing their DE and EN
/// dictionaries during type initialization. If a code is missing from one of them, the
/// KeyNotFoundException surfaces as a TypeInitializationException on first use of the class. If two
/// codes produce the same text, the entry written later replaces the earlier one without an error.
/// </summary>
public static class CaseProfileMetadata
{
    // Color Scheme
    public static Color ColorGreen = Color.YellowGreen;
    /// <summary>
    /// ColorOrange marks the "J" answer of the yes/no set and the "R" tumour status in
    /// ColorsFollowUp. Static fields initialize in the order they are written, so the color fields
    /// must stay above ColorsFollowUp. Placed below it, the table would capture Color.Empty, the
    /// default value of the struct.
    /// </summary>
    public static Color ColorOrange = Color.Gold;
    /// <summary>
    /// ColorYellow is shared by three tumour status codes: T, P and N. Color is a struct, so
    /// ColorsFollowUp stores copies, and reassigning this field later changes no entry already in
    /// the table.
    /// </summary>
    public static Color ColorYellow = Color.Yellow;
    /// <summary>
    /// ColorGray covers the "U" answer of the yes/no set and the F, U and X tumour status codes, so
    /// all of those cells render alike.
    /// </summary>
    public static Color ColorGray = Color.LightGray;
    /// <summary>
    /// ColorDarkGray is used once, for vital status code "T". It is darker than the LightGray used
    /// for the other gray codes, so that entry stays distinguishable.
    /// </summary>
    public static Color ColorDarkGray = Color.DarkGray;
    
    
    
    /// <summary>
    /// Keys are field identifiers, most with a letter-and-number prefix, plus plain section and
    /// category names. Values are header texts; the markers ¹⁾ to ³⁾ at the end of some texts are
    /// part of the caption. The indexer initializer assigns rather than adds, so a key written
    /// twice, as D25_Praeth_TNM and D27_Postop_TNM are here, keeps its last value without throwing.
    /// "Empty" maps to a single space, not an empty string.
    /// </summary>
    public static Dictionary<string, string> Captions_DE = new Dictionary<string, string>()
    {
        // D1
        ["D8_OncoBox_ID"] = "OncoBox-ID",
        ["D9_Fall_ID"] = "Fall-ID",
        ["D10_Geburtsjahr"] = "Geburtsjahr",
        ["D11_Geschlecht"] = "Geschlecht",
        ["D12_Sterbedatum"] = "Sterbedatum",
        ["D13_AnzahlFaelle"] = "Anzahl Fälle",
        ["D15_Zentrumsfall_Primaerfall"] = "Zentrumsfall/Primärfall",
        ["D16_Falldatum_Zaehldatum"] = "Falldatum (Zähldatum)",
        ["D17_AlterbeiDiagnose"]= "Alter bei Diagnose",
        ["D18_SynchronePrimaertumore"] = "Synchrone Primärtumore",
        ["D19_Krebsvorerkrankung"] = "Krebsvorerkrankung",
        ["D20_Fallkategorie"] = "Fallkategorie",
        ["D21_ICD_10_Code"] = "ICD-10-Code",
        ["D22_ICD_11_Code"] = "ICD-11-Code",
        ["D23_Lokalisation"] = "Lokalisation",
        ["D24_Risikoklassifizierung"] = "Risikoklassifizierung",
        ["D25_Praeth_TNM"] = "Präth. TNM",
        ["D26_Praeth_UICC"] = "Präth. UICC",
        ["D27_Postop_TNM"] = "Postop. TNM",
        ["D28_Postop_UICC"] = "Postop. UICC",
        ["D29_LokalisationFernmetastasen"] = "Lokalisation Fernmetastasen",
        ["D30_Gesamtbeurteilung_Residualstatus"] = "Ges.-Beurteil. Residualstatus",
        ["D31_Gesamtbeurteilung_Tumorstatus"] = "Ges.-Beurteil. des Tumorstatus",
        ["D33_AnzahlHistologien"] = "Anzahl Histologien",
        ["D34_Tumortyp"] = "Tumortyp",
        ["D35_Molekularpathologie"] = "Molekularpathologie",
        ["D35_MolekularpathologieCaseProfile"] = "Molekularpathologie",
         

        // H1
        ["H8_AnzahlTumorkonferenzen"] = "Anzahl Tumorkonferenzen",
        ["H9_AnzahlOperationen"] =  "Anzahl Operationen",
        ["H10_AnzahlStrahlentherapien"] = "Anzahl Strahlentherapien",
        ["H11_AnzahlChemotherapien"] = "Anzahl Chemotherapien",
        ["H13_Diagnosedatum"] = "Diagnosedatum",
        ["H14_Praeth_Tumorkonferenz"] = "Präth. Tumorkonferenz ¹⁾",
        ["H15_Postop_Tumorkonferenz"] = "Postop./Postth. Tumorkonferenz ¹⁾",
        ["H16_OP_Datum_OPS_Code"] = "OP-Datum (OPS-Code) ¹⁾",
        ["H17_Strahlentherapie"] = "Strahlentherapie ¹⁾",
        ["H18_Chemotherapie"] = "Chemotherapie ¹⁾",
        ["H19_ZielgerichteteSubstanzen"] = "Zielgerichtete Substanzen ¹⁾",
        ["H20_Immun__Antikoerpertherapie"] = "Immun-/Antikörpertherapie ¹⁾",
        ["H21_Hormontherapie"] = "Hormontherapie ¹⁾",
        ["H22_Stammzelltransplantation"] = "Stammzelltransplantation ¹⁾",
        ["H23_Nicht_interventionelleTherapien"] = "Nicht-interventionelle Therapie(n)",
        ["H25_Distressscreening"] = "Psychoonko. Distress-Screening",
        ["H26_BeratungSozialdienst"] = "Beratung Sozialdienst",
        ["H28_Studienname_Einschluss"] = "Studienname (Einschluss)",
        
        // D2
        ["D48_Verwertbarkeit"] =  "Verwertbarkeit",
        ["D49_AnzahlDefizite"] =  "Anzahl Defizite",
        ["D50_AnzahlHinweise"] =  "Anzahl Hinweise",
        ["D51_Falldokumentation"] =  "Falldokumentation",
        ["D25_Praeth_TNM"] = "Präth. TNM",
        ["D27_Postop_TNM"] = "Postop. TNM",
        

        // General
        ["Datum"] = "Datum",

        // Cases
        ["PrimaertumorLokalrezidiv"] = "Primärtumor / Lokalrezidiv",
        ["Lymphknoten"] = "Lymphknoten",
        ["Fernmetastasen"] = "Fernmetastasen",
        ["Zweittumor"] = "Zweittumor",
        ["Tod"] = "Tod",

        // Categories
        ["Stammdaten"] = "Stammdaten",
        ["Diagnose"] = "Diagnose",
        ["Histologie"] = "Histologie",
        ["TumorkonferenzTherapie"] = "Tumorkonferenz / Therapie",
        ["Psychosozial"] = "Psychosozial",
        ["Studien"] = "Studien",

        ["G32_Komorbiditaeten"] = "Komorbiditäten",
        ["Praetherapeutisch"] = "Prätherapeutisch",
        ["Posttherapeutisch"] = "1-Jahres-Follow-Up ²⁾",
        ["LetztesFollowUp"] = "Letztes Follow-Up ³⁾",
        
        ["Ereignis"] = "Ereignis",
        ["BewertungDokumentationsqualitaet"] = "Bewertung Dokumentationsqualität",
        ["Empty"] = " "
    };
    
    /// <summary>
    /// English twin of Captions_DE, with the same keys in the same order. A key added to one table
    /// needs an entry here too, or looking it up by indexer in the other language throws
    /// KeyNotFoundException. The repeated TNM keys behave as in the German table: the last
    /// assignment wins.
    /// </summary>
    public static Dictionary<string, string> Captions_EN = new Dictionary<string, string>()
    {
        // D1
        ["D8_OncoBox_ID"] =  "OncoBox-ID",
        ["D9_Fall_ID"] =  "Case-ID",
        ["D10_Geburtsjahr"] =  "Year of birth",
        ["D11_Geschlecht"] =  "Gender",
        ["D12_Sterbedatum"] =  "Date of death",
        ["D13_AnzahlFaelle"] =  "Numer of cases",
        ["D15_Zentrumsfall_Primaerfall"] =  "Centre case/Primary case",
        ["D16_Falldatum_Zaehldatum"] =  "Date of case (Count date)",
        ["D17_AlterbeiDiagnose"] =  "Age at diagnosis",
        ["D18_SynchronePrimaertumore"] =  "Synchronous primary tumours",
        ["D19_Krebsvorerkrankung"] =  "Pre-existing cancer",
        ["D20_Fallkategorie"] =  "Case category",
        ["D21_ICD_10_Code"] =  "ICD-10-code",
        ["D22_ICD_11_Code"] =  "ICD-11-code",
        ["D23_Lokalisation"] =  "Localisation",
        ["D24_Risikoklassifizierung"] =  "Risk classification",
        ["D25_Praeth_TNM"] =  "Preth. TNM",
        ["D26_Praeth_UICC"] =  "Preth. UICC",
        ["D27_Postop_TNM"] =  "Postop. TNM",
        ["D28_Postop_UICC"] =  "Postop. UICC",
        ["D29_LokalisationFernmetastasen"] =  "Localisation distant metastases",
        ["D30_Gesamtbeurteilung_Residualstatus"] =  "Overall assessment of residual status",
        ["D31_Gesamtbeurteilung_Tumorstatus"] = "Overall assessment of the tumour status",
        ["D33_AnzahlHistologien"] =  "Number of histologies",
        ["D34_Tumortyp"] =  "Tumour type",
        ["D35_Molekularpathologie"] =  "Molecular pathology",
        ["D35_MolekularpathologieCaseProfile"] =  "Molecular pathology",

        // H1
        ["H8_AnzahlTumorkonferenzen"] =  "Number of tumour boards",
        ["H9_AnzahlOperationen"] =  "Number of surgeries",
        ["H10_AnzahlStrahlentherapien"] =  "Number of radiotherapies",
        ["H11_AnzahlChemotherapien"] =  "Number of chemotherapies",
        ["H13_Diagnosedatum"] =  "Date of diagnosis",
        ["H14_Praeth_Tumorkonferenz"] =  "Preth. tumour board ¹⁾",
        ["H15_Postop_Tumorkonferenz"] =  "Postop./Postth. tumour board ¹⁾",
        ["H16_OP_Datum_OPS_Code"] =  "Date of surgery (OPS-code) ¹⁾",
        ["H17_Strahlentherapie"] =  "Radiotherapy ¹⁾",
        ["H18_Chemotherapie"] =  "Chemotherapy ¹⁾",
        ["H19_ZielgerichteteSubstanzen"] =  "Targeted substances ¹⁾",
        ["H20_Immun__Antikoerpertherapie"] =  "Immune/antibody therapy ¹⁾",
        ["H21_Hormontherapie"] =  "Hormone therapy ¹⁾",
        ["H22_Stammzelltransplantation"] =  "Stem cell transplantation ¹⁾",
        ["H23_Nicht_interventionelleTherapien"] =  "Non-interventional therapies",
        ["H25_Distressscreening"] =  "Psycho-onco. distress screening",
        ["H26_BeratungSozialdienst"] =  "Social service counseling",
        ["H28_Studienname_Einschluss"] =  "Name of study (inclusion)",

        // D2
        ["D48_Verwertbarkeit"] =  "Usability",
        ["D49_AnzahlDefizite"] =  "Number of decifits",
        ["D50_AnzahlHinweise"] =  "Number of notes",
        ["D51_Falldokumentation"] =  "Case documentation",
        ["D25_Praeth_TNM"] = "Preth. TNM",
        ["D27_Postop_TNM"] = "Postop. TNM",
        
        // General
        ["Datum"] =  "Date",
        
        // Cases
        ["PrimaertumorLokalrezidiv"] =  "Primary tumour / local recurrence",
        ["Lymphknoten"] =  "Lymph nodes",
        ["Fernmetastasen"] =  "Distant metastases",
        ["Zweittumor"] =  "Secondary tumour",
        ["Tod"] =  "Death",

        // Categories
        ["Stammdaten"] =  "Basic data",
        ["Diagnose"] =  "Diagnosis",
        ["Histologie"] =  "Histology",
        ["TumorkonferenzTherapie"] =  "Tumour board / therapy",
        ["Psychosozial"] =  "Psychosocial",
        ["Studien"] =  "Studies",

        ["G32_Komorbiditaeten"] =  "Comorbidities",
        ["Praetherapeutisch"] =  "Pretherapeutical",
        ["Posttherapeutisch"] =  "1-Year-Follow-Up ²⁾",
        ["LetztesFollowUp"] =  "Last follow-up ³⁾",
        
        ["Ereignis"] =  "Event",
        ["BewertungDokumentationsqualitaet"] =  "Documentation quality assessment",
        ["Empty"] =  " "
    };
    
    
    // Colors Follow-Up
    public static Dictionary<string, Color> ColorsFollowUp = new Dictionary<string, Color>()
    {   
        [new OncoBox2.Xml.Lunge.JaNein_values().DE["J"]] = ColorOrange,
        [new OncoBox2.Xml.Lunge.JaNein_values().EN["J"]] = ColorOrange,
        [new OncoBox2.Xml.Lunge.JaNein_values().DE["N"]] = ColorGreen,
        [new OncoBox2.Xml.Lunge.JaNein_values().EN["N"]] = ColorGreen,
        [new OncoBox2.Xml.Lunge.JaNein_values().DE["U"]] = ColorGray,
        [new OncoBox2.Xml.Lunge.JaNein_values().EN["U"]] = ColorGray,
        
        // Tumorstatus
        [new OncoBox2.Xml.Lunge.Tumorstatus_values().DE["K"]] = ColorGreen,
        [new OncoBox2.Xml.Lunge.Tumorstatus_values().EN["K"]] = ColorGreen,
        [new OncoBox2.Xml.Lunge.Tumorstatus_values().DE["R"]] = ColorOrange,
        [new OncoBox2.Xml.Lunge.Tumorstatus_values().EN["R"]] = ColorOrange,
        [new OncoBox2.Xml.Lunge.Tumorstatus_values().DE["T"]] = ColorYellow,
        [new OncoBox2.Xml.Lunge.Tumorstatus_values().EN["T"]] = ColorYellow,
        [new OncoBox2.Xml.Lunge.Tumorstatus_values().DE["P"]] = ColorYellow,
        [new OncoBox2.Xml.Lunge.Tumorstatus_values().EN["P"]] = ColorYellow,
        [new OncoBox2.Xml.Lunge.Tumorstatus_values().DE["N"]] = ColorYellow,
        [new OncoBox2.Xml.Lunge.Tumorstatus_values().EN["N"]] = ColorYellow,
        [new OncoBox2.Xml.Lunge.Tumorstatus_values().DE["F"]] = ColorGray,
        [new OncoBox2.Xml.Lunge.Tumorstatus_values().EN["F"]] = ColorGray,
        [new OncoBox2.Xml.Lunge.Tumorstatus_values().DE["U"]] = ColorGray,
        [new OncoBox2.Xml.Lunge.Tumorstatus_values().EN["U"]] = ColorGray,
        [new OncoBox2.Xml.Lunge.Tumorstatus_values().DE["X"]] = ColorGray,
        [new OncoBox2.Xml.Lunge.Tumorstatus_values().EN["X"]] = ColorGray,
        
        
        
        // Vitalstatus
        [new OncoBox2.Xml.Lunge.Fields.Patient.Fall.Follow_Up.Vitalstatus.Vitalstatus_values().DE["T"]] = ColorDarkGray,
        [new OncoBox2.Xml.Lunge.Fields.Patient.Fall.Follow_Up.Vitalstatus.Vitalstatus_values().EN["T"]] = ColorDarkGray,
        [new OncoBox2.Xml.Lunge.Fields.Patient.Fall.Follow_Up.Vitalstatus.Vitalstatus_values().DE["L"]] = ColorGreen,
        [new OncoBox2.Xml.Lunge.Fields.Patient.Fall.Follow_Up.Vitalstatus.Vitalstatus_values().EN["L"]] = ColorGreen,
    };
    
}

/*
 * Holds one case's values as a mutable property bag with no logic of its own. Every member is an
 * auto-property with a public getter and setter, so callers can fill and read it in any order.
 * Most text properties start as empty strings, so reading them on a fresh instance gives "" rather
 * than null. The exceptions are the nullable dates and the few strings declared without an
 * initializer, which start as null. Nothing in the class converts between its string and DateTime?
 * members or keeps related values consistent with each other.
 */
using System;

namespace OncoBox2.Features.Darm._Shared.Models
{
    /// <summary>
    /// No constructor is declared, so the compiler supplies a parameterless one. It runs the
    /// property initializers below, and object initializers or setters fill in the rest.
    /// </summary>
    public class CaseData
    {
        /// <summary>
        /// These two dates are typed DateTime? rather than string, so they stay null until assigned
        /// and can be compared or sorted directly without parsing.
        /// </summary>
        public DateTime? CaseDate { get; set; }
        public DateTime? DateDiagnosis { get; set; }
        /// <summary>
        /// These two strings have no initializer, unlike the block that follows. A new instance
        /// therefore holds null here, and code that calls string methods on them must check for
        /// null first.
        /// </summary>
        public string H14_Praeth_Tumorkonferenz { get; set; }
        public string H15_Postop_Tumorkonferenz { get; set; }

        /// <summary>
        /// From here on each string defaults to "". That lets callers concatenate, compare or test
        /// length without null checks until something assigns null explicitly.
        /// </summary>
        public string D8_OncoBox_ID { get; set; } = "";
        public string D9_Fall_ID { get; set; } = "";
        public string D10_Geburtsjahr { get; set; } = "";
        public string D11_Geschlecht { get; set; } = "";
        public string D12_Sterbedatum { get; set; } = "";
        public string D13_AnzahlFaelle { get; set; } = "";
        public string D15_Zentrumsfall_Primaerfall { get; set; } = "";
        public string D16_Falldatum_Zaehldatum { get; set; } = "";
        /// <summary>
        /// This diagnosis value is kept as text and is separate from the DateTime? DateDiagnosis
        /// above. Setting one does not update the other.
        /// </summary>
        public string H13_Diagnosedatum { get; set; } = "";
        public string D17_AlterbeiDiagnose { get; set; } = "";
        public string D40_Primaertumor_Lokalrezidiv { get; set; } = "";
        public string D41_Reg_Lymphknoten { get; set; } = "";
        public string D42_Fernmetastasen { get; set; } = "";
        public string D18_SynchronePrimaertumore { get; set; } = "";
        public string D19_Krebsvorerkrankung { get; set; } = "";
        public string G32_Komorbiditaeten { get; set; } = "";
        public string D20_Fallkategorie { get; set; } = "";
        public string D21_ICD_10_Code { get; set; } = "";
        public string D22_ICD_11_Code { get; set; } = "";
        public string D23_Lokalisation { get; set; } = "";
        public string D24_Risikoklassifizierung { get; set; } = "";
        /// <summary>
        /// The pre-therapy T, N and M parts are stored as separate strings. The combined
        /// D25_Praeth_TNM further down is an independent property, and nothing here builds it from
        /// these parts.
        /// </summary>
        public string D25T_Praeth_T { get; set; } = "";
        public string D25N_Praeth_N { get; set; } = "";
        public string D25M_Praeth_M { get; set; } = "";
        public string D26_Praeth_UICC { get; set; } = "";
        /// <summary>
        /// The post-operative T, N and M parts work the same way as the pre-therapy ones.
        /// D27_Postop_TNM is set on its own and is not derived from them.
        /// </summary>
        public string D27T_Postop_T { get; set; } = "";
        public string D27N_Postop_N { get; set; } = "";
        public string D27M_Postop_M { get; set; } = "";
        public string D28_Postop_UICC { get; set; } = "";
        public string D29_LokalisationFernmetastasen { get; set; } = "";
        public string D30_Gesamtbeurteilung_Residualstatus { get; set; } = "";
        public string D31_Gesamtbeurteilung_Tumorstatus { get; set; } = "";
        public string D33_AnzahlHistologien { get; set; } = "";
        public string D34_Tumortyp { get; set; } = "";
        public string D35_Molekularpathologie { get; set; } = "";
        /// <summary>
        /// This is a second, separate string next to D35_Molekularpathologie. Each holds whatever
        /// is assigned to it, and neither is copied into the other.
        /// </summary>
        public string D35_MolekularpathologieCaseProfile { get; set; } = "";
        public string H8_AnzahlTumorkonferenzen { get; set; } = "";
        public string H9_AnzahlOperationen { get; set; } = "";
        public string H16C_OPS_Code { get; set; } = "";
        public string H10_AnzahlStrahlentherapien { get; set; } = "";
        public string H11_AnzahlChemotherapien { get; set; } = "";
        public string H23_Nicht_interventionelleTherapien { get; set; } = "";
        public string H25_Distressscreening { get; set; } = "";
        public string H26_BeratungSozialdienst { get; set; } = "";
        public string H28_Studienname_Einschluss { get; set; } = "";
        public string E38_DatumPostth_Status { get; set; } = "";
        public string E40_Lokal_postth { get; set; } = "";
        public string E41_Lymphknoten_postth { get; set; } = "";
        public string E42_Fernmetastasen_postth { get; set; } = "";
        public string E43_Zweittumor_postth { get; set; } = "";
        public string G38_DatumletztesFollow_Up { get; set; } = "";
        public string G40_Lokal_letztesFU { get; set; } = "";
        public string G41_Lymphknoten_letztesFU { get; set; } = "";
        public string G42_Fernmetastasen_letztesFU { get; set; } = "";
        public string G43_Zweittumor_letztesFU { get; set; } = "";
        public string H40_Lokalrezidiv { get; set; } = "";
        public string H41_Lymphknotenrezidiv { get; set; } = "";
        public string H42_NeueFernmetastase_Fernmetastasenrezidiv { get; set; } = "";
        public string H43_Zweittumor { get; set; } = "";
        public string D48_Verwertbarkeit { get; set; } = "";
        public string D49_AnzahlDefizite { get; set; } = "";
        public string D50_AnzahlHinweise { get; set; } = "";
        public string D51_Falldokumentation { get; set; } = "";
        /// <summary>
        /// These combined TNM strings are plain stored values. If a caller sets the separate T/N/M
        /// parts but not these, they keep their default "".
        /// </summary>
        public string D25_Praeth_TNM { get; set; } = "";
        public string D27_Postop_TNM { get; set; } = "";

        /// <summary>
        /// Unlike its neighbour on the next line, this date string has no initializer and so starts
        /// as null.
        /// </summary>
        public string H16D_OP_Datum { get; set; }
        public string H16_OP_Datum_OPS_Code { get; set; } = "";
        /// <summary>
        /// Each therapy here is a begin/end pair of DateTime? values plus a text field. The class
        /// does not require the end to follow the begin, and it does not require the text to be
        /// filled when a date is set. Either date may stay null on its own.
        /// </summary>
        public DateTime? H17B_BeginnStrahlentherapie { get; set; }
        public DateTime? H17E_EndeStrahlentherapie { get; set; }
        public string H17_Strahlentherapie { get; set; } = "";
        public DateTime? H18B_BeginnChemotherapie { get; set; }
        public DateTime? H18E_EndeChemotherapie { get; set; }
        public string H18_Chemotherapie { get; set; } = "";
        public DateTime? H19N_BeginnZielgerichteteSubstanzen { get; set; }
        public DateTime? H19E_EndeZielgerichteteSubstanzen { get; set; }
        public string H19_ZielgerichteteSubstanzen { get; set; } = "";
        public DateTime? H20B_BeginnImmun__Antikoerpertherapie { get; set; }
        public DateTime? H20E_EndeImmun__Antikoerpertherapie { get; set; }
        public string H20_Immun__Antikoerpertherapie { get; set; } = "";
        public DateTime? H21B_BeginnHormontherapie { get; set; }
        public DateTime? H21E_EndeHormontherapie { get; set; }
        public string H21_Hormontherapie { get; set; } = "";
        public DateTime? H22B_BeginnStammzelltransplantation { get; set; }
        public DateTime? H22E_EndeStammzelltransplantation { get; set; }
        public string H22_Stammzelltransplantation { get; set; } = "";
        /// <summary>
        /// Several event dates from here on are held as strings rather than DateTime?. Any date
        /// comparison on them needs parsing by the caller.
        /// </summary>
        public string D38_Praeth_Datum { get; set; } = "";
        public string D43_Praeth_Zweittumor { get; set; } = "";
        public string D44_Praeth_Tod { get; set; } = "";
        public string E44_Postth_Tod { get; set; } = "";
        public string G44_LetztesFUTod { get; set; } = "";
        public string H38_EreignisDatum { get; set; } = "";
        public string H44_LetztesFUTod { get; set; } = "";
        public string Datum { get; set; } = "";

        /// <summary>
        /// These unprefixed strings are ordinary stored values with the same "" default. None of
        /// them is computed from the coded properties above.
        /// </summary>
        public string PrimaertumorLokalrezidiv { get; set; } = "";
        public string Lymphknoten { get; set; } = "";
        public string Fernmetastasen { get; set; } = "";
        public string Zweittumor { get; set; } = "";
        public string Tod { get; set; } = "";
        public string Stammdaten { get; set; } = "";
        public string Diagnose { get; set; } = "";
        public string Histologie { get; set; } = "";
        public string TumorkonferenzTherapie { get; set; } = "";
        public string Psychosozial { get; set; } = "";
        public string Studien { get; set; } = "";
        public string Praetherapeutisch { get; set; } = "";
        public string Posttherapeutisch { get; set; } = "";
        public string LetztesFollowUp { get; set; } = "";
        public string Ereignis { get; set; } = "";
        public string BewertungDokumentationsqualitaet { get; set; } = "";
        /// <summary>
        /// This property is a normal settable string despite its name. It starts as "" but can be
        /// assigned any value, null included.
        /// </summary>
        public string Empty { get; set; } = "";
    }
}

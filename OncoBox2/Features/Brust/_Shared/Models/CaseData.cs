/*
 * Holds one case as a flat, mutable set of properties whose names carry letter-and-number
 * prefixes, with no logic or validation of its own. Most values are strings that start empty, so
 * reading them gives an empty string rather than null unless code assigns null. Dates are kept two
 * ways: some as DateTime? and some as plain strings. A few strings are nullable and start as null,
 * which keeps "never set" apart from "set to empty". Related values, such as a combined field and
 * its parts, or a string date and a typed date, sit side by side and are never derived from one
 * another, so callers must fill each one themselves.
 */
using System.Diagnostics.CodeAnalysis;

namespace OncoBox2.Features.Brust._Shared.Models {
    /// <summary>
    /// Turns off the IDE1006 naming-style check for this class, which would otherwise flag the
    /// underscores in names such as D8_OncoBox_ID.
    /// </summary>
    [SuppressMessage("Style", "IDE1006:Benennungsstile")]
    public class CaseData {
        /// <summary>
        /// This string and every later string set to "" start empty, so an empty value and an unset
        /// one look the same.
        /// </summary>
        public string D8_OncoBox_ID { get; set; } = "";
        public string D9_Fall_ID { get; set; } = "";
        public string D10_Geburtsjahr { get; set; } = "";
        public string D11_Geschlecht { get; set; } = "";
        public string D12_Sterbedatum { get; set; } = "";
        public string D13_AnzahlFaelle { get; set; } = "";
        public string D15_Zentrumsfall_Primaerfall { get; set; } = "";
        public string D16_Falldatum_Zaehldatum { get; set; } = "";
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
        public string D25T_Praeth_T { get; set; } = "";
        public string D25N_Praeth_N { get; set; } = "";
        public string D25M_Praeth_M { get; set; } = "";
        public string D26_Praeth_UICC { get; set; } = "";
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
        /// Two separate properties share the D35 prefix, so looking a field up by its prefix alone
        /// would match both.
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
        /// Typed dates that start as null and are kept apart from the string fields
        /// D16_Falldatum_Zaehldatum and H13_Diagnosedatum; setting one does not change the other.
        /// </summary>
        public DateTime? CaseDate { get; set; } = null;
        public DateTime? DateDiagnosis { get; set; } = null;
        /// <summary>
        /// A combined value kept alongside the T, N and M parts (D25T, D25N, D25M and D27T, D27N,
        /// D27M); nothing builds it from those parts, so it stays "" until assigned.
        /// </summary>
        public string D25_Praeth_TNM { get; set; } = "";
        public string D27_Postop_TNM { get; set; } = "";
        /// <summary>
        /// Unlike the other strings, these three are nullable and start as null, so null means
        /// never set while "" means set to empty.
        /// </summary>
        public string? H14_Praeth_Tumorkonferenz { get; set; } = null;
        public string? H15_Postop_Tumorkonferenz { get; set; } = null;
        public string? H16D_OP_Datum { get; set; } = null;
        /// <summary>
        /// A separate string next to H16D_OP_Datum and H16C_OPS_Code; it is not built from them and
        /// starts as "".
        /// </summary>
        public string H16_OP_Datum_OPS_Code { get; set; } = "";
        /// <summary>
        /// Each therapy from here to H22 is a string followed by a begin and an end DateTime?, both
        /// null at first; nothing checks that begin comes before end or that dates appear only when
        /// the string is filled, so H17B can be set while H17E stays null.
        /// </summary>
        public string H17_Strahlentherapie { get; set; } = "";
        public DateTime? H17B_BeginnStrahlentherapie { get; set; } = null;
        public DateTime? H17E_EndeStrahlentherapie { get; set; } = null;
        public string H18_Chemotherapie { get; set; } = "";
        public DateTime? H18B_BeginnChemotherapie { get; set; } = null;
        public DateTime? H18E_EndeChemotherapie { get; set; } = null;
        public string H19_ZielgerichteteSubstanzen { get; set; } = "";
        public DateTime? H19N_BeginnZielgerichteteSubstanzen { get; set; } = null;
        public DateTime? H19E_EndeZielgerichteteSubstanzen { get; set; } = null;
        public string H20_Immun__Antikoerpertherapie { get; set; } = "";
        public DateTime? H20B_BeginnImmun__Antikoerpertherapie { get; set; } = null;
        public DateTime? H20E_EndeImmun__Antikoerpertherapie { get; set; } = null;
        public string H21_Hormontherapie { get; set; } = "";
        public DateTime? H21B_BeginnHormontherapie { get; set; } = null;
        public DateTime? H21E_EndeHormontherapie { get; set; } = null;
        public string H22_Stammzelltransplantation { get; set; } = "";
        public DateTime? H22B_BeginnStammzelltransplantation { get; set; } = null;
        public DateTime? H22E_EndeStammzelltransplantation { get; set; } = null;
        /// <summary>
        /// A date held as a string, unlike the typed therapy dates above, so any parsing falls to
        /// whoever reads it.
        /// </summary>
        public string D38_Praeth_Datum { get; set; } = "";
        public string D43_Praeth_Zweittumor { get; set; } = "";
        public string D44_Praeth_Tod { get; set; } = "";
        public string E44_Postth_Tod { get; set; } = "";
        public string G44_LetztesFUTod { get; set; } = "";
        public string H38_EreignisDatum { get; set; } = "";
        public string H44_LetztesFUTod { get; set; } = "";
        /// <summary>
        /// From here on the properties carry no code prefix; they are plain strings that start as
        /// "", like the prefixed ones.
        /// </summary>
        public string Datum { get; set; } = "";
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
        /// An ordinary settable property like the others, not a shared constant; each instance
        /// keeps its own value, starting as "".
        /// </summary>
        public string Empty { get; set; } = "";
    }
}

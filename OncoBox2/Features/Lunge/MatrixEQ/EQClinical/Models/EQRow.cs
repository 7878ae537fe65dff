/*
 * Holds one row of the clinical result-quality matrix: the follow-up corridor it belongs to, its
 * label texts, each count as a ready-to-show string, the computed follow-up rate, and per count
 * the cases behind it in MatrixData.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.EQEvaluators;
namespace OncoBox2.Features.Lunge.MatrixEQ.EQClinical.Models
{
    public class EQRow
    {
        /// <summary>
        /// Numeric rate computed from the follow-up counts, with FollowUpQuoteProzent holding its
        /// display text; it stays 0 when a row is not filled.
        /// </summary>
        public decimal FollowUpQuote { get; set; }
        public EQCorridor EQCorridor { get; set; } = EQCorridor.Default;
        public string FollowUpStichtagsbetrachtung { get; set; } = "";
        public string RelevanteNachsorgejahr { get; set; } = "";
        public string FalldatumIn { get; set; } = "";
        /// <summary>
        /// Count fields start as empty strings, so a row left unfilled shows blank cells rather
        /// than 0.
        /// </summary>
        public string Gesamt { get; set; } = "";
        public string PrimaerfaelleGesamt { get; set; } = "";
        public string UICC_I { get; set; } = "";
        public string UICC_II { get; set; } = "";
        public string UICC_III { get; set; } = "";
        public string UICC_IV { get; set; } = "";
        public string NichtZuzuordnen { get; set; } = "";
        public string NichtPrimaerfaelleGesamt { get; set; } = "";
        public string GrundgesamtheitFollowUp { get; set; } = "";
        public string FollowUpKlinischesRegisterPassiv { get; set; } = "";
        public string FollowUpKlinischesRegisterAktiv { get; set; } = "";
        public string FollowUpZentrumOderUnbekannt { get; set; } = "";
        public string KeineRueckmeldung { get; set; } = "";
        public string FollowUpQuoteProzent { get; set; } = "";
        public string FaelleGesamtMitFollowUp { get; set; } = "";
        public string DavonPostthTumorfrei { get; set; } = "";
        public string DavonPostthNichtTumorfrei { get; set; } = "";
        public string MitProgression { get; set; } = "";
        public string MindestensEinEreignisXAA { get; set; } = "";
        public string Lokalrezidiv { get; set; } = "";
        public string Lymphknotenrezidiv { get; set; } = "";
        public string NeueFernmetastasen { get; set; } = "";
        public string Zweittumor { get; set; } = "";
        public string VerstorbenMitEreignis { get; set; } = "";
        public string VerstorbenOhneEreignis { get; set; } = "";
        /// <summary>
        /// Keyed by the name of the matching count property, so a grid column's FieldName finds the
        /// case list for that cell; it stays empty for rows without counts.
        /// </summary>
        public Dictionary<string, List<CaseOverview>> MatrixData { get; set; } = [];
    }
}

using System.Collections.Generic;
using OncoBox2.Features.Brust._Shared.Models;

namespace OncoBox2.Features.Brust.MatrixEQ.Presentation.EQPerformance.Models
{
    /// <summary>
    /// Represents a single row in the EQ-Matrix, supporting two sets of columns:
    /// - Follow-Up (FU) columns for the “FU Matrix”
    /// - Primary Tumor columns (UICC etc.) for the “Primary Tumor Matrix”
    /// Non-applicable columns are left empty.
    /// </summary>

    public class EQRow
    {

// -----------------------------------------------------
// COMMON ROW PROPERTY / FIRST COLUMN
// -----------------------------------------------------
        public string FollowUpStichtagsbetrachtung { get; set; } = null!;
        /// <summary>
        /// Every string column starts as null at runtime. The null-forgiving initialiser only
        /// silences the compiler, so code reading a row must cope with columns that were never set.
        /// </summary>
        public string FalldatumIn { get; set; } = null!;


// -----------------------------------------------------
// PRIMARY TUMOR COLUMNS
// -----------------------------------------------------
        public string Gesamt { get; set; } = null!; // "Gesamt"
        /// <summary>
        /// A row filled only for the follow-up matrix keeps these primary-tumour columns at null
        /// unless they are set explicitly.
        /// </summary>
        public string PrimaerfaelleGesamt { get; set; } = null!; // "Primärfälle gesamt"
        public string UICC_I { get; set; } = null!;
        public string UICC_II { get; set; } = null!;
        public string UICC_III { get; set; } = null!;
        public string UICC_IV { get; set; } = null!;
        public string NichtZuzuordnen { get; set; } = null!;
        public string NichtPrimaerfaelleGesamt { get; set; } = null!; // "Nicht Primärfälle gesamt"


// -----------------------------------------------------
// FOLLOW-UP COLUMNS
// -----------------------------------------------------
        public string GrundgesamtheitFollowUp { get; set; } = null!; // "Grundgesamtheit Follow-Up"
        /// <summary>
        /// Follow-up columns are plain strings too. Nothing here ties them to
        /// GrundgesamtheitFollowUp, so any totals must be worked out by the code that fills the
        /// row.
        /// </summary>
        public string FollowUpKlinischesRegisterPassiv { get; set; } = null!; // "FU Klin. Register Passiv"
        public string FollowUpKlinischesRegisterAktiv { get; set; } = null!; // "FU Klin. Register Aktiv"
        public string FollowUpZentrumOderUnbekannt { get; set; } = null!; // "FU Zentrum oder Unbekannt"
        public string KeineRueckmeldung { get; set; } = null!; // "keine Rückmeldung"
        /// <summary>
        /// Stored as text like the counts, so the percentage must be formatted, including any
        /// rounding, before it is assigned.
        /// </summary>
        public string FollowUpQuoteProzent { get; set; } = null!; // "FU-Quote %"

        public string FaelleGesamtMitFollowUp { get; set; } = null!; // "Fälle gesamt mit Follo..."
        public string DavonPostthTumorfrei { get; set; } = null!; // "Davon post-th.: tumorfrei"
        public string DavonPostthNichtTumorfrei { get; set; } = null!; // "Davon post-th.: nicht tumorfrei"
        public string MitProgression { get; set; } = null!; // "Mit Progression"
        public string MindestensEinEreignisXAA { get; set; } = null!; // "Mindestens ein Ereignis, X/AA"
        public string Lokalrezidiv { get; set; } = null!;
        public string Lymphknotenrezidiv { get; set; } = null!;
        public string NeueFernmetastasen { get; set; } = null!;
        public string Zweittumor { get; set; } = null!;
        public string VerstorbenMitEreignis { get; set; } = null!; // "Verstorben mit Ereignis"
        public string VerstorbenOhneEreignis { get; set; } = null!; // "Verstorben ohne Ereignis"

        // ===============================
        // Matrix Data (generic for any column mapping)
        // ===============================
        /// <summary>
        /// Generic list of cases, keyed by a column name.
        /// </summary>
        public Dictionary<string, List<CaseOverview>> MatrixData { get; set; } = new Dictionary<string, List<CaseOverview>>();
    }
}

/*
 * Shows one colon-cancer case record read-only, in a popup flyout window. The constructor wraps
 * the CaseData in a one-item binding list that four vertical grids share, each bound in
 * single-record mode, and fills each grid with rows whose field names select CaseData properties.
 * A follow-up grid is built from six records copied from CaseData fields, and one RowCellStyle
 * handler colours its cells by value, column and row position. Captions for every row, column and
 * row title come from a language-specific dictionary chosen once, so it must be set before any row
 * or column is added. ShowFlyout is the entry point that creates the control, shows it and
 * disposes it.
 */
#region Using Directives

using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraVerticalGrid.Rows;

using OncoBox2.Core;
using OncoBox2.Features._Shared.Controls;
using OncoBox2.Features._Shared.LayoutHelpers;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm.CaseProfile.Models;

#endregion


namespace OncoBox2.Features.Darm.CaseProfile.UI
{
    public partial class UcCaseProfile : XtraUserControl
    {
        #region "Fields"
        
        /// <summary>
        /// Holds only the CaseData passed to the constructor; every vertical grid uses this same
        /// list as its DataSource, so all of them show that one record.
        /// </summary>
        private readonly BindingList<CaseData> _dataBindingList;
        /// <summary>
        /// German captions when the current language is German, English ones otherwise; keys are
        /// CaseData field names or short keys such as "Datum".
        /// </summary>
        private readonly Dictionary<string, string> _captions;
        /// <summary>
        /// Maps a follow-up cell's text to its background colour; text not found as a key keeps the
        /// default colour.
        /// </summary>
        private readonly Dictionary<string, Color> _colorsFollowUp;

        /// <summary>
        /// Prefix that indents the first follow-up column header and each row title.
        /// </summary>
        private readonly string SEVEN_SPACES = "      ";
        /// <summary>
        /// Prefix that indents the follow-up label text.
        /// </summary>
        private readonly string EIGHT_SPACES = "       ";
        #endregion

        #region "Constructor"

        /// <summary>
        /// Runs once per case: the designer controls must exist first, then the captions must be
        /// chosen before the Init methods add rows and columns that read them.
        /// </summary>
        public UcCaseProfile(CaseData caseData)
        {
            this.InitializeComponent();

            FormHelper.DisableLayoutsCustomization(this);
            FormHelper.SetFlyoutSize(this, 1200, 860);


            _dataBindingList = [caseData];
            _captions = LanguageHelper.GetCurrentLanguage() == Core.Language.German
                ? CaseProfileMetadata.Captions_DE
                : CaseProfileMetadata.Captions_EN;

            _colorsFollowUp = CaseProfileMetadata.ColorsFollowUp;

            // The four vertical grids are filled in turn, then the follow-up grid, then the help
            // memo, so that SetCaretToStartPositionToAvoidFullTextSelection runs last.
            InitLeftVGrid();
            InitMiddleVGrid();   
            InitRightVGrid();
            InitGridFUPGrid(caseData);
            InitBottomVGrid();
            InitMemoEditHelp();
        }
        #endregion

        #region "Methods"

        /// <summary>
        /// The help text itself is loaded from resources by InitializeComponent; here it only
        /// becomes a borderless, read-only block without scroll bars.
        /// </summary>
        private void InitMemoEditHelp()
        {
            memoEditHelp.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            memoEditHelp.Properties.ReadOnly = true;
            memoEditHelp.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            SetCaretToStartPositionToAvoidFullTextSelection(memoEditHelp);
        }


        /// <summary>
        /// Focuses the editor and collapses the selection, so a focused memo does not show its
        /// whole text highlighted.
        /// </summary>
        public static void SetCaretToStartPositionToAvoidFullTextSelection(MemoEdit edit)
        {
            edit.Focus();
            // Puts the caret after the last character with a selection length of zero; for a text
            // of 120 characters this is Select(120, 0).
            edit.Select(edit.Text.Length, 0);
            edit.ScrollToCaret();
        }

        /// <summary>
        /// Called after rows are added; sets the shared one-record list as the source and turns off
        /// editing, filtering, the context menu and focus highlighting.
        /// </summary>
        private void SetVGridProperties(DevExpress.XtraVerticalGrid.VGridControl vGridControl)
        {
            vGridControl.DataSource = _dataBindingList;
            vGridControl.OptionsBehavior.Editable = false;
            vGridControl.LayoutStyle = DevExpress.XtraVerticalGrid.LayoutViewStyle.SingleRecordView;
            vGridControl.OptionsFilter.AllowFilter = false;
            vGridControl.OptionsMenu.EnableContextMenu = false;
            vGridControl.OptionsSelectionAndFocus.EnableAppearanceFocusedRow = false;
            vGridControl.OptionsSelectionAndFocus.EnableAppearanceSelectedRowHeader = false;
        }

        /// <summary>
        /// Adds rows only to an empty grid, so a grid that already has rows is not filled twice.
        /// </summary>
        private void InitLeftVGrid()
        {
            if (this.vGridControlLeft.Rows.Count == 0)
            {
                AddRowsToLeftVGrid(this.vGridControlLeft); 
            }

            SetVGridProperties(this.vGridControlLeft);
        }

        private void AddEmptyRow(DevExpress.XtraVerticalGrid.VGridControl vGrid)
        {
            var emptyRow = new CategoryRow();

            vGrid.Rows.Add(emptyRow);
        }


        /// <summary>
        /// Row order is display order; each category row heads the editor rows after it, and each
        /// editor field name must match a CaseData property for its value to bind.
        /// </summary>
        private void AddRowsToLeftVGrid(DevExpress.XtraVerticalGrid.VGridControl vGridControl)
        {
            AddCategoryRow(vGridControl, "Stammdaten");
            AddEditorRow(vGridControl, "D8_OncoBox_ID");
            AddEditorRow(vGridControl, "D9_Fall_ID");
            AddEditorRow(vGridControl, "D10_Geburtsjahr");
            AddEditorRow(vGridControl, "D11_Geschlecht");
            AddEditorRow(vGridControl, "D12_Sterbedatum");
            AddEditorRow(vGridControl, "D13_AnzahlFaelle");

            AddCategoryRow(vGridControl, "Diagnose");
            AddEditorRow(vGridControl, "D15_Zentrumsfall_Primaerfall");
            AddEditorRow(vGridControl, "D16_Falldatum_Zaehldatum");
            AddEditorRow(vGridControl, "D17_AlterbeiDiagnose");
            AddEditorRow(vGridControl, "D18_SynchronePrimaertumore");
            AddEditorRow(vGridControl, "D19_Krebsvorerkrankung");
            AddEditorRow(vGridControl, "D20_Fallkategorie");
            AddEditorRow(vGridControl, "D21_ICD_10_Code");
            AddEditorRow(vGridControl, "D22_ICD_11_Code");
            AddEditorRow(vGridControl, "D23_Lokalisation");
            AddEditorRow(vGridControl, "D24_Risikoklassifizierung");
        }

        private void InitMiddleVGrid()
        {
            if (this.vGridControlMiddle.Rows.Count == 0)
            {
                AddRowsToMiddleVGrid(this.vGridControlMiddle); 
            }

            SetVGridProperties(this.vGridControlMiddle);
        }

        /// <summary>
        /// Starts with editor rows and no category row, so these rows go on directly from the left
        /// grid's last section.
        /// </summary>
        private void AddRowsToMiddleVGrid(DevExpress.XtraVerticalGrid.VGridControl vGridControl)
        {
            AddEditorRow(vGridControl, "D25_Praeth_TNM");
            AddEditorRow(vGridControl, "D26_Praeth_UICC");
            AddEditorRow(vGridControl, "D27_Postop_TNM");
            AddEditorRow(vGridControl, "D28_Postop_UICC");
            AddEditorRow(vGridControl, "D29_LokalisationFernmetastasen");
            AddEditorRow(vGridControl, "D30_Gesamtbeurteilung_Residualstatus");
            AddEditorRow(vGridControl, "D31_Gesamtbeurteilung_Tumorstatus");
            AddCategoryRow(vGridControl, "Histologie");

            AddEditorRow(vGridControl, "D33_AnzahlHistologien");
            AddEditorRow(vGridControl, "D34_Tumortyp");
            AddEditorRow(vGridControl, "D35_MolekularpathologieCaseProfile");
            AddCategoryRow(vGridControl, "TumorkonferenzTherapie");
            AddEditorRow(vGridControl, "H8_AnzahlTumorkonferenzen");
            AddEditorRow(vGridControl, "H9_AnzahlOperationen");
            AddEditorRow(vGridControl, "H10_AnzahlStrahlentherapien");
            AddEditorRow(vGridControl, "H11_AnzahlChemotherapien");
        }

        private void InitRightVGrid()
        {
            if (this.vGridControlRight.Rows.Count == 0)
            {
                AddRowsToRightVGrid(this.vGridControlRight); 
            }

            SetVGridProperties(this.vGridControlRight);
        }

        /// <summary>
        /// "G32_Komorbiditaeten" is added both as a category row and as an editor row, so the
        /// header and the value row show the same caption.
        /// </summary>
        private void AddRowsToRightVGrid(DevExpress.XtraVerticalGrid.VGridControl vGridControl)
        {
            AddEditorRow(vGridControl, "H13_Diagnosedatum");
            AddEditorRow(vGridControl, "H14_Praeth_Tumorkonferenz");
            AddEditorRow(vGridControl, "H15_Postop_Tumorkonferenz");
            AddEditorRow(vGridControl, "H16_OP_Datum_OPS_Code");
            AddEditorRow(vGridControl, "H17_Strahlentherapie");
            AddEditorRow(vGridControl, "H18_Chemotherapie");
            AddEditorRow(vGridControl, "H19_ZielgerichteteSubstanzen");
            AddEditorRow(vGridControl, "H20_Immun__Antikoerpertherapie");
            AddEditorRow(vGridControl, "H21_Hormontherapie");
            AddEditorRow(vGridControl, "H22_Stammzelltransplantation");
            AddEditorRow(vGridControl, "H23_Nicht_interventionelleTherapien");
            AddCategoryRow(vGridControl, "Psychosozial");
            
            AddEditorRow(vGridControl, "H25_Distressscreening");
            AddEditorRow(vGridControl, "H26_BeratungSozialdienst");
            AddCategoryRow(vGridControl, "Studien");

            AddEditorRow(vGridControl, "H28_Studienname_Einschluss");
            AddCategoryRow(vGridControl, "G32_Komorbiditaeten");
            AddEditorRow(vGridControl, "G32_Komorbiditaeten");
            
        }

        private void InitBottomVGrid()
        {
            // Sets the bottom layout item to 133 pixels high, keeping its current width, in place
            // of the designer's height.
            layoutControlItemBottomLeftGrid.Size = new Size(layoutControlItemBottomLeftGrid.Width, 133);

            if (this.vGridControlBottom.Rows.Count == 0)
            {
                AddRowsToBottomVGrid(this.vGridControlBottom); 
            }

            SetVGridProperties(this.vGridControlBottom);
        }

        private void AddRowsToBottomVGrid(DevExpress.XtraVerticalGrid.VGridControl vGridControl)
        {
            AddCategoryRow(vGridControl, "BewertungDokumentationsqualitaet");
            
            AddEditorRow(vGridControl, "D48_Verwertbarkeit");
            AddEditorRow(vGridControl, "D49_AnzahlDefizite");
            AddEditorRow(vGridControl, "D50_AnzahlHinweise");
            AddEditorRow(vGridControl, "D51_Falldokumentation");
        }


        /// <summary>
        /// Binds one vertical-grid row to a CaseData property by its name.
        /// </summary>
        private void AddEditorRow(DevExpress.XtraVerticalGrid.VGridControl vGrid, string fieldName)
        {
            var editorRow = new EditorRow();
            editorRow.Properties.FieldName = fieldName;
            // A missing key shows the field name with a marker; for example "D9_Fall_ID" absent
            // from the dictionary is shown as "D9_Fall_ID not in dictionary".
            editorRow.Properties.Caption = _captions.ContainsKey(fieldName) ? _captions[fieldName] : fieldName + " not in dictionary";

            // Each row gets its own read-only memo editor with word wrap, so long values break
            // over several lines.
            var memoMultiLineItem = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit
            {
                WordWrap = true,
                ReadOnly = true,
            };
            editorRow.Properties.RowEdit = memoMultiLineItem;

            vGrid.Rows.Add(editorRow);

        }

        /// <summary>
        /// Adds a section header row; the caption fallback works as in AddEditorRow.
        /// </summary>
        private void AddCategoryRow(DevExpress.XtraVerticalGrid.VGridControl vGrid, string fieldName)
        {
            var gategoryRow = new CategoryRow();
            gategoryRow.Properties.FieldName = fieldName;
            gategoryRow.Properties.Caption = _captions.ContainsKey(fieldName) ? _captions[fieldName] : fieldName + " not in dictionary";
            
            // The header font keeps its family but becomes bold and 10 points larger; a 9-point
            // header becomes 19-point.
            gategoryRow.AppearanceHeader.Font = new Font(
                family: gategoryRow.AppearanceHeader.Font.FontFamily,
                emSize: gategoryRow.AppearanceHeader.Font.Size + (float)10,
                style: FontStyle.Bold
            );

            vGrid.Rows.Add(gategoryRow);
        }

        /// <summary>
        /// Builds the read-only follow-up table: five columns and six fixed rows taken from
        /// caseData, then the colour rules.
        /// </summary>
        private void InitGridFUPGrid(CaseData caseData)
        {
            // Sets the follow-up layout item to 168 pixels high, keeping its current width.
            layoutControlItemFUPGrid.Size = new Size(layoutControlItemFUPGrid.Width, 168);

            lblFollowUp.Text = EIGHT_SPACES + "Verlauf / Follow-Up:";
            lblFollowUp.Font = new Font(
                family: lblFollowUp.Font.FontFamily,
                emSize: lblFollowUp.Font.Size,
                style: FontStyle.Bold
            );

            gridViewFollowUp.OptionsView.ColumnAutoWidth = true;
            gridViewFollowUp.OptionsBehavior.Editable = false;
            gridViewFollowUp.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridViewFollowUp.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            // With sorting off, row handles stay in the order of the records below; the colour
            // rules for rows 0 and 5 depend on this.
            gridViewFollowUp.OptionsCustomization.AllowSort = false;  // Disable column sorting
            gridViewFollowUp.OptionsMenu.EnableColumnMenu = false; 
            // Columns are added in this order, so their absolute indexes are 0 to 4 and "Ereignis"
            // is index 4, which the colour rules test for.
            AddFirstColumn("RowTitle", "Empty");
            AddColumn("Pre", "Praetherapeutisch");
            AddColumn("Post", "Posttherapeutisch");
            AddColumn("LastFUP", "LetztesFollowUp");
            AddColumn("Ereignis", "Ereignis");

            // Row titles use the dictionary indexer directly, so each of these six keys must be
            // present or a KeyNotFoundException is thrown; each row's four values come from the D,
            // E, G and H fields for one topic.
            BindingList<FUPGridRecord> bindingList =
            [
                        new(SEVEN_SPACES + _captions["Datum"], caseData.D38_Praeth_Datum, caseData.E38_DatumPostth_Status, caseData.G38_DatumletztesFollow_Up, caseData.H38_EreignisDatum),
                        new(SEVEN_SPACES + _captions["PrimaertumorLokalrezidiv"], caseData.D40_Primaertumor_Lokalrezidiv, caseData.E40_Lokal_postth, caseData.G40_Lokal_letztesFU, caseData.H40_Lokalrezidiv),
                        new(SEVEN_SPACES + _captions["Lymphknoten"], caseData.D41_Reg_Lymphknoten, caseData.E41_Lymphknoten_postth, caseData.G41_Lymphknoten_letztesFU, caseData.H41_Lymphknotenrezidiv),
                        new(SEVEN_SPACES + _captions["Fernmetastasen"], caseData.D42_Fernmetastasen, caseData.E42_Fernmetastasen_postth, caseData.G42_Fernmetastasen_letztesFU, caseData.H42_NeueFernmetastase_Fernmetastasenrezidiv),
                        new(SEVEN_SPACES + _captions["Zweittumor"], caseData.D43_Praeth_Zweittumor, caseData.E43_Zweittumor_postth, caseData.G43_Zweittumor_letztesFU, caseData.H43_Zweittumor),
                        new(SEVEN_SPACES + _captions["Tod"], caseData.D44_Praeth_Tod, caseData.E44_Postth_Tod, caseData.G44_LetztesFUTod, caseData.H44_LetztesFUTod)
                    ];

            gridControlFollowUp.DataSource = bindingList;
            // Attaches the colour handler once; it runs for every cell each time the grid paints
            // it.
            SetFollowUpGridCellBackgroundColors();

        }

        private void SetFollowUpGridCellBackgroundColors()
        {
            // Sets every cell to WhiteSmoke first, then picks a colour from the lookup table or
            // the event-column rules.
            gridViewFollowUp.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler((sender, e) =>
            {
                // Access the GridView if needed
                DevExpress.XtraGrid.Views.Grid.GridView gridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;

                // Get the cell value
                string cellValue = e.CellValue?.ToString();

                // Default background color
                Color defaultColor = Color.WhiteSmoke;

                // Apply a background color based on the cell value

                e.Appearance.BackColor = defaultColor;
                // The lookup table applies to columns 0 to 3 only; a null value keeps WhiteSmoke,
                // as does text that is not a key.
                if (cellValue != null && e.Column.AbsoluteIndex != 4)
                {
                    e.Appearance.BackColor = _colorsFollowUp.ContainsKey(cellValue) ? _colorsFollowUp[cellValue] : defaultColor;
                } 

                ColorEreignisColumnCells(e, cellValue);
            });
        }

        /// <summary>
        /// Colours the event column (index 4) by row: row 0 keeps the default, while other rows
        /// turn green for "---" and orange or dark gray for any other text.
        /// </summary>
        private static void ColorEreignisColumnCells(DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e, string cellValue)
        {
            if (cellValue != null && e.Column.AbsoluteIndex == 4)
            {
                // Row 0 is the date row, so its event cell is left WhiteSmoke.
                if (e.RowHandle == 0)
                {
                    return;
                }
                else if (e.RowHandle == 5)
                {
                    // Row 5 is the row from the "Tod" caption key; any value other than "---"
                    // turns dark gray there instead of orange.
                    e.Appearance.BackColor = cellValue == "---" ? CaseProfileMetadata.ColorGreen : CaseProfileMetadata.ColorDarkGray;
                }
                else
                {
                    // Rows 1 to 4: "---" turns green and any other text turns orange.
                    e.Appearance.BackColor = cellValue == "---" ? CaseProfileMetadata.ColorGreen : CaseProfileMetadata.ColorOrange;
                }
            }
        }

        /// <summary>
        /// The title column is always put first with VisibleIndex 0; it binds to RowTitle, and only
        /// a found caption gets the indent prefix.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn AddFirstColumn(string fieldName, string caption)
        {
            GridColumn column = new GridColumn
            {
                Caption = _captions.ContainsKey(caption) ? SEVEN_SPACES + _captions[caption] : caption + " not in dictionary",
                Name = $"gridColumn{gridViewFollowUp.Columns.Count + 1}", // Dynamic column name
                FieldName = fieldName,
                Visible = true,
                VisibleIndex = 0,
                Width = 200
            };

            gridViewFollowUp.Columns.Add(column);

            return column;
        }

        /// <summary>
        /// Adds a centred column after the existing ones; its caption fallback works as in
        /// AddEditorRow.
        /// </summary>
        private GridColumn AddColumn(string fieldName, string caption)
        {
            GridColumn column = new GridColumn();
            column.AppearanceCell.Options.UseTextOptions = true;
            column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;

            column.AppearanceHeader.Options.UseTextOptions = true;
            column.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;

            column.Caption = _captions.ContainsKey(caption) ? _captions[caption] : caption + " not in dictionary";
            column.Name = $"gridColumn{gridViewFollowUp.Columns.Count + 1}"; // Dynamic column name
            column.FieldName = fieldName;
            column.Visible = true;
            // Uses the column count before the add, so "Pre" gets VisibleIndex 1 and name
            // gridColumn2, "Post" gets 2 and gridColumn3, and so on.
            column.VisibleIndex = gridViewFollowUp.Columns.Count;
            column.Width = 200;

            gridViewFollowUp.Columns.Add(column);

            return column;
        }

        /// <summary>
        /// Property names match the column FieldNames, which is how each column finds its value.
        /// </summary>
        public record FUPGridRecord(string RowTitle, string Pre, string Post, string LastFUP, string Ereignis);

        #endregion

        #region "Public API"
        /// <summary>
        /// Opens the case profile as a popup flyout over parentForm, with translated captions and
        /// one button labelled Back or Zurück.
        /// </summary>
        public static void ShowFlyout(Form parentForm, CaseData caseData)
        {
            Core.Language currentLanguage = LanguageHelper.GetCurrentLanguage();
            // A null case shows nothing and returns without creating the control.
            if (caseData == null)
            {
                return;
            }

            // The single command returns DialogResult.OK, so closing with Back gives OK.
            FlyoutAction action = new()
            {
                Caption = currentLanguage == Core.Language.German
                  ? "Fall-Profil"
                  : "Case profile",

                Description = currentLanguage == Core.Language.German
                    ? "Fall-Profil"
                    : "Case profile",

                Commands =
                {
                    new FlyoutCommand
                    {
                        Text = currentLanguage == Core.Language.German ? "Zurück" : "Back",
                        Result = DialogResult.OK
                    }
                }
            };

            FlyoutProperties properties = new()
            {
                Style = FlyoutStyle.Popup,
            };

            using UcCaseProfile addDataConfirmationView = new(caseData);
            // The control is declared with using, so it is disposed when ShowFlyout exits.
            FlyoutDialog.Show(parentForm, addDataConfirmationView, action, properties);

        }
        #endregion

    }
}

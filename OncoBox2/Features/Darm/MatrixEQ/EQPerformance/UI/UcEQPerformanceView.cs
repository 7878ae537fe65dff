/*
 * Shows a read-only banded grid of EQRow records for one indicator year and lets the user open a
 * patient list from a cell. The constructor builds the designer controls, stores the year and
 * language, wires the draw, double-click and tooltip handlers, and then InitDataGrid replaces the
 * designer captions, field names and widths. UpdateData rebinds the grid. From then on, custom
 * drawing frames follow-up rate cells in red for the last row and for rows whose case year falls
 * in a three-year window, and a tooltip explains the last row's value. A left double-click on a
 * data cell looks up that column's field name in the row's MatrixData and shows the matching cases
 * in a popup flyout.
 */
using DevExpress.Utils;
using DevExpress.Utils.Controls;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using OncoBox2.Core;
using OncoBox2.Features._Shared.Controls;
using OncoBox2.Features._Shared.LayoutHelpers;
using OncoBox2.Features._Shared.Models;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.UserControls.PatientList;
using OncoBox2.Features.Darm.MatrixEQ.EQPerformance.Models;
using OncoBox2.Logic;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace OncoBox2.Features.Darm.MatrixEQ.EQPerformance.UI;

public partial class UcEQPerformanceView : XtraUserControl
{
    /// <summary>
    /// Used only to choose between the German and English text of the hit-list flyout.
    /// </summary>
    private readonly Language _currentLanguage;
    /// <summary>
    /// Base for every derived year in this control: the tooltip range runs from _indicatorYear - 4
    /// to - 2, and the red-border window is built around _indicatorYear - 2.
    /// </summary>
    private readonly int _indicatorYear;

    public UcEQPerformanceView(int indicatorYear, Language language)
    {
        // Must run first, because the handlers and InitDataGrid below work on the controls it
        // creates.
        InitializeComponent();

        _indicatorYear = indicatorYear;
        _currentLanguage = language;

        // Events
        gridView1.DoubleClick += GridView1_DoubleClick;
        gridView1.CustomDrawColumnHeader += CustomDrawColumnHeader;
        gridView1.CustomDrawBandHeader += CustomDrawBandHeader;
        gridView1.CustomDrawCell += CustomDrawCell;

        // Without this assignment the grid would not raise GetActiveObjectInfo on the designer's
        // controller, and the follow-up tooltip would never appear.
        gridControl1.ToolTipController = toolTipController1;
        toolTipController1.GetActiveObjectInfo += ToolTipController1_GetActiveObjectInfo;

        // Runs last, so its captions, field names and widths override the values set in the
        // designer.
        InitDataGrid();
    }

    #region Public Methods

    public void UpdateData(BindingList<EQRow> matrixData)
    {
        // Detaching the old source before the loading panel appears makes the grid drop the
        // previous rows.
        gridControl1.DataSource = null;
        gridView1.ShowLoadingPanel();

        // The grid shows this list as given, so later changes to the same BindingList appear in
        // the grid without another call.
        gridControl1.DataSource = matrixData;

        gridView1.HideLoadingPanel();
    }

    #endregion

    #region Private Methods

    private void ToolTipController1_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
    {
        if (gridControl1.GetViewAt(e.ControlMousePosition) is not GridView view)
        {
            return;
        }

        GridHitInfo hitInfo = view.CalcHitInfo(e.ControlMousePosition);

        // Only cells of the follow-up rate column get tooltip info. Every other cell leaves e.Info
        // unset, so no tooltip is shown for it.
        if (hitInfo.InRowCell && hitInfo.Column.FieldName == "FollowUpQuoteProzent")
        {
            string? toolTipText = "";

            // The row handle is compared with the row count minus one. With 5 rows that is handle
            // 4, and for the year 2025 the text names 2021-2023. Other rate cells get an empty
            // tooltip text.
            if (hitInfo.RowHandle == view.RowCount - 1)
            {
                toolTipText = $"Ø Follow-Up Quote der Jahre {_indicatorYear - 4}-{_indicatorYear - 2}";
            }

            e.Info = new ToolTipControlInfo(new CellToolTipIdentifier(hitInfo.RowHandle, hitInfo.Column), toolTipText);
        }
    }

    private void CustomDrawBandHeader(object sender, BandHeaderCustomDrawEventArgs e)
    {
        // Forcing the Normal state draws band headers the same way whether they are hovered or
        // pressed.
        e.Info.State = ObjectState.Normal;
    }

    private void CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
    {
        DrawRedBorderForCellsForFollowUpQuote(sender, e);
    }

    private void CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
    {
        // Each column header is passed to the shared FormHelper routine, which does all of its
        // drawing.
        FormHelper.SetHeaderTextVerticallyCustomDrawColumnHeader(e);
    }

    /// <summary>
    /// Driven by the sender view; the years come from this control's indicator year, as in the tooltip.
    /// </summary>
    public void DrawRedBorderForCellsForFollowUpQuote(object sender, RowCellCustomDrawEventArgs e)
    {
        int fallDatumIn = _indicatorYear - 2;

        if (sender is not GridView view)
        {
            return;
        }

        // Negative handles are group or special rows and are skipped, so only data cells of the
        // rate column can get a border.
        if (e.RowHandle >= 0 && e.Column.FieldName == "FollowUpQuoteProzent")
        {
            // int.MinValue stands in when the view is empty, so no real handle can match and no
            // last-row border is drawn.
            int lastVisibleRowHandle = view.RowCount > 0 ? view.GetRowHandle(view.RowCount - 1) : int.MinValue;

            if (e.RowHandle == lastVisibleRowHandle)
            {
                CellDrawHelper.DrawCellBorderRed(e, 2);
            }

            int fallDatum = 0;

            // The year is read from the displayed text of the FalldatumIn column, not from the
            // bound value. A display format that adds anything besides digits makes the parse
            // fail, and the row then gets no window border.
            bool isNumber = int.TryParse(view.GetRowCellDisplayText(e.RowHandle, view.Columns["FalldatumIn"]), out int number);

            if (isNumber)
            {
                fallDatum = number;

                // Rows whose year column parses to fallDatumIn minus 2, minus 1 or itself (2021 to
                // 2023 for the indicator year 2025) get the same red outline as the last row, so
                // up to four rate cells can be framed at once.
                if (fallDatum == fallDatumIn - 2 || fallDatum == fallDatumIn - 1 || fallDatum == fallDatumIn)
                {
                    CellDrawHelper.DrawCellBorderRed(e, 2);
                }
            }
            else
            {
                return;
            }
        }
    }

    private void GridView1_DoubleClick(object? sender, EventArgs e)
    {
        // Only mouse-driven double-clicks carry a position. Any other event args end the handler.
        if (e is not DXMouseEventArgs eMouse)
        {
            return;
        }

        // Check the sender parameter
        if (sender is not GridView view)
        {
            return;
        }

        // Check if the left mouse button was double clicked
        if (eMouse.Button != MouseButtons.Left)
        {
            return;
        }

        GridHitInfo hitInfo = view.CalcHitInfo(eMouse.Location);

        if (hitInfo.InRowCell && hitInfo.Column is not null)
        {
            // The column's FieldName serves as the lookup key, so the names set in InitDataGrid
            // must match the keys of MatrixData.
            ShowFlyOut(view, hitInfo.RowHandle, hitInfo.Column.FieldName);
        }
    }

    private void ShowFlyOut(GridView view, int rowHandle, string fieldName)
    {
        // These two columns are excluded before any lookup, so double-clicks on them never open a
        // list.
        if (fieldName == "FollowUpStichtagsbetrachtung" || fieldName == "FalldatumIn")
        {
            return;
        }

        // Extract the data row from the GridView
        if (view.GetRow(rowHandle) is EQRow dataRow && dataRow.MatrixData.TryGetValue(fieldName, out List<CaseOverview>? matchingCases))
        {
            // A missing key, a null list or an empty list all end here without showing a dialog.
            if (matchingCases is null || matchingCases.Count() == 0)
            {
                return;
            }

            // Show the list of patients
            ShowPatientList(matchingCases);
        }
    }

    private void ShowPatientList(List<CaseOverview> matchingCases)
    {
        // Create the flyout action.

        string hitListTextDe = "Trefferliste";
        string hitListTextEn = "Hit list";

        var action = new FlyoutAction();
        // Caption and description use the same text. Any language other than German falls back to
        // English.
        action.Caption = _currentLanguage == Language.German ? hitListTextDe : hitListTextEn;
        action.Description = _currentLanguage == Language.German ? hitListTextDe : hitListTextEn;
        action.Commands.Add(new FlyoutCommand() { Text = "OK", Result = DialogResult.OK, });

        // Create the flyout dialog window.
        var properties = new FlyoutProperties() { Style = FlyoutStyle.Popup };

        var patientListParams = new PatientListOptions()
        {
            Cases = matchingCases,

            ShowCaseID = true,
            ShowCaseEQCategory = true,
        };

        // FlyoutDialog.Show returns only after the dialog closes, so the using declaration
        // disposes the patient list after the user dismisses it. The flyout is owned by the form
        // that hosts this control.
        using var ucPatientList = new UcPatientList(patientListParams);
        FlyoutDialog.Show(FindForm(), ucPatientList, action, properties);
    }

    private void InitDataGrid()
    {
        // Initial configuration of the bands
        foreach (GridBand band in gridView1.Bands)
        {
            // Every band, spacer bands included, gets centered, wrapped, bold headers, whatever
            // the designer set for each one.
            band.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            band.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
            band.AppearanceHeader.FontStyleDelta = FontStyle.Bold;
        }

        gridView1.RowHeight = 30;

        // Stops the grid from adding columns for other EQRow properties when UpdateData binds a
        // source.
        gridView1.OptionsBehavior.AutoPopulateColumns = false;

        // The "\r\n" sequences force line breaks inside the header captions.
        colA.Caption = "Follow-Up\r\nStichtagsbetrachtung";
        colB.Caption = "Relevante Nachsorgejahre";
        colC.Caption = "Falldatum in";
        colD.Caption = "Gesamt\r\n(Primärfälle + Nicht-Primärfälle)";
        colE.Caption = "Primärfälle Gesamt";
        colF.Caption = "UICC I";
        colG.Caption = "UICC II";
        colH.Caption = "UICC III";
        colI.Caption = "UICC IV";
        colJ.Caption = "Nicht zuzuordnen";
        colL.Caption = "Nicht-Primärfälle Gesamt";
        colM.Caption = "Grundgesamtheit Follow-Up";
        colN.Caption = "Follow-Up vom Klinischen\r\nKrebsregister - passiv ¹)";
        colO.Caption = "Follow-Up vom Klinischen\r\nKrebsregister - aktiv ¹)";
        colP.Caption = "Follow-Up vom Zentrum\r\n(bzw. sonstige oder unbekannte Quelle) ¹)";
        colQ.Caption = "Keine Rückmeldung";
        colS.Caption = "Follow-Up Quote in %";
        colT.Caption = "Fälle Gesamt mit Follow-Up";
        colU.Caption = "Davon postth. tumorfrei";
        colV.Caption = "Davon postth. nicht tumorfrei";
        colW.Caption = "Mit Progression (nicht tumorfreie Fälle)";
        colX.Caption = "Mindestens 1 Ereignis in Spalte X-AA";
        colY.Caption = "Lokalrezidiv\r\n(tumorfreie Fälle)";
        colZ.Caption = "Lymphknotenrezidiv \r\n(tumorfreie Fälle)";
        colAA.Caption = "Neue Fernmetastasen \r\n(tumofreie Fälle)";
        colAB.Caption = "Zweittumor";
        colAC.Caption = "Verstorben mit Ereignis in Follow-Up";
        colAD.Caption = "Verstorben ohne Ereignis";

        // These names must match the EQRow properties for binding and the MatrixData keys used by
        // ShowFlyOut. "FollowUpQuoteProzent" and "FalldatumIn" are also referenced by name in the
        // drawing and tooltip code.
        colA.FieldName = "FollowUpStichtagsbetrachtung";
        colB.FieldName = "RelevanteNachsorgejahr";
        colC.FieldName = "FalldatumIn";
        colD.FieldName = "Gesamt";
        colE.FieldName = "PrimaerfaelleGesamt";
        colF.FieldName = "UICC_I";
        colG.FieldName = "UICC_II";
        colH.FieldName = "UICC_III";
        colI.FieldName = "UICC_IV";
        colJ.FieldName = "NichtZuzuordnen";
        colL.FieldName = "NichtPrimaerfaelleGesamt";
        colM.FieldName = "GrundgesamtheitFollowUp";
        colN.FieldName = "FollowUpKlinischesRegisterPassiv";
        colO.FieldName = "FollowUpKlinischesRegisterAktiv";
        colP.FieldName = "FollowUpZentrumOderUnbekannt";
        colQ.FieldName = "KeineRueckmeldung";
        colS.FieldName = "FollowUpQuoteProzent";
        colT.FieldName = "FaelleGesamtMitFollowUp";
        colU.FieldName = "DavonPostthTumorfrei";
        colV.FieldName = "DavonPostthNichtTumorfrei";
        colW.FieldName = "MitProgression";
        colX.FieldName = "MindestensEinEreignisXAA";
        colY.FieldName = "Lokalrezidiv";
        colZ.FieldName = "Lymphknotenrezidiv";
        colAA.FieldName = "NeueFernmetastasen";
        colAB.FieldName = "Zweittumor";
        colAC.FieldName = "VerstorbenMitEreignis";
        colAD.FieldName = "VerstorbenOhneEreignis";

        // Column widths
        foreach (BandedGridColumn column in gridView1.Columns)
        {
            // This loop overrides every designer width, including the 75-pixel columns. colB is
            // then widened to 80 on its own.
            column.Width = 50;
        }

        colB.Width = 80;

        // The three captionless spacer bands keep fixed widths of 10, 10 and 5 pixels, and
        // matching minimum widths stop them from shrinking.
        gbK_empty.Width = 10;
        gbK_empty.MinWidth = 10;

        gbP_empty.Width = 10;
        gbP_empty.MinWidth = 10;

        gbLast_empty.Width = 5;
        gbLast_empty.MinWidth = 5;

        // Set the header panel text alignment
        gridView1.Appearance.HeaderPanel.TextOptions.WordWrap = WordWrap.Wrap;

        // Enable auto header height
        gridView1.OptionsView.ColumnHeaderAutoHeight = DefaultBoolean.True;

        // Set the originally predefined height
        FormHelper.SetBestHeaderHeight(gridView1);

        // Disable moving columns
        gridView1.OptionsCustomization.AllowColumnMoving = false;

        // Disable resizing columns
        gridView1.OptionsCustomization.AllowColumnResizing = false;

        // Disable moving bands
        gridView1.OptionsCustomization.AllowBandMoving = false;

        // Disable resizing bands
        gridView1.OptionsCustomization.AllowBandResizing = false;

        // Center-align the content
        gridView1.Appearance.Row.TextOptions.HAlignment = HorzAlignment.Center;

        // Set border
        gridView1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;

        // Add copy functionality
        FormHelper.AddCopyFunctionalityToGrid(gridView1, false);
    }

    #endregion

}

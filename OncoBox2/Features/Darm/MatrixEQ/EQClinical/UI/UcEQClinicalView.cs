/*
 * Shows a read-only banded grid of EQRow rows for one indicator year, and lets the user open a
 * list of the cases behind a cell. The constructor builds the designer layout, wires grid, header
 * and tooltip events, and then calls InitDataGrid, which replaces the designer captions and binds
 * each column to a field. UpdateData rebinds the grid to a new list. Double-clicking a cell uses
 * the column's FieldName as the key into that row's MatrixData and, when cases are found, opens a
 * modal flyout patient list with the row's EQCorridor. Hovering over a FalldatumIn cell shows the
 * case-date cut-off for that row, computed from the indicator year.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using OncoBox2.Core;
using OncoBox2.Features._Shared.Controls;
using OncoBox2.Features._Shared.LayoutHelpers;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.EQEvaluators;
using OncoBox2.Features.Darm.MatrixEQ.EQClinical.Models;

namespace OncoBox2.Features.Darm.MatrixEQ.EQClinical.UI;

public partial class UcEQClinicalView : XtraUserControl
{
    /// <summary>
    /// Only chooses the flyout caption: German gives the German text, and any other language gives
    /// the English text.
    /// </summary>
    private readonly Language _currentLanguage;
    /// <summary>
    /// Base year for the tooltip cut-offs in ToolTipController1_GetActiveObjectInfo.
    /// </summary>
    private readonly int _indicatorYear;

    public UcEQClinicalView(int indicatorYear, Language language)
    {
        // Must run first, because the handlers and InitDataGrid below use gridView1, gridControl1
        // and toolTipController1, which are only created here.
        InitializeComponent();
        _indicatorYear = indicatorYear;
        _currentLanguage = language;
        gridView1.DoubleClick += GridView1_DoubleClick;
        gridView1.CustomDrawColumnHeader += CustomDrawColumnHeader;
        gridView1.CustomDrawBandHeader += CustomDrawBandHeader;
        // The grid needs this controller before GetActiveObjectInfo is raised for mouse positions
        // over it.
        gridControl1.ToolTipController = toolTipController1;
        toolTipController1.GetActiveObjectInfo += ToolTipController1_GetActiveObjectInfo;
        InitDataGrid();
    }

    public void UpdateData(BindingList<EQRow> matrixData)
    {
        gridControl1.DataSource = null;
        gridView1.ShowLoadingPanel();
        // The BindingList is bound directly, so the grid shows the list changes it reports without
        // another call to UpdateData.
        gridControl1.DataSource = matrixData;
        gridView1.HideLoadingPanel();
    }

    private void ToolTipController1_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
    {
        // The result is null when the mouse is not over a grid view; no tooltip info is set then.
        var view = gridControl1.GetViewAt(e.ControlMousePosition) as GridView;
        if (view == null)
            return;

        var hitInfo = view.CalcHitInfo(e.ControlMousePosition);

        // Row handles 0, 1 and 2 give cut-offs one, three and five years before the indicator
        // year. For example, an indicator year of 2024 on row 1 shows 31.12.2021.
        if (hitInfo.InRowCell && hitInfo.Column.FieldName == "FalldatumIn")
        {
            string toolTipText = "";

            if (hitInfo.RowHandle == 0)
                toolTipText = $"Es werden Fälle mit Falldatum bis maximal 31.12.{_indicatorYear - 1} betrachtet.";

            if (hitInfo.RowHandle == 1)
                toolTipText = $"Es werden Fälle mit Falldatum bis maximal 31.12.{_indicatorYear - 3} betrachtet.";

            if (hitInfo.RowHandle == 2)
                toolTipText = $"Es werden Fälle mit Falldatum bis maximal 31.12.{_indicatorYear - 5} betrachtet.";

            // The identifier is keyed by row and column, so the controller treats each cell as its
            // own object when the mouse moves between cells.
            e.Info = new ToolTipControlInfo(new CellToolTipIdentifier(hitInfo.RowHandle, hitInfo.Column), toolTipText);
        }
    }

    /// <summary>
    /// Only the drawing state is changed and e.Handled is not set, so the default header painting
    /// still runs, in the Normal state.
    /// </summary>
    private void CustomDrawBandHeader(object sender, BandHeaderCustomDrawEventArgs e)
    {
        // highlight-Farbe entfernen
        e.Info.State = DevExpress.Utils.Drawing.ObjectState.Normal;
    }

    private void CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)

    {
        FormHelper.SetHeaderTextVerticallyCustomDrawColumnHeader(e);
    }

    private void GridView1_DoubleClick(object sender, EventArgs e)
    {
        // Other event-args types, and mouse buttons other than the left one, are ignored.
        if (e is not DXMouseEventArgs ea)
            return;

        if (sender is not GridView view)
            return;

        // Nur linke Maustaste
        if (ea.Button != MouseButtons.Left)
            return;

        // The hit test filters out double-clicks on headers, band headers and empty space, leaving
        // only data cells.
        var hitInfo = view.CalcHitInfo(ea.Location);
        if (!hitInfo.InRowCell || hitInfo.Column == null)
            return;

        ShowFlyOut(view, hitInfo.RowHandle, hitInfo.Column.FieldName);
    }

    private void ShowFlyOut(GridView view, int rowHandle, string fieldName)
    {
        // These two columns never open a case list.
        if (fieldName == "FollowUpStichtagsbetrachtung" || fieldName == "FalldatumIn")
            return;

        // GetRow gives null for an invalid handle or a row that is not an EQRow. The null check
        // below then skips the lookup.
        var large = view.GetRow(rowHandle) as EQRow;

        //Fälle in matrixData
        if (large != null && large.MatrixData.TryGetValue(fieldName, out var matchingCases))
        {
            // A key that is present but has a null or empty list opens nothing.
            if (matchingCases == null || matchingCases.Count() == 0)
                return;

            ShowPatientList(matchingCases, large.EQCorridor);
        }
    }

    private void ShowPatientList(List<CaseOverview> matchingCases, EQCorridor eqCorridor)
    {
        var action = new DevExpress.XtraBars.Docking2010.Views.WindowsUI.FlyoutAction()
        {
            Caption = _currentLanguage == Language.German ? "Trefferliste" : "Hit list",
            Description = _currentLanguage == Language.German ? "Trefferliste" : "Hit list",
        };
        action.Commands.Add(new DevExpress.XtraBars.Docking2010.Views.WindowsUI.FlyoutCommand()
        {
            Text = "OK",
            Result = DialogResult.OK
        });

        var properties = new DevExpress.XtraBars.Docking2010.Views.WindowsUI.FlyoutProperties()
        {
            Style = DevExpress.XtraBars.Docking2010.Views.WindowsUI.FlyoutStyle.Default
        };

        var options = new OncoBox2.Features.Darm._Shared.UserControls.PatientList.PatientListOptions();
        options.Cases = matchingCases;
        options.ShowCaseID = true;
        options.ShowCaseEQCategoryClinical = true;
        options.EQCorridor = eqCorridor;
        // The patient list is disposed when this method returns. Because FlyoutDialog.Show waits
        // for a dialog result, that happens after the flyout is closed.
        using var patientList = new OncoBox2.Features.Darm._Shared.UserControls.PatientList.UcPatientList(options);

        DevExpress.XtraBars.Docking2010.Customization.FlyoutDialog.Show(this.FindForm(), patientList, action, properties);
    }

    private void InitDataGrid()
    {
        //Darstellung Band
        foreach (GridBand band in gridView1.Bands)
        {
            // Bands only holds the top-level bands. The child bands under gbNichtPrimaerfaelle and
            // gridBand12 keep their designer appearance.
            band.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            band.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
            band.AppearanceHeader.FontStyleDelta = System.Drawing.FontStyle.Bold;
        }

        gridView1.RowHeight = 30;
        // Without this, binding could add columns for other EQRow properties that are not part of
        // the designed band layout.
        gridView1.OptionsBehavior.AutoPopulateColumns = false;
        //Caption
        colA.Caption = "Follow-Up\r\nStichtagsbetrachtung";
        // These captions replace the placeholder captions set in the designer.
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

        //Mappings 
        colA.FieldName = "FollowUpStichtagsbetrachtung";
        // FieldName is also the key ShowFlyOut uses to look up MatrixData. Renaming a field here
        // therefore changes both the bound value and which cases open on double-click.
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

        //allgemeine Darstellung
        foreach (BandedGridColumn col in gridView1.Columns)
          col.Width = 50;
        // Every column is first set to 50 pixels, then individual band widths are set.
        gbA.Width = 100;
        gbC.Width = 100;
        // The three unnamed bands act as fixed spacers of 10, 10 and 5 pixels. MinWidth keeps them
        // from shrinking below these widths.
        gbK_empty.Width = 10;
        gbK_empty.MinWidth = 10;
        gbP_empty.Width = 10;
        gbP_empty.MinWidth = 10;
        gbLast_empty.Width = 5;
        gbLast_empty.MinWidth = 5;

        gridView1.Appearance.HeaderPanel.TextOptions.WordWrap = WordWrap.Wrap;
        gridView1.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
        // Runs after the captions and wrap options are set, so the header height fits the final
        // multi-line captions.
        FormHelper.SetBestHeaderHeight(gridView1);
        
        
        //allgemeines Darstellung
        gridView1.OptionsCustomization.AllowColumnMoving = false;
        // Resizing and moving are turned off so the fixed widths and band order above cannot be
        // changed by the user.
        gridView1.OptionsCustomization.AllowColumnResizing = false;
        gridView1.OptionsCustomization.AllowBandMoving = false;
        gridView1.OptionsCustomization.AllowBandResizing = false;
        gridView1.Appearance.Row.TextOptions.HAlignment = HorzAlignment.Center;

        gridView1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;

        FormHelper.AddCopyFunctionalityToGrid(gridView1, false);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            // components owns toolTipController1, because it was created with this container, so
            // the controller is disposed here.
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}

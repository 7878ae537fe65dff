/*
 * Shows case overviews in a read-only grid whose designer-made first column is bound to PatientId,
 * with the constructor flags deciding which extra columns are appended. The constructor builds the
 * columns, wraps the given patients in a BindingList that becomes the grid's data source, and then
 * attaches the copy, double-click and custom-sort handlers. The sort handler reads the same
 * BindingList by list-source index, so it must stay the bound source. A left double-click on a row
 * cell opens the case profile flyout for that row's complete case data.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using OncoBox2.Extensions;
using OncoBox2.Features._Shared.LayoutHelpers;
using OncoBox2.Features._Shared.Controls;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge.CaseProfile.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace OncoBox2.Features.Lunge.Overview.UI;
/// <summary>
/// Represents a custom user control for displaying a list of patients.
/// </summary>
public partial class UcPatientList : XtraUserControl
{
    private readonly BindingList<CaseOverview> _data;
    private readonly Core.Language _currentLanguage;

    /// <summary>
    /// Initializes a new instance of the <see cref="UcPatientList"/> class.
    /// </summary>
    /// <param name="patients">The list of patients.</param>
    /// <param name="showCaseID">Indicates whether to show the case ID column.</param>
    /// <param name="showOtherCaseInfo">Indicates whether to show the other case info columns.</param>
    public UcPatientList(List<CaseOverview> patients, bool showCaseID, bool showOtherCaseInfo, bool showReasonNotRelevant = false)
    {
        InitializeComponent();
        FormHelper.DisableLayoutsCustomization(this);

        // Makes the columns stretch to share the control's width rather than keep fixed widths.
        gridView1.OptionsView.ColumnAutoWidth = true;

        // Columns are created here, before the data source is assigned.
        InitGrid(showCaseID, showOtherCaseInfo, showReasonNotRelevant);

        _data = new BindingList<CaseOverview>(patients);
        gridControl1.DataSource = _data;

        // Best fit runs only after binding, so widths are measured from the loaded rows; Full mode
        // takes all rows into account, not just the visible ones.
        if (showOtherCaseInfo)
        {
            gridView1.OptionsView.BestFitMode = GridBestFitMode.Full;
            gridView1.BestFitColumns();
        }

        FormHelper.AddCopyFunctionalityToGrid(gridView1);
        gridView1.DoubleClick += GridView1_DoubleClick;
        // The handler only acts on the formatted case date column; it leaves Handled false for
        // every other column, so those sort normally.
        gridView1.CustomColumnSort += GridView1_CustomColumnSort;

        _currentLanguage = Core.LanguageHelper.GetCurrentLanguage();
    }

    private void InitGrid(bool showCaseID, bool showOtherCaseInfo, bool showReasonNotRelevant)
    {
        // The designer column has no field name until it is bound here.
        gridColumn1.FieldName = "PatientId"; // import from main data

        if (showCaseID)
        {
            // Columns appear in the order AddColumn is called, after the PatientId column.
            AddColumn("Id", "Fall-ID");
        }

        if (showOtherCaseInfo)
        {
            AddColumn("BirthYear", "Geburtsjahr");
            AddColumn("Gender", "Geschlecht");
            AddColumn("CenterCasePrimaryCase", "Zentrumsfall/Primärfall");
            // Uses a custom sort mode so this text column is ordered by the underlying CaseDate
            // rather than by its formatted string.
            AddColumn("CaseDateFormattedStr", "Falldatum", DevExpress.XtraGrid.ColumnSortMode.Custom);
            AddColumn("CaseCategoryName", "Fallkategorie");
            Width = 800;
        }
        if (showReasonNotRelevant)
        {
            AddColumn("ReasonNotRelevant", "Begründung ohne Relevanz");
            // When both flags are set, this width replaces the 800 set above.
            Width = 1000;
        }
    }

    /// <summary>
    /// Appends a visible column with centred header and cell text; the sort mode defaults to the
    /// grid's normal behaviour unless Custom is passed.
    /// </summary>
    private void AddColumn(string fieldName, string caption, DevExpress.XtraGrid.ColumnSortMode columnSortMode = DevExpress.XtraGrid.ColumnSortMode.Default)
    {
        var column = new DevExpress.XtraGrid.Columns.GridColumn();
        column.FieldName = fieldName;
        column.Caption = caption;
        column.AppearanceHeader.Options.UseTextOptions = true;
        column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        column.AppearanceCell.Options.UseTextOptions = true;
        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
        column.Visible = true;
        column.SortMode = columnSortMode;

        gridView1.Columns.Add(column);
    }

    private void GridView1_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
    {
        if (e.Column.FieldName == "CaseDateFormattedStr")
        {
            e.Handled = true;
            // ListSourceRowIndex refers to positions in the bound list, not to the rows as
            // displayed, so indexing _data directly gives the correct items.
            var date1 = _data[e.ListSourceRowIndex1].CaseDate;
            var date2 = _data[e.ListSourceRowIndex2].CaseDate;

            // Produces an ascending comparison of -1, 1 or 0; the grid applies the sort direction
            // itself.
            if (date1 < date2)
            {
                e.Result = -1;
            }
            else if (date1 > date2)
            {
                e.Result = 1;
            }
            else
            {
                e.Result = 0;
            }
        }
    }

    /// <summary>
    /// Returns early unless the event has mouse data, comes from a GridView and was made with the
    /// left button.
    /// </summary>
    private void GridView1_DoubleClick(object? sender, EventArgs e)
    {
        if (e is not DevExpress.Utils.DXMouseEventArgs me)
        {
            return;
        }

        if (sender is not GridView view)
        {
            return;
        }

        if (me.Button != MouseButtons.Left)
        {
            return;
        }

        // Clicks that do not land in a data cell, such as on headers or empty space, do nothing.
        GridHitInfo hi = view.CalcHitInfo(me.Location);
        if (hi.InRowCell && hi.Column != null)
        {
            if (view.GetRow(hi.RowHandle) is not CaseOverview caseOverview)
            {
                return;
            }

            // Rows without complete case data cannot open a profile and are skipped.
            if (caseOverview.CompleteData is not { } completeCaseData)
            {
                return;
            }

            UcCaseProfile.ShowFlyout(ParentForm, completeCaseData);
        }
    }
}

/*
 * Shows a list of EQIndicatorModel rows in a read-only DevExpress grid and opens an editing dialog
 * for one row. Cells are also flagged: the Numerator and Explanation cells get a black frame when
 * their check fails, and the DataQuality cell is tinted with the row's colour. A double-click on a
 * cell, or the action button, opens a flyout dialog that hosts UcEQIndicatorView. When the dialog
 * ends, an OK result raises IndicatorsSaveRequested; any other result rolls back every row and
 * refreshes. SetIndicators must run first, because editing and custom sorting return early while
 * the list is null.
 */
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using OncoBox2.Features.Darm.MatrixEQ.EQIndicators.Models;
using OncoBox2.Features._Shared.Indicators;
using OncoBox2.Features._Shared.LayoutHelpers;
using System.ComponentModel;

namespace OncoBox2.Features.Darm.MatrixEQ.EQIndicators.UI
{
    public partial class UcEQIndicatorGridView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// The list that is bound as the grid's data source. The custom sort indexes it with
        /// list-source row indices, so it must stay the same instance that SetIndicators bound.
        /// </summary>
        private BindingList<EQIndicatorModel> _indicators;

        /// <summary>
        /// Raised just before the dialog opens, and only once the row handle resolves to an
        /// EQIndicatorModel.
        /// </summary>
        public event EventHandler IndicatorActivating;
        /// <summary>
        /// Raised only when the dialog closes with OK. This control does not persist anything
        /// itself, so a listener must do the saving.
        /// </summary>
        public event EventHandler IndicatorsSaveRequested;


        public UcEQIndicatorGridView()
        {
            // InitGrid must run after InitializeComponent, because it sets FieldName and widths on
            // the columns the designer creates.
            InitializeComponent();
            InitGrid();
            FormHelper.SetRowSelection(gridView1, true);
            gridView1.DoubleClick += GridView1_DoubleClick;
            gridView1.RowCellStyle += GridView1_RowCellStyle;
            gridView1.CustomDrawCell += GridView1_CustomDrawCell;
            gridView1.CustomColumnSort += GridView1_CustomColumnSort;
        }

        /// <summary>
        /// Binds the given list and keeps the same instance for the later edit, cancel and sort
        /// steps.
        /// </summary>
        public void SetIndicators(BindingList<EQIndicatorModel> indicators)
        {
            _indicators = indicators;
            gridControl1.DataSource = _indicators;
            RefreshGrid();
        }
        /// <summary>
        /// Reloads the rows and best-fits the columns to the current content. It is also called
        /// after a cancelled edit so that the reverted values show.
        /// </summary>
        public void RefreshGrid()
        {
            gridView1.RefreshData();
            gridControl1.RefreshDataSource();
            gridView1.BestFitColumns();

        }

        public void FocusGrid()
        {
            gridView1.Focus();
        }

        /// <summary>
        /// Only the Explanation and Numerator cells are painted here; every other cell keeps the
        /// grid's default drawing. A handle that yields no EQIndicatorModel also falls back to the
        /// default drawing.
        /// </summary>
        private void GridView1_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName == nameof(EQIndicatorModel.Explanation))
            {
                var row = gridView1.GetRow(e.RowHandle) as EQIndicatorModel;
                if (row == null)
                {
                    return;
                }
                var borderColor = GetExplanationBorderColor(row);
                DrawRectangle(e, borderColor);
                return;

            }
            if (e.Column.FieldName == nameof(EQIndicatorModel.Numerator))
            {
                var row = gridView1.GetRow(e.RowHandle) as EQIndicatorModel;
                if (row == null)
                {
                    return;
                }
                var borderColor = GetNumeratorBorderColor(row);
                DrawRectangle(e, borderColor);

            }
        }

        /// <summary>
        /// Draws a 2-pixel frame in the given colour, then the cell text. Setting Handled stops the
        /// grid's own painting of the cell, so without the DrawString call the text would not
        /// appear.
        /// </summary>
        private static void DrawRectangle(DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e, Color borderColor)
        {
            e.Graphics.DrawRectangle(e.Cache.GetPen(borderColor, 2), e.Bounds);
            e.Appearance.DrawString(e.Cache, e.DisplayText, e.Bounds);
            e.Handled = true;
        }

        /// <summary>
        /// Returns black only when the indicator has a custom numerator and Numerator has no value.
        /// Example: HasCustomNumerator true with a null Numerator gives black, while a Numerator of
        /// 5 gives the row's border colour.
        /// </summary>
        private Color GetNumeratorBorderColor(EQIndicatorModel row)
        {
            var defaultBorderColor = gridView1.Appearance.Row.BorderColor;
            if (row.Indicator.HasCustomNumerator == false)
            {
                return defaultBorderColor;
            }
            if (row.Indicator.HasCustomNumerator)
            {
                if (row.Indicator.Numerator.HasValue == true)
                {
                    return defaultBorderColor;
                }
            }
            return Color.Black;

        }


        /// <summary>
        /// Reads the text from row.Indicator, not from the row model. A Quality of OK never gets a
        /// frame, whatever the explanation length.
        /// </summary>
        private Color GetExplanationBorderColor(EQIndicatorModel row)
        {
            var defaultBorderColor = gridView1.Appearance.Row.BorderColor;
            if (row.Indicator.Quality == DataQualityEnum.OK)
            {
                return defaultBorderColor;
            }
            // A quality other than OK needs an explanation of 30 to 500 characters. For example, 29 or
            // 501 characters get the black frame, while 30 does not.
            if (row.Indicator.Explanation.Length >= 30
                && row.Indicator.Explanation.Length <= 500)
            {
                return defaultBorderColor;
            }
            return Color.Black;

        }

        /// <summary>
        /// Only the DataQuality column is tinted, with the colour the row model supplies. A null
        /// row leaves the default background.
        /// </summary>
        private void GridView1_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            if (e.Column.FieldName == nameof(EQIndicatorModel.DataQuality))
            {
                var row = gridView1.GetRow(e.RowHandle) as EQIndicatorModel;
                if (row != null)
                {
                    e.Appearance.BackColor = row.DataQualityColor;
                }
                return;
            }

        }

        /// <summary>
        /// Opens the editor only for a left-button double-click that lands on a data cell. Hits on
        /// headers, the empty area or other parts of the grid are ignored.
        /// </summary>
        private void GridView1_DoubleClick(object sender, EventArgs e)
        {
            if (e is not DXMouseEventArgs ea)
                return;
            if (sender is not GridView view)
                return;
            if (ea.Button != MouseButtons.Left)
                return;
            GridHitInfo hi = view.CalcHitInfo(ea.Location);
            if (!hi.InRowCell)
                return;

            ShowIndicator(hi.RowHandle);
        }

        private void repositoryItemButtonEditKNEDIT_Click(object sender, EventArgs e)
        {
            // The button event carries no row, so the focused row stands in for the row whose
            // button was pressed.
            ShowIndicator(gridView1.FocusedRowHandle);
        }

        /// <summary>
        /// Raises IndicatorActivating and shows the loading panel, then opens the modal flyout.
        /// After it closes, the result is handled, the panel is hidden and focus moves to the row
        /// the editor ended on.
        /// </summary>
        private void ShowIndicator(int rowHandle)
        {
            if (_indicators == null)
            {
                return;
            }
            if (gridView1.GetRow(rowHandle) is not EQIndicatorModel row)
            {
                return;
            }
            IndicatorActivating?.Invoke(this, EventArgs.Empty);
            gridView1.ShowLoadingPanel();

            // Captured by both commands and by the FormClosing handler. The command's Result sets
            // the dialog result, while this flag decides between validating and saving or
            // cancelling.
            bool saveClicked = false;
            var flyoutAction = new FlyoutAction
            {
                Caption = "",
                Description = ""
            };
            flyoutAction.Commands.Add(new FlyoutCommand(
                () => true,
                () =>
                {
                    saveClicked = true;
                    return;
                })
            {
                Text = "Speichern",
                Result = DialogResult.OK
            });

            flyoutAction.Commands.Add(new FlyoutCommand(
                () => true,
                () =>
                {
                    saveClicked = false;
                    return;
                })
            {
                Text = "Abbrechen",
                Result = DialogResult.Cancel

            });
            var action = flyoutAction;

            var options = new FlyoutProperties
            {
                Style = FlyoutStyle.MessageBox
            };

            // The editor gets the grid view and the starting row handle. Its CurrentRow is read
            // after the dialog closes, and the using block disposes it only after that.
            using (var ucIndicator = new UcEQIndicatorView(gridView1, rowHandle))
            {

                var dlg = new FlyoutDialog(this.FindForm(), action, ucIndicator, options);

                // If Speichern was pressed but IsValid fails, the close is cancelled and the
                // dialog stays open. Every other way of closing, including Abbrechen, ends in
                // Cancel.
                dlg.FormClosing += (sender, e) =>
                {
                    if (saveClicked)
                    {
                        if (!ucIndicator.IsValid())
                        {
                            e.Cancel = true;
                            return;
                        }
                        ucIndicator.Save();
                        return;
                    }
                    ucIndicator.Cancel();
                };
                var result = dlg.ShowDialog();

                if (result == DialogResult.OK)
                {
                    IndicatorsSaveRequested?.Invoke(this, EventArgs.Empty);
                }
                else
                {
                    // Every indicator is rolled back, not just the edited row. RefreshGrid then
                    // redraws the reverted values.
                    foreach (var indicator in _indicators)
                    {
                        indicator.CancelEdit();
                    }
                    RefreshGrid();
                }

                gridView1.HideLoadingPanel();
                // Puts focus back on the row the editor last showed, which may differ from the row
                // it was opened on.
                gridView1.FocusedRowHandle = ucIndicator.CurrentRow;
            }

        }
        /// <summary>
        /// Only the Key column is sorted here, and it is ordered by each model's Index rather than
        /// by its displayed text. Example: Index 2 against Index 10 gives a negative result, so the
        /// row with Index 2 comes first.
        /// </summary>
        private void GridView1_CustomColumnSort(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs e)
        {
            if (_indicators == null)
            {
                return;
            }
            if (e.Column.FieldName != nameof(EQIndicatorModel.Key))
            {
                return;
            }
            e.Handled = true;
            var i1 = _indicators[e.ListSourceRowIndex1].Index;
            var i2 = _indicators[e.ListSourceRowIndex2].Index;
            e.Result = i1.CompareTo(i2);
        }

        private void InitGrid()
        {
            // These strings must match the EQIndicatorModel property names, because the handlers
            // above compare FieldName against nameof of those properties.
            gridColumn1.FieldName = "Key";
            gridColumn2.FieldName = "Definition";
            gridColumn3.FieldName = "TargetDescription";
            gridColumn4.FieldName = "PlausabilityDescription";
            gridColumn5.FieldName = "Numerator";
            gridColumn6.FieldName = "Denominator";
            gridColumn7.FieldName = "PercentAchieved";
            gridColumn8.FieldName = "DataQuality";
            gridColumn9.FieldName = "Explanation";
            gridColumn10.FieldName = "PlannedActions";

            gridColumn1.OptionsColumn.AllowEdit = false;
            gridColumn1.OptionsColumn.AllowSort = DefaultBoolean.True;
            gridColumn1.MinWidth = 30;
            gridColumn1.MaxWidth = 30;

            gridColumn2.OptionsColumn.AllowEdit = false;
            gridColumn2.MinWidth = 110;
            gridColumn2.MaxWidth = 300;
            gridColumn2.OptionsColumn.AllowSort = DefaultBoolean.False;

            gridColumn3.OptionsColumn.AllowEdit = false;
            gridColumn3.OptionsColumn.AllowSort = DefaultBoolean.False;
            gridColumn3.MinWidth = 80;
            gridColumn3.MaxWidth = 150;

            gridColumn4.OptionsColumn.AllowEdit = false;
            gridColumn4.OptionsColumn.AllowSort = DefaultBoolean.False;
            gridColumn4.MinWidth = 110;
            gridColumn4.MaxWidth = 150;

            gridColumn5.OptionsColumn.AllowEdit = false;
            gridColumn5.OptionsColumn.AllowSort = DefaultBoolean.False;
            gridColumn5.MinWidth = 50;
            gridColumn5.MaxWidth = 60;

            gridColumn6.OptionsColumn.AllowEdit = false;
            gridColumn6.OptionsColumn.AllowSort = DefaultBoolean.False;
            gridColumn6.MinWidth = 50;
            gridColumn6.MaxWidth = 60;

            gridColumn7.OptionsColumn.AllowEdit = false;
            gridColumn7.OptionsColumn.AllowSort = DefaultBoolean.False;
            gridColumn7.MinWidth = 50;
            gridColumn7.MaxWidth = 60;

            gridColumn8.OptionsColumn.AllowEdit = false;
            gridColumn8.OptionsColumn.AllowSort = DefaultBoolean.True;
            gridColumn8.MinWidth = 80;
            gridColumn8.MaxWidth = 150;

            gridColumn9.OptionsColumn.AllowEdit = false;
            gridColumn9.OptionsColumn.AllowSort = DefaultBoolean.False;
            gridColumn9.MinWidth = 300;

            gridColumn10.OptionsColumn.AllowEdit = false;
            gridColumn10.OptionsColumn.AllowSort = DefaultBoolean.False;
            gridColumn10.MinWidth = 300;

            // Editing is enabled at view level only so that the action column's button can be
            // clicked; every data column has AllowEdit switched off.
            gridView1.OptionsBehavior.Editable = true;
            gridColumnEditKN.OptionsColumn.AllowEdit = true;
            gridColumnEditKN.MinWidth = 50;
            gridColumnEditKN.MaxWidth = 100;

            gridView1.RowHeight = 180;
            gridView1.OptionsView.BestFitMode = GridBestFitMode.Full;
            // The columns are best-fitted within their min and max widths before auto width is
            // switched on, which then stretches them to fill the control.
            gridView1.BestFitColumns();
            gridView1.OptionsView.ColumnAutoWidth = true;
        }
    }
}

/*
 * Shows a read-only grid of cases built from PatientListOptions. The constructor first builds the
 * designer controls, then InitGrid adds the optional columns, then the cases are sorted by Id and
 * bound through a BindingList, and only then are columns best-fitted, because fitting needs the
 * bound rows. The list-source indexes used by the custom sort point into that same BindingList.
 * Double-clicking a data cell opens the case profile flyout for the case's complete data.
 */
using System.ComponentModel;
using OncoBox2.Core;
using OncoBox2.Features._Shared.Controls;
using OncoBox2.Features._Shared.LayoutHelpers;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.EQEvaluators;
using OncoBox2.Features.Darm.CaseProfile.UI;

namespace OncoBox2.Features.Darm._Shared.UserControls.PatientList
{
	public class UcPatientList : DevExpress.XtraEditors.XtraUserControl
	{
		private readonly BindingList<CaseOverview> _data;
		private readonly Language _currentLanguage;

		private IContainer components = null!;
		private CustomGridControl gridControl1 = null!;
		private CustomGridView gridView1 = null!;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn1 = null!;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1 = null!;
		private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1 = null!;
		private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit2 = null!;
		private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit3 = null!;

		public UcPatientList(PatientListOptions options)
		{
			InitializeComponent();
			FormHelper.DisableLayoutsCustomization(this);

			gridView1.OptionsView.ColumnAutoWidth = true;
			InitGrid(options);

			gridView1.OptionsDetail.EnableMasterViewMode = false;

			// The sort by Id sets the initial row order, and the list is the one that
			// ListSourceRowIndex values in the custom sort refer to.
			_data = new BindingList<CaseOverview>(options.Cases.OrderBy(c => c.Id).ToList());
			gridControl1.DataSource = _data;

			// Best fit runs only when the wider demographic and category columns were added.
			if (options.ShowCaseCategory || options.ShowCaseEQCategory || options.ShowCaseEQCategoryClinical)
			{
				gridView1.OptionsView.BestFitMode = DevExpress.XtraGrid.Views.Grid.GridBestFitMode.Full;
				gridView1.BestFitColumns();
			}

			FormHelper.AddCopyFunctionalityToGrid(gridView1);
			FormHelper.AddSearchFunctionalityToGrid(gridView1);
			gridView1.DoubleClick += GridView1_DoubleClick;
			gridView1.CustomColumnSort += GridView1_CustomColumnSort;

			_currentLanguage = LanguageHelper.GetCurrentLanguage();
		}

		/// <summary>
		/// gridColumn1 is the fixed first column and is always bound to PatientId, while the other
		/// columns are appended only when their option is set.
		/// </summary>
		private void InitGrid(PatientListOptions options)
		{
			gridColumn1.FieldName = nameof(CaseOverview.PatientId);

			if (options.ShowCaseID)
			{
				AddDynamicGridColumn(nameof(CaseOverview.Id), "Fall-ID");
			}

			if (options.ShowCaseCategory || options.ShowCaseEQCategory || options.ShowCaseEQCategoryClinical)
			{
				AddDynamicGridColumn(nameof(CaseOverview.BirthYear), "Geburtsjahr");
				AddDynamicGridColumn(nameof(CaseOverview.Gender), "Geschlecht");
				AddDynamicGridColumn(nameof(CaseOverview.CenterCasePrimaryCase), "Zentrumsfall/Primärfall");
				// The date column uses custom sort mode so that GridView1_CustomColumnSort orders
				// it by the underlying CaseDate rather than by the displayed text.
				AddDynamicGridColumn(nameof(CaseOverview.CaseDateFormattedStr), "Falldatum", DevExpress.XtraGrid.ColumnSortMode.Custom);

				if (options.ShowCaseCategory)
				{
					AddDynamicGridColumn(nameof(CaseOverview.CaseCategoryName), "Fallkategorie");
				}

				if (options.ShowCaseEQCategory)
				{
					AddDynamicGridColumn(nameof(CaseOverview.CaseEQCategoryName), "EQ-Kategorie");
				}

				if (options.ShowCaseEQCategoryClinical)
				{
					var clinicalHeaderText = !string.IsNullOrWhiteSpace(options.EQCorridor.Name)
						? "EQ-Kategorie Klinisch (" + options.EQCorridor.Name + ")"
						: "EQ-Kategorie Klinisch";
					AddDynamicGridColumn(GetCaseEQCategoryClinicalPropertyNameForCorridor(options.EQCorridor), clinicalHeaderText);
				}

				Width = 800;
			}

			if (options.ShowReasonNotRelevant)
			{
				AddDynamicGridColumn(nameof(CaseOverview.ReasonNotRelevant), "Begründung ohne Relevanz");
				// This runs after the category block, so when both options are on the width ends
				// up as 1000, not 800.
				Width = 1000;
			}
		}

		/// <summary>
		/// Only the formatted date column is handled; for other columns Handled stays false and the
		/// grid sorts them itself.
		/// </summary>
		private void GridView1_CustomColumnSort(object? sender, DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs e)
		{
			if (e.Column.FieldName == nameof(CaseOverview.CaseDateFormattedStr))
			{
				e.Handled = true;

				var value1 = _data[e.ListSourceRowIndex1].CaseDate;
				var value2 = _data[e.ListSourceRowIndex2].CaseDate;

				// Rows with equal CaseDate values compare as 0.
				if (value1 < value2)
				{
					e.Result = -1;
				}
				else if (value1 > value2)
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
		/// Ignores anything that is not a left-button double-click on a data cell, such as a click
		/// on a header, as well as rows that lack complete case data.
		/// </summary>
		private void GridView1_DoubleClick(object? sender, EventArgs e)
		{
			if (e is not DevExpress.Utils.DXMouseEventArgs ea)
			{
				return;
			}

			if (sender is not DevExpress.XtraGrid.Views.Grid.GridView view)
			{
				return;
			}

			if (ea.Button != MouseButtons.Left)
			{
				return;
			}

			var hitInfo = view.CalcHitInfo(ea.Location);
			if (hitInfo.InRowCell && hitInfo.Column != null)
			{
				var row = (CaseOverview)view.GetRow(hitInfo.RowHandle);
				if (row == null)
				{
					return;
				}

				var @case = row.CompleteData;
				if (@case == null)
				{
					return;
				}

				// ParentForm is assumed to be set, so the control must be hosted in a form when it
				// is clicked.
				UcCaseProfile.ShowFlyout(ParentForm!, @case);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the grid, its view and the first column; the view is read-only, with filtering,
		/// grouping and the find panel turned off.
		/// </summary>
		private void InitializeComponent()
		{
			gridControl1 = new CustomGridControl();
			gridView1 = new CustomGridView();
			gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
			repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
			repositoryItemMemoEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
			repositoryItemMemoEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
			((ISupportInitialize)gridControl1).BeginInit();
			((ISupportInitialize)gridView1).BeginInit();
			((ISupportInitialize)repositoryItemButtonEdit1).BeginInit();
			((ISupportInitialize)repositoryItemMemoEdit1).BeginInit();
			((ISupportInitialize)repositoryItemMemoEdit2).BeginInit();
			((ISupportInitialize)repositoryItemMemoEdit3).BeginInit();
			SuspendLayout();
			// 
			// gridControl1
			// 
			gridControl1.Dock = DockStyle.Fill;
			gridControl1.Location = new Point(0, 0);
			gridControl1.MainView = gridView1;
			gridControl1.Name = "gridControl1";
			gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemButtonEdit1, repositoryItemMemoEdit1, repositoryItemMemoEdit2, repositoryItemMemoEdit3 });
			gridControl1.Size = new Size(320, 360);
			gridControl1.TabIndex = 7;
			gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView1 });
			// 
			// gridView1
			// 
			gridView1.Appearance.FocusedCell.BackColor = Color.FromArgb(248, 248, 248);
			gridView1.Appearance.FocusedCell.Options.UseBackColor = true;
			gridView1.Appearance.FocusedRow.BackColor = Color.FromArgb(248, 248, 248);
			gridView1.Appearance.FocusedRow.Options.UseBackColor = true;
			gridView1.Appearance.OddRow.BackColor = Color.FromArgb(237, 247, 250);
			gridView1.Appearance.OddRow.Options.UseBackColor = true;
			gridView1.Appearance.SelectedRow.BackColor = Color.FromArgb(248, 248, 248);
			gridView1.Appearance.SelectedRow.Options.UseBackColor = true;
			gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { gridColumn1 });
			gridView1.CustomRowSeparatorHeight = 15;
			gridView1.GridControl = gridControl1;
			gridView1.Name = "gridView1";
			gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
			gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
			gridView1.OptionsBehavior.Editable = false;
			gridView1.OptionsBehavior.ReadOnly = true;
			gridView1.OptionsCustomization.AllowFilter = false;
			gridView1.OptionsCustomization.AllowGroup = false;
			gridView1.OptionsCustomization.AllowMergedGrouping = DevExpress.Utils.DefaultBoolean.False;
			gridView1.OptionsCustomization.AllowQuickHideColumns = false;
			gridView1.OptionsCustomization.UseAdvancedCustomizationForm = DevExpress.Utils.DefaultBoolean.False;
			gridView1.OptionsFind.AllowFindPanel = false;
			gridView1.OptionsView.AllowHtmlDrawHeaders = true;
			gridView1.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
			gridView1.OptionsView.EnableAppearanceOddRow = true;
			gridView1.OptionsView.RowAutoHeight = true;
			gridView1.OptionsView.ShowGroupPanel = false;
			gridView1.OptionsView.ShowIndicator = false;
			gridView1.OptionsView.WaitAnimationOptions = DevExpress.XtraEditors.WaitAnimationOptions.Panel;
			// 
			// gridColumn1
			// 
			gridColumn1.AppearanceCell.Options.UseTextOptions = true;
			gridColumn1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			gridColumn1.AppearanceHeader.Options.UseTextOptions = true;
			gridColumn1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			gridColumn1.Caption = "OncoBox-ID";
			gridColumn1.Name = "gridColumn1";
			gridColumn1.Visible = true;
			gridColumn1.VisibleIndex = 0;
			// 
			// repositoryItemButtonEdit1
			// 
			repositoryItemButtonEdit1.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
			repositoryItemButtonEdit1.AutoHeight = false;
			repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
			// 
			// repositoryItemMemoEdit1
			// 
			repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
			// 
			// repositoryItemMemoEdit2
			// 
			repositoryItemMemoEdit2.Name = "repositoryItemMemoEdit2";
			// 
			// repositoryItemMemoEdit3
			// 
			repositoryItemMemoEdit3.Name = "repositoryItemMemoEdit3";
			// 
			// UcPatientList
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(gridControl1);
			Name = "UcPatientList";
			Size = new Size(320, 360);
			((ISupportInitialize)gridControl1).EndInit();
			((ISupportInitialize)gridView1).EndInit();
			((ISupportInitialize)repositoryItemButtonEdit1).EndInit();
			((ISupportInitialize)repositoryItemMemoEdit1).EndInit();
			((ISupportInitialize)repositoryItemMemoEdit2).EndInit();
			((ISupportInitialize)repositoryItemMemoEdit3).EndInit();
			ResumeLayout(false);
		}

		/// <summary>
		/// Each added column is centred in both its header and its cells, and it is made visible so
		/// that it shows without any further setup.
		/// </summary>
		private void AddDynamicGridColumn(string fieldName, string caption, DevExpress.XtraGrid.ColumnSortMode columnSortMode = DevExpress.XtraGrid.ColumnSortMode.Default)
		{
			var gridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumn.FieldName = fieldName;
			gridColumn.Caption = caption;
			gridColumn.AppearanceHeader.Options.UseTextOptions = true;
			gridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			gridColumn.AppearanceCell.Options.UseTextOptions = true;
			gridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			gridColumn.Visible = true;
			gridColumn.SortMode = columnSortMode;
			gridView1.Columns.Add(gridColumn);
		}

		/// <summary>
		/// Corridors of 1, 3 or 5 years map to the matching clinical category property, and any
		/// other value gives an empty field name.
		/// </summary>
		internal static string GetCaseEQCategoryClinicalPropertyNameForCorridor(EQCorridor corridor)
		{
			return corridor.Years switch
			{
				1 => nameof(CaseOverview.CaseEQCategoryClinicalAfter1YearName),
				3 => nameof(CaseOverview.CaseEQCategoryClinicalAfter3YearsName),
				5 => nameof(CaseOverview.CaseEQCategoryClinicalAfter5YearsName),
				_ => "",
			};
		}
	}
}

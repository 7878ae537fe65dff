namespace OncoBox2.Features.Prostata.TodoList.UI;

partial class FrmTodoList
{
	private System.ComponentModel.IContainer? components = null;

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(components);
		panelFilter = new DevExpress.XtraEditors.PanelControl();
		lblFromDate = new DevExpress.XtraEditors.LabelControl();
		dateEditFrom = new DevExpress.XtraEditors.DateEdit();
		lblToDate = new DevExpress.XtraEditors.LabelControl();
		dateEditTo = new DevExpress.XtraEditors.DateEdit();
		cbCasesWithoutDate = new DevExpress.XtraEditors.CheckEdit();
		cbPrimaryCases = new DevExpress.XtraEditors.CheckEdit();
		cbNonPrimaryCases = new DevExpress.XtraEditors.CheckEdit();
		cbUsableCases = new DevExpress.XtraEditors.CheckEdit();
		cbNonUsableCases = new DevExpress.XtraEditors.CheckEdit();
		cbOnlyDocumentationDone = new DevExpress.XtraEditors.CheckEdit();
		btnResetFilter = new DevExpress.XtraEditors.SimpleButton();
		lblCounts = new DevExpress.XtraEditors.LabelControl();
		gridControlTodo = new OncoBox2.Features._Shared.Controls.CustomGridControl();
		gridViewTodo = new OncoBox2.Features._Shared.Controls.CustomGridView();
		((System.ComponentModel.ISupportInitialize)panelFilter).BeginInit();
		((System.ComponentModel.ISupportInitialize)gridControlTodo).BeginInit();
		((System.ComponentModel.ISupportInitialize)gridViewTodo).BeginInit();
		panelFilter.SuspendLayout();
		SuspendLayout();
		// 
		// panelFilter
		// 
		panelFilter.Controls.Add(lblFromDate);
		panelFilter.Controls.Add(dateEditFrom);
		panelFilter.Controls.Add(lblToDate);
		panelFilter.Controls.Add(dateEditTo);
		panelFilter.Controls.Add(cbCasesWithoutDate);
		panelFilter.Controls.Add(cbPrimaryCases);
		panelFilter.Controls.Add(cbNonPrimaryCases);
		panelFilter.Controls.Add(cbUsableCases);
		panelFilter.Controls.Add(cbNonUsableCases);
		panelFilter.Controls.Add(cbOnlyDocumentationDone);
		panelFilter.Controls.Add(btnResetFilter);
		panelFilter.Controls.Add(lblCounts);
		panelFilter.Dock = System.Windows.Forms.DockStyle.Left;
		panelFilter.Name = "panelFilter";
		panelFilter.Size = new System.Drawing.Size(240, 600);
		// 
		// lblFromDate
		// 
		lblFromDate.Location = new System.Drawing.Point(12, 14);
		lblFromDate.Name = "lblFromDate";
		lblFromDate.Text = "Falldatum von";
		// 
		// dateEditFrom
		// 
		dateEditFrom.Location = new System.Drawing.Point(110, 10);
		dateEditFrom.Name = "dateEditFrom";
		dateEditFrom.Size = new System.Drawing.Size(118, 20);
		dateEditFrom.EditValueChanged += On_FilterValueChanged;
		// 
		// lblToDate
		// 
		lblToDate.Location = new System.Drawing.Point(12, 42);
		lblToDate.Name = "lblToDate";
		lblToDate.Text = "Falldatum bis";
		// 
		// dateEditTo
		// 
		dateEditTo.Location = new System.Drawing.Point(110, 38);
		dateEditTo.Name = "dateEditTo";
		dateEditTo.Size = new System.Drawing.Size(118, 20);
		dateEditTo.EditValueChanged += On_FilterValueChanged;
		// 
		// cbCasesWithoutDate
		// 
		cbCasesWithoutDate.Location = new System.Drawing.Point(12, 72);
		cbCasesWithoutDate.Name = "cbCasesWithoutDate";
		cbCasesWithoutDate.Properties.Caption = "Fälle ohne Datum";
		cbCasesWithoutDate.Size = new System.Drawing.Size(216, 20);
		cbCasesWithoutDate.EditValueChanged += On_FilterValueChanged;
		// 
		// cbPrimaryCases
		// 
		cbPrimaryCases.Location = new System.Drawing.Point(12, 98);
		cbPrimaryCases.Name = "cbPrimaryCases";
		cbPrimaryCases.Properties.Caption = "Primärfälle";
		cbPrimaryCases.Size = new System.Drawing.Size(216, 20);
		cbPrimaryCases.EditValueChanged += On_FilterValueChanged;
		// 
		// cbNonPrimaryCases
		// 
		cbNonPrimaryCases.Location = new System.Drawing.Point(12, 124);
		cbNonPrimaryCases.Name = "cbNonPrimaryCases";
		cbNonPrimaryCases.Properties.Caption = "Nicht-Primärfälle";
		cbNonPrimaryCases.Size = new System.Drawing.Size(216, 20);
		cbNonPrimaryCases.EditValueChanged += On_FilterValueChanged;
		// 
		// cbUsableCases
		// 
		cbUsableCases.Location = new System.Drawing.Point(12, 150);
		cbUsableCases.Name = "cbUsableCases";
		cbUsableCases.Properties.Caption = "verwertbare Fälle";
		cbUsableCases.Size = new System.Drawing.Size(216, 20);
		cbUsableCases.EditValueChanged += On_FilterValueChanged;
		// 
		// cbNonUsableCases
		// 
		cbNonUsableCases.Location = new System.Drawing.Point(12, 176);
		cbNonUsableCases.Name = "cbNonUsableCases";
		cbNonUsableCases.Properties.Caption = "nicht verwertbare Fälle";
		cbNonUsableCases.Size = new System.Drawing.Size(216, 20);
		cbNonUsableCases.EditValueChanged += On_FilterValueChanged;
		// 
		// cbOnlyDocumentationDone
		// 
		cbOnlyDocumentationDone.Location = new System.Drawing.Point(12, 202);
		cbOnlyDocumentationDone.Name = "cbOnlyDocumentationDone";
		cbOnlyDocumentationDone.Properties.Caption = "nur abgeschlossene Dokumentation";
		cbOnlyDocumentationDone.Size = new System.Drawing.Size(216, 20);
		cbOnlyDocumentationDone.EditValueChanged += On_FilterValueChanged;
		// 
		// btnResetFilter
		// 
		btnResetFilter.Location = new System.Drawing.Point(12, 234);
		btnResetFilter.Name = "btnResetFilter";
		btnResetFilter.Size = new System.Drawing.Size(216, 24);
		btnResetFilter.Text = "Filter zurücksetzen";
		btnResetFilter.Click += BtnResetFilter_Click;
		// 
		// lblCounts
		// 
		lblCounts.Location = new System.Drawing.Point(12, 274);
		lblCounts.Name = "lblCounts";
		// 
		// gridControlTodo
		// 
		gridControlTodo.Dock = System.Windows.Forms.DockStyle.Fill;
		gridControlTodo.MainView = gridViewTodo;
		gridControlTodo.Name = "gridControlTodo";
		gridControlTodo.Size = new System.Drawing.Size(760, 600);
		gridControlTodo.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewTodo });
		// 
		// gridViewTodo
		// 
		gridViewTodo.GridControl = gridControlTodo;
		gridViewTodo.Name = "gridViewTodo";
		gridViewTodo.OptionsBehavior.Editable = false;
		gridViewTodo.OptionsBehavior.ReadOnly = true;
		gridViewTodo.OptionsCustomization.AllowGroup = false;
		gridViewTodo.OptionsView.ColumnAutoWidth = true;
		gridViewTodo.OptionsView.RowAutoHeight = true;
		gridViewTodo.OptionsView.ShowGroupPanel = false;
		gridViewTodo.OptionsView.ShowIndicator = false;
		// 
		// FrmTodoList
		// 
		AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		ClientSize = new System.Drawing.Size(1000, 600);
		Controls.Add(gridControlTodo);
		Controls.Add(panelFilter);
		Name = "FrmTodoList";
		Text = "To-Do-Liste";
		((System.ComponentModel.ISupportInitialize)panelFilter).EndInit();
		((System.ComponentModel.ISupportInitialize)gridControlTodo).EndInit();
		((System.ComponentModel.ISupportInitialize)gridViewTodo).EndInit();
		panelFilter.ResumeLayout(false);
		panelFilter.PerformLayout();
		ResumeLayout(false);
	}

	private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
	private DevExpress.XtraEditors.PanelControl panelFilter;
	private DevExpress.XtraEditors.LabelControl lblFromDate;
	private DevExpress.XtraEditors.DateEdit dateEditFrom;
	private DevExpress.XtraEditors.LabelControl lblToDate;
	private DevExpress.XtraEditors.DateEdit dateEditTo;
	private DevExpress.XtraEditors.CheckEdit cbCasesWithoutDate;
	private DevExpress.XtraEditors.CheckEdit cbPrimaryCases;
	private DevExpress.XtraEditors.CheckEdit cbNonPrimaryCases;
	private DevExpress.XtraEditors.CheckEdit cbUsableCases;
	private DevExpress.XtraEditors.CheckEdit cbNonUsableCases;
	private DevExpress.XtraEditors.CheckEdit cbOnlyDocumentationDone;
	private DevExpress.XtraEditors.SimpleButton btnResetFilter;
	private DevExpress.XtraEditors.LabelControl lblCounts;
	private OncoBox2.Features._Shared.Controls.CustomGridControl gridControlTodo;
	private OncoBox2.Features._Shared.Controls.CustomGridView gridViewTodo;
}

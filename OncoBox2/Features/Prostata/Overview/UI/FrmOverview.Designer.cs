namespace OncoBox2.Features.Prostata.Overview.UI;

partial class FrmOverview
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
		cbOnlyDocumentationDone = new DevExpress.XtraEditors.CheckEdit();
		btnResetFilter = new DevExpress.XtraEditors.SimpleButton();
		lblCounts = new DevExpress.XtraEditors.LabelControl();
		gridControlOverview = new OncoBox2.Features._Shared.Controls.CustomGridControl();
		gridViewOverview = new OncoBox2.Features._Shared.Controls.CustomGridView();
		gridControlTumors = new OncoBox2.Features._Shared.Controls.CustomGridControl();
		gridViewTumors = new OncoBox2.Features._Shared.Controls.CustomGridView();
		repositoryItemHtmlText = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
		((System.ComponentModel.ISupportInitialize)panelFilter).BeginInit();
		((System.ComponentModel.ISupportInitialize)gridControlOverview).BeginInit();
		((System.ComponentModel.ISupportInitialize)gridViewOverview).BeginInit();
		((System.ComponentModel.ISupportInitialize)gridControlTumors).BeginInit();
		((System.ComponentModel.ISupportInitialize)gridViewTumors).BeginInit();
		((System.ComponentModel.ISupportInitialize)repositoryItemHtmlText).BeginInit();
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
		// cbOnlyDocumentationDone
		// 
		cbOnlyDocumentationDone.Location = new System.Drawing.Point(12, 150);
		cbOnlyDocumentationDone.Name = "cbOnlyDocumentationDone";
		cbOnlyDocumentationDone.Properties.Caption = "nur abgeschlossene Dokumentation";
		cbOnlyDocumentationDone.Size = new System.Drawing.Size(216, 20);
		cbOnlyDocumentationDone.EditValueChanged += On_FilterValueChanged;
		// 
		// btnResetFilter
		// 
		btnResetFilter.Location = new System.Drawing.Point(12, 182);
		btnResetFilter.Name = "btnResetFilter";
		btnResetFilter.Size = new System.Drawing.Size(216, 24);
		btnResetFilter.Text = "Filter zurücksetzen";
		btnResetFilter.Click += BtnResetFilter_Click;
		// 
		// lblCounts
		// 
		lblCounts.Location = new System.Drawing.Point(12, 222);
		lblCounts.Name = "lblCounts";
		// 
		// gridControlOverview
		// 
		gridControlOverview.Dock = System.Windows.Forms.DockStyle.Top;
		gridControlOverview.MainView = gridViewOverview;
		gridControlOverview.Name = "gridControlOverview";
		gridControlOverview.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemHtmlText });
		gridControlOverview.Size = new System.Drawing.Size(760, 230);
		gridControlOverview.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewOverview });
		// 
		// gridViewOverview
		// 
		gridViewOverview.GridControl = gridControlOverview;
		gridViewOverview.Name = "gridViewOverview";
		gridViewOverview.OptionsBehavior.Editable = false;
		gridViewOverview.OptionsBehavior.ReadOnly = true;
		gridViewOverview.OptionsCustomization.AllowFilter = false;
		gridViewOverview.OptionsCustomization.AllowGroup = false;
		gridViewOverview.OptionsCustomization.AllowSort = false;
		gridViewOverview.OptionsView.ColumnAutoWidth = true;
		gridViewOverview.OptionsView.ShowGroupPanel = false;
		gridViewOverview.OptionsView.ShowIndicator = false;
		// 
		// gridControlTumors
		// 
		gridControlTumors.Dock = System.Windows.Forms.DockStyle.Fill;
		gridControlTumors.MainView = gridViewTumors;
		gridControlTumors.Name = "gridControlTumors";
		gridControlTumors.Size = new System.Drawing.Size(760, 370);
		gridControlTumors.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewTumors });
		// 
		// gridViewTumors
		// 
		gridViewTumors.GridControl = gridControlTumors;
		gridViewTumors.Name = "gridViewTumors";
		gridViewTumors.OptionsBehavior.Editable = false;
		gridViewTumors.OptionsBehavior.ReadOnly = true;
		gridViewTumors.OptionsCustomization.AllowFilter = false;
		gridViewTumors.OptionsCustomization.AllowGroup = false;
		gridViewTumors.OptionsCustomization.AllowSort = false;
		gridViewTumors.OptionsView.ColumnAutoWidth = true;
		gridViewTumors.OptionsView.ShowGroupPanel = false;
		gridViewTumors.OptionsView.ShowIndicator = false;
		// 
		// repositoryItemHtmlText
		// 
		repositoryItemHtmlText.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
		repositoryItemHtmlText.Name = "repositoryItemHtmlText";
		// 
		// FrmOverview
		// 
		AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		ClientSize = new System.Drawing.Size(1000, 600);
		Controls.Add(gridControlTumors);
		Controls.Add(gridControlOverview);
		Controls.Add(panelFilter);
		Name = "FrmOverview";
		Text = "Gesamtbetrachtung";
		((System.ComponentModel.ISupportInitialize)panelFilter).EndInit();
		((System.ComponentModel.ISupportInitialize)gridControlOverview).EndInit();
		((System.ComponentModel.ISupportInitialize)gridViewOverview).EndInit();
		((System.ComponentModel.ISupportInitialize)gridControlTumors).EndInit();
		((System.ComponentModel.ISupportInitialize)gridViewTumors).EndInit();
		((System.ComponentModel.ISupportInitialize)repositoryItemHtmlText).EndInit();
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
	private DevExpress.XtraEditors.CheckEdit cbOnlyDocumentationDone;
	private DevExpress.XtraEditors.SimpleButton btnResetFilter;
	private DevExpress.XtraEditors.LabelControl lblCounts;
	private OncoBox2.Features._Shared.Controls.CustomGridControl gridControlOverview;
	private OncoBox2.Features._Shared.Controls.CustomGridView gridViewOverview;
	private OncoBox2.Features._Shared.Controls.CustomGridControl gridControlTumors;
	private OncoBox2.Features._Shared.Controls.CustomGridView gridViewTumors;
	private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemHtmlText;
}

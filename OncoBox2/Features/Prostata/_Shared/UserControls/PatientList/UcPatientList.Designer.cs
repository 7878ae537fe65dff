namespace OncoBox2.Features.Prostata._Shared.UserControls.PatientList;

partial class UcPatientList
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
		gridControl1 = new OncoBox2.Features._Shared.Controls.CustomGridControl();
		gridView1 = new OncoBox2.Features._Shared.Controls.CustomGridView();
		gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
		repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
		((System.ComponentModel.ISupportInitialize)gridControl1).BeginInit();
		((System.ComponentModel.ISupportInitialize)gridView1).BeginInit();
		((System.ComponentModel.ISupportInitialize)repositoryItemButtonEdit1).BeginInit();
		SuspendLayout();
		// 
		// gridControl1
		// 
		gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
		gridControl1.Location = new System.Drawing.Point(0, 0);
		gridControl1.MainView = gridView1;
		gridControl1.Name = "gridControl1";
		gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemButtonEdit1 });
		gridControl1.Size = new System.Drawing.Size(320, 360);
		gridControl1.TabIndex = 7;
		gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView1 });
		// 
		// gridView1
		// 
		gridView1.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
		gridView1.Appearance.FocusedCell.Options.UseBackColor = true;
		gridView1.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
		gridView1.Appearance.FocusedRow.Options.UseBackColor = true;
		gridView1.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(237, 247, 250);
		gridView1.Appearance.OddRow.Options.UseBackColor = true;
		gridView1.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
		gridView1.Appearance.SelectedRow.Options.UseBackColor = true;
		gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { gridColumn1 });
		gridView1.GridControl = gridControl1;
		gridView1.Name = "gridView1";
		gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
		gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
		gridView1.OptionsBehavior.Editable = false;
		gridView1.OptionsBehavior.ReadOnly = true;
		gridView1.OptionsCustomization.AllowFilter = false;
		gridView1.OptionsCustomization.AllowGroup = false;
		gridView1.OptionsFind.AllowFindPanel = false;
		gridView1.OptionsView.AllowHtmlDrawHeaders = true;
		gridView1.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
		gridView1.OptionsView.EnableAppearanceOddRow = true;
		gridView1.OptionsView.RowAutoHeight = true;
		gridView1.OptionsView.ShowGroupPanel = false;
		gridView1.OptionsView.ShowIndicator = false;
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
		repositoryItemButtonEdit1.AutoHeight = false;
		repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
		repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
		// 
		// UcPatientList
		// 
		AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		Controls.Add(gridControl1);
		Name = "UcPatientList";
		Size = new System.Drawing.Size(320, 360);
		((System.ComponentModel.ISupportInitialize)gridControl1).EndInit();
		((System.ComponentModel.ISupportInitialize)gridView1).EndInit();
		((System.ComponentModel.ISupportInitialize)repositoryItemButtonEdit1).EndInit();
		ResumeLayout(false);
	}

	private OncoBox2.Features._Shared.Controls.CustomGridControl gridControl1;
	private OncoBox2.Features._Shared.Controls.CustomGridView gridView1;
	private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
	private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
}

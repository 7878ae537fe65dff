namespace OncoBox2.Features.Darm.Export.UI
{
    partial class UcExportEBView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcExportEBView));
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            txtLocationNumber = new DevExpress.XtraEditors.TextEdit();
            toolTipController1 = new DevExpress.Utils.ToolTipController(components);
            txtIKNumber = new DevExpress.XtraEditors.TextEdit();
            cbTudocSystem = new DevExpress.XtraEditors.ComboBoxEdit();
            cbCollaborationKFRG = new DevExpress.XtraEditors.ComboBoxEdit();
            txtContactPerson = new DevExpress.XtraEditors.TextEdit();
            lblTitle = new DevExpress.XtraEditors.LabelControl();
            Root = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlTitle = new DevExpress.XtraLayout.LayoutControlItem();
            layoutContactPerson = new DevExpress.XtraLayout.LayoutControlItem();
            layoutCollaborationKFRG = new DevExpress.XtraLayout.LayoutControlItem();
            layoutTudocSystem = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutIKNumber = new DevExpress.XtraLayout.LayoutControlItem();
            layoutLocationNumber = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            emptySpaceItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)txtLocationNumber.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtIKNumber.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cbTudocSystem.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cbCollaborationKFRG.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtContactPerson.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Root).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlTitle).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutContactPerson).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutCollaborationKFRG).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutTudocSystem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutIKNumber).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutLocationNumber).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem6).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem7).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
            SuspendLayout();
            // 
            // layoutControl1
            // 
            layoutControl1.Controls.Add(txtLocationNumber);
            layoutControl1.Controls.Add(txtIKNumber);
            layoutControl1.Controls.Add(cbTudocSystem);
            layoutControl1.Controls.Add(cbCollaborationKFRG);
            layoutControl1.Controls.Add(txtContactPerson);
            layoutControl1.Controls.Add(lblTitle);
            layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl1.Location = new System.Drawing.Point(0, 0);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.Root = Root;
            layoutControl1.Size = new System.Drawing.Size(740, 297);
            layoutControl1.TabIndex = 0;
            layoutControl1.Text = "layoutControl1";
            // 
            // txtLocationNumber
            // 
            txtLocationNumber.EditValue = "";
            txtLocationNumber.Location = new System.Drawing.Point(221, 96);
            txtLocationNumber.Name = "txtLocationNumber";
            txtLocationNumber.Size = new System.Drawing.Size(507, 20);
            txtLocationNumber.StyleController = layoutControl1;
            txtLocationNumber.TabIndex = 3;
            txtLocationNumber.ToolTip = resources.GetString("txtLocationNumber.ToolTip");
            txtLocationNumber.ToolTipController = toolTipController1;
            // 
            // toolTipController1
            // 
            toolTipController1.InitialDelay = 10;
            // 
            // txtIKNumber
            // 
            txtIKNumber.EditValue = "";
            txtIKNumber.Location = new System.Drawing.Point(221, 62);
            txtIKNumber.Name = "txtIKNumber";
            txtIKNumber.Size = new System.Drawing.Size(507, 20);
            txtIKNumber.StyleController = layoutControl1;
            txtIKNumber.TabIndex = 2;
            txtIKNumber.ToolTip = "Institutskennzeichen für die Abrechnung mit den Trägern der Sozialversicherung (9-stellige Ziffernfolge: 26XXXXXXX).\r\n\r\nDie Bearbeitung ist nur für Zentren mit Standort in Deutschland erforderlich.";
            txtIKNumber.ToolTipController = toolTipController1;
            // 
            // cbTudocSystem
            // 
            cbTudocSystem.Location = new System.Drawing.Point(221, 198);
            cbTudocSystem.Name = "cbTudocSystem";
            cbTudocSystem.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cbTudocSystem.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbTudocSystem.Size = new System.Drawing.Size(507, 20);
            cbTudocSystem.StyleController = layoutControl1;
            cbTudocSystem.TabIndex = 6;
            // 
            // cbCollaborationKFRG
            // 
            cbCollaborationKFRG.Location = new System.Drawing.Point(221, 164);
            cbCollaborationKFRG.Name = "cbCollaborationKFRG";
            cbCollaborationKFRG.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cbCollaborationKFRG.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbCollaborationKFRG.Size = new System.Drawing.Size(507, 20);
            cbCollaborationKFRG.StyleController = layoutControl1;
            cbCollaborationKFRG.TabIndex = 5;
            // 
            // txtContactPerson
            // 
            txtContactPerson.EditValue = "";
            txtContactPerson.Location = new System.Drawing.Point(221, 130);
            txtContactPerson.Name = "txtContactPerson";
            txtContactPerson.Size = new System.Drawing.Size(507, 20);
            txtContactPerson.StyleController = layoutControl1;
            txtContactPerson.TabIndex = 4;
            txtContactPerson.ToolTip = "Name, Vorname";
            txtContactPerson.ToolTipController = toolTipController1;
            // 
            // lblTitle
            // 
            lblTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            lblTitle.Appearance.Options.UseFont = true;
            lblTitle.Appearance.Options.UseTextOptions = true;
            lblTitle.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            lblTitle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            lblTitle.Location = new System.Drawing.Point(12, 12);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(716, 16);
            lblTitle.StyleController = layoutControl1;
            lblTitle.TabIndex = 1;
            lblTitle.Text = "Ergänzen Sie Ihre zentrumsspezifischen Angaben für den Datenblatt Export.";
            // 
            // Root
            // 
            Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            Root.GroupBordersVisible = false;
            Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlTitle, layoutContactPerson, layoutCollaborationKFRG, layoutTudocSystem, emptySpaceItem1, emptySpaceItem2, emptySpaceItem4, emptySpaceItem5, layoutIKNumber, layoutLocationNumber, emptySpaceItem6, emptySpaceItem7 });
            Root.Name = "Root";
            Root.Size = new System.Drawing.Size(740, 297);
            Root.TextVisible = false;
            // 
            // layoutControlTitle
            // 
            layoutControlTitle.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            layoutControlTitle.AppearanceItemCaption.Options.UseFont = true;
            layoutControlTitle.AppearanceItemCaption.Options.UseTextOptions = true;
            layoutControlTitle.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            layoutControlTitle.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            layoutControlTitle.Control = lblTitle;
            layoutControlTitle.Location = new System.Drawing.Point(0, 0);
            layoutControlTitle.Name = "layoutControlTitle";
            layoutControlTitle.Size = new System.Drawing.Size(720, 20);
            layoutControlTitle.TextSize = new System.Drawing.Size(0, 0);
            layoutControlTitle.TextVisible = false;
            // 
            // layoutContactPerson
            // 
            layoutContactPerson.Control = txtContactPerson;
            layoutContactPerson.Location = new System.Drawing.Point(0, 118);
            layoutContactPerson.Name = "layoutContactPerson";
            layoutContactPerson.Size = new System.Drawing.Size(720, 24);
            layoutContactPerson.Text = "Ansprechpartner:";
            layoutContactPerson.TextSize = new System.Drawing.Size(197, 13);
            // 
            // layoutCollaborationKFRG
            // 
            layoutCollaborationKFRG.Control = cbCollaborationKFRG;
            layoutCollaborationKFRG.Location = new System.Drawing.Point(0, 152);
            layoutCollaborationKFRG.Name = "layoutCollaborationKFRG";
            layoutCollaborationKFRG.Size = new System.Drawing.Size(720, 24);
            layoutCollaborationKFRG.Text = "Zusammenarbeit mit KFRG-Krebsregister:";
            layoutCollaborationKFRG.TextSize = new System.Drawing.Size(197, 13);
            // 
            // layoutTudocSystem
            // 
            layoutTudocSystem.Control = cbTudocSystem;
            layoutTudocSystem.Location = new System.Drawing.Point(0, 186);
            layoutTudocSystem.Name = "layoutTudocSystem";
            layoutTudocSystem.Size = new System.Drawing.Size(720, 24);
            layoutTudocSystem.Text = "Tumordokumentationssystem:";
            layoutTudocSystem.TextSize = new System.Drawing.Size(197, 13);
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new System.Drawing.Point(0, 20);
            emptySpaceItem1.MaxSize = new System.Drawing.Size(0, 30);
            emptySpaceItem1.MinSize = new System.Drawing.Size(104, 30);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(720, 30);
            emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            emptySpaceItem2.AllowHotTrack = false;
            emptySpaceItem2.Location = new System.Drawing.Point(0, 210);
            emptySpaceItem2.Name = "emptySpaceItem2";
            emptySpaceItem2.Size = new System.Drawing.Size(720, 67);
            emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem4
            // 
            emptySpaceItem4.AllowHotTrack = false;
            emptySpaceItem4.Location = new System.Drawing.Point(0, 142);
            emptySpaceItem4.MaxSize = new System.Drawing.Size(0, 10);
            emptySpaceItem4.MinSize = new System.Drawing.Size(104, 10);
            emptySpaceItem4.Name = "emptySpaceItem4";
            emptySpaceItem4.Size = new System.Drawing.Size(720, 10);
            emptySpaceItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem5
            // 
            emptySpaceItem5.AllowHotTrack = false;
            emptySpaceItem5.Location = new System.Drawing.Point(0, 176);
            emptySpaceItem5.MaxSize = new System.Drawing.Size(0, 10);
            emptySpaceItem5.MinSize = new System.Drawing.Size(104, 10);
            emptySpaceItem5.Name = "emptySpaceItem5";
            emptySpaceItem5.Size = new System.Drawing.Size(720, 10);
            emptySpaceItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutIKNumber
            // 
            layoutIKNumber.Control = txtIKNumber;
            layoutIKNumber.Location = new System.Drawing.Point(0, 50);
            layoutIKNumber.Name = "layoutIKNumber";
            layoutIKNumber.Size = new System.Drawing.Size(720, 24);
            layoutIKNumber.Text = "IK-Nummer:";
            layoutIKNumber.TextSize = new System.Drawing.Size(197, 13);
            // 
            // layoutLocationNumber
            // 
            layoutLocationNumber.Control = txtLocationNumber;
            layoutLocationNumber.Location = new System.Drawing.Point(0, 84);
            layoutLocationNumber.Name = "layoutLocationNumber";
            layoutLocationNumber.Size = new System.Drawing.Size(720, 24);
            layoutLocationNumber.Text = "Standort-Nummer:";
            layoutLocationNumber.TextSize = new System.Drawing.Size(197, 13);
            // 
            // emptySpaceItem6
            // 
            emptySpaceItem6.AllowHotTrack = false;
            emptySpaceItem6.Location = new System.Drawing.Point(0, 74);
            emptySpaceItem6.MaxSize = new System.Drawing.Size(0, 10);
            emptySpaceItem6.MinSize = new System.Drawing.Size(104, 10);
            emptySpaceItem6.Name = "emptySpaceItem6";
            emptySpaceItem6.Size = new System.Drawing.Size(720, 10);
            emptySpaceItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem7
            // 
            emptySpaceItem7.AllowHotTrack = false;
            emptySpaceItem7.Location = new System.Drawing.Point(0, 108);
            emptySpaceItem7.MaxSize = new System.Drawing.Size(0, 10);
            emptySpaceItem7.MinSize = new System.Drawing.Size(104, 10);
            emptySpaceItem7.Name = "emptySpaceItem7";
            emptySpaceItem7.Size = new System.Drawing.Size(720, 10);
            emptySpaceItem7.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = txtContactPerson;
            layoutControlItem2.Location = new System.Drawing.Point(0, 84);
            layoutControlItem2.Name = "layoutContactPerson";
            layoutControlItem2.Size = new System.Drawing.Size(720, 24);
            layoutControlItem2.Text = "Ansprechpartner:";
            layoutControlItem2.TextSize = new System.Drawing.Size(197, 13);
            // 
            // UcExportEBView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            Controls.Add(layoutControl1);
            Name = "UcExportEBView";
            Size = new System.Drawing.Size(740, 297);
            ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)txtLocationNumber.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtIKNumber.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cbTudocSystem.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cbCollaborationKFRG.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtContactPerson.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)Root).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlTitle).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutContactPerson).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutCollaborationKFRG).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutTudocSystem).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem4).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem5).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutIKNumber).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutLocationNumber).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem6).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem7).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.LabelControl lblTitle;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlTitle;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.ComboBoxEdit cbTudocSystem;
        private DevExpress.XtraEditors.ComboBoxEdit cbCollaborationKFRG;
        private DevExpress.XtraEditors.TextEdit txtContactPerson;
        private DevExpress.XtraLayout.LayoutControlItem layoutContactPerson;
        private DevExpress.XtraLayout.LayoutControlItem layoutCollaborationKFRG;
        private DevExpress.XtraLayout.LayoutControlItem layoutTudocSystem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraEditors.TextEdit txtLocationNumber;
        private DevExpress.XtraEditors.TextEdit txtIKNumber;
        private DevExpress.XtraLayout.LayoutControlItem layoutIKNumber;
        private DevExpress.XtraLayout.LayoutControlItem layoutLocationNumber;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem7;
    }
}

/*
 * Collects centre-specific details for the data-sheet export: tumour entity, IK number, location
 * number, contact person, KFRG collaboration and tumour documentation system. The constructor
 * fills the three drop-downs, attaches change handlers, then loads stored values from the storage
 * service. The handlers unlock the layout items one at a time in that fixed order, and clearing a
 * field disables every item after it. IsValid checks all six fields, and GetDSDataFromInterface
 * turns the current entries into a model, saving it only when valid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using OncoBox2.Features.Lunge.Export.Models;
using OncoBox2.Features.Lunge._Shared.Services;

namespace OncoBox2.Features.Lunge.Export.UI
{
    /// <summary>
    /// The host reads the entered values through IsValid and GetDSDataFromInterface; the enabling
    /// logic acts on the layout items rather than on the editors themselves.
    /// </summary>
    public class UcExportEBView : XtraUserControl
    {
        private readonly LungeStorageService _storageService;
        /// <summary>
        /// Holds the model last read from storage, or null when nothing was stored.
        /// </summary>
        private DataSheetExportLunge _dataSheetModel;

        private System.ComponentModel.IContainer components;
        private LayoutControl layoutControl1;
        private LabelControl lblTitle;
        private LayoutControlGroup Root;
        private LayoutControlItem layoutControlTitle;
        private EmptySpaceItem emptySpaceItem1;
        private ComboBoxEdit cbTudocSystem;
        private ComboBoxEdit cbCollaborationKFRG;
        private TextEdit txtContactPerson;
        private ComboBoxEdit cbTumourEntity;
        private LayoutControlItem layoutTumourEntity;
        private LayoutControlItem layoutContactPerson;
        private LayoutControlItem layoutCollaborationKFRG;
        private LayoutControlItem layoutTudocSystem;
        private EmptySpaceItem emptySpaceItem2;
        private EmptySpaceItem emptySpaceItem3;
        private EmptySpaceItem emptySpaceItem4;
        private EmptySpaceItem emptySpaceItem5;
        private ToolTipController toolTipController1;
        private TextEdit txtLocationNumber;
        private TextEdit txtIKNumber;
        private LayoutControlItem layoutIKNumber;
        private LayoutControlItem layoutLocationNumber;
        private LayoutControlItem layoutControlItem2;
        private EmptySpaceItem emptySpaceItem6;
        private EmptySpaceItem emptySpaceItem7;

        public UcExportEBView()
        {
            InitializeComponent();
            // The storage service comes from the application singleton and must be available here,
            // because LoadDSExportDataFromDB runs later in this constructor.
            _storageService = MainApp.Instance.StorageService;

            InitDropdowns();

            // Handlers are attached before loading, so assigning stored values fires them and the
            // enabled state ends up matching the loaded data.
            cbTumourEntity.SelectedIndexChanged += CbTumourEntity_SelectedIndexChanged;

            txtIKNumber.TextChanged += TxtIKNumber_TextChanged;
            txtLocationNumber.TextChanged += TxtLocationNumber_TextChanged;
            txtContactPerson.TextChanged += TxtContactPerson_TextChanged;

            cbCollaborationKFRG.SelectedIndexChanged += CbCollaborationKFRG_SelectedIndexChanged;

            LoadDSExportDataFromDB();
        }

        /// <summary>
        /// Index 0 of each list is the "-" placeholder, which IsValid and the handlers treat as no
        /// selection. Items are appended, so a second call would duplicate every entry.
        /// </summary>
        private void InitDropdowns()
        {
            List<string> tumourEntityList =
            [
                "-",
                "nur Lungenkrebszentrum",
                "Lungenkrebszentrum + Mesotheliomeinheit",
            ];

            List<string> collaborationKFRG =
            [
                "-",
                "Keine Daten für Berechnung von Kennzahlen und kein Follow-up/ Matrix",
                "Keine Daten für Berechnung von Kennzahlen, aber teilweise Follow-up/ Matrix (z.B. nur Vitalstatus)",
                "Keine Daten für Berechnung von Kennzahlen, aber vollständiges Follow-up/ Matrix",
                "Daten für Berechnung von Kennzahlen und teilweise Follow-up/ Matrix (z.B. nur Vitalstatus)",
                "Daten für Berechnung von Kennzahlen und vollständiges Follow-up/ Matrix",
                "Keine Auswahl zutreffend"
            ];

            List<string> tudocSystem =
            [
                "-",
                "Eigenentwicklung (MS Excel, MS Access etc.)",
                "Achieva",
                "Achiever Medical System",
                "Adjumed",
                "ambucare",
                "c37.CancerCenter",
                "CaOnkoDok (Eigenentwicklung)",
                "CARAT",
                "Clinic WinData",
                "Clinical Information Catalogue (CIC) (Eigenentwicklung)",
                "CREDOS",
                "D-Flow Onco (vormals OncoAssist)",
                "em.net",
                "FileTuDo",
                "GTDS",
                "H.I.T.",
                "Heartsoft Tumordatenbank",
                "IndivuNET",
                "ixserv.4",
                "KIS-Erweiterung",
                "KR7",
                "KRAZTUR",
                "MADOS 4",
                "Medbrix",
                "MR-TU-DO",
                "NUK",
                "ODSeasy / ODSeasyNet",
                "Oncolution",
                "ONDIS",
                "onkodok (XAXOA)",
                "OnkoManager",
                "Onkomedia",
                "OnkoNet",
                "ONKOSTAR",
                "online Dokumentation IDZB",
                "ORBIS-ODOK",
                "QuaDoSta",
                "SMATOS",
                "Tudok (Tumorzentrum Regensburg)",
                "Tumordokumentation des Instituts für Krebsepidemiologie",
                "UCC-TDS (Tumorzentrum Dresden)",
                "Nicht gelistet",
                "Unbekannt"
            ];
            
            foreach (string item in tumourEntityList)
            {
                cbTumourEntity.Properties.Items.Add(item);
            }

            foreach (string item in collaborationKFRG)
            {
                cbCollaborationKFRG.Properties.Items.Add(item);
            }
            
            foreach (string item in tudocSystem)
            {
                cbTudocSystem.Properties.Items.Add(item);
            }
        }

        private void CbTumourEntity_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Covers both -1 (nothing selected) and 0 (the "-" placeholder). Only the entity item
            // stays usable and every later step is locked.
            if (cbTumourEntity.SelectedIndex <= 0)
            {
                layoutTumourEntity.Enabled = true;
                layoutIKNumber.Enabled = false;
                layoutLocationNumber.Enabled = false;
                layoutContactPerson.Enabled = false;
                layoutCollaborationKFRG.Enabled = false;
                layoutTudocSystem.Enabled = false;
            }
            else
            {
                layoutIKNumber.Enabled = true;

                // Values kept in disabled items still count. For example, clearing and retyping
                // the IK number re-enables all items at once if the later fields still hold
                // values.
                if (IsValid())
                {
                    EnableAllControls();
                }
            }
        }
        
         /// <summary>
         /// Same pattern as the entity handler, one step further: an empty or whitespace-only IK
         /// number locks location number and everything after it; any text unlocks the location
         /// number.
         /// </summary>
         private void TxtIKNumber_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtIKNumber.Text))
            {
                layoutTumourEntity.Enabled = true;
                layoutIKNumber.Enabled = true;
                layoutLocationNumber.Enabled = false;
                layoutContactPerson.Enabled = false;
                layoutCollaborationKFRG.Enabled = false;
                layoutTudocSystem.Enabled = false;
            }
            else
            {
                layoutLocationNumber.Enabled = true;

                if (IsValid())
                {
                    EnableAllControls();
                }
            }
        }
        
         /// <summary>
         /// An empty location number locks contact person, collaboration and documentation system;
         /// any text unlocks the contact person.
         /// </summary>
         private void TxtLocationNumber_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtLocationNumber.Text))
            {
                layoutTumourEntity.Enabled = true;
                layoutIKNumber.Enabled = true;
                layoutLocationNumber.Enabled = true;
                layoutContactPerson.Enabled = false;
                layoutCollaborationKFRG.Enabled = false;
                layoutTudocSystem.Enabled = false;
            }
            else
            {
                layoutContactPerson.Enabled = true;

                if (IsValid())
                {
                    EnableAllControls();
                }
            }
        }
        
         /// <summary>
         /// An empty contact person locks collaboration and documentation system; any text unlocks
         /// the collaboration drop-down.
         /// </summary>
         private void TxtContactPerson_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtContactPerson.Text))
            {
                layoutTumourEntity.Enabled = true;
                layoutIKNumber.Enabled = true;
                layoutLocationNumber.Enabled = true;
                layoutContactPerson.Enabled = true;
                layoutCollaborationKFRG.Enabled = false;
                layoutTudocSystem.Enabled = false;
            }
            else
            {
                layoutCollaborationKFRG.Enabled = true;

                if (IsValid())
                {
                    EnableAllControls();
                }
            }
        }
        
        /// <summary>
        /// The last gated step: choosing a real collaboration entry unlocks the documentation
        /// system, while the placeholder or no selection locks it again.
        /// </summary>
        private void CbCollaborationKFRG_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbCollaborationKFRG.SelectedIndex <= 0)
            {
                layoutTumourEntity.Enabled = true;
                layoutIKNumber.Enabled = true;
                layoutLocationNumber.Enabled = true;
                layoutContactPerson.Enabled = true;
                layoutCollaborationKFRG.Enabled = true;
                layoutTudocSystem.Enabled = false;
            }
            else
            {
                layoutTudocSystem.Enabled = true;

                if (IsValid())
                {
                    EnableAllControls();
                }
            }
        }

        /// <summary>
        /// SelectedIndex &gt; 0 excludes both the placeholder and a value not found in the list.
        /// The check ignores which items are enabled and looks only at the editor contents.
        /// </summary>
        public bool IsValid()
        {
            return cbTumourEntity.SelectedIndex > 0
                   && !string.IsNullOrWhiteSpace(cbTumourEntity.Text)
                   && !string.IsNullOrWhiteSpace(txtIKNumber.Text)
                   && !string.IsNullOrWhiteSpace(txtLocationNumber.Text)
                   && !string.IsNullOrWhiteSpace(txtContactPerson.Text)
                   && cbCollaborationKFRG.SelectedIndex > 0
                   && !string.IsNullOrWhiteSpace(cbCollaborationKFRG.Text)
                   && cbTudocSystem.SelectedIndex > 0
                   && !string.IsNullOrWhiteSpace(cbTudocSystem.Text);
        }

        /// <summary>
        /// Used once every field is filled, so that no item remains disabled from an earlier clear.
        /// </summary>
        private void EnableAllControls()
        {
            layoutTumourEntity.Enabled = true;
            layoutIKNumber.Enabled = true;
            layoutLocationNumber.Enabled = true;
            layoutContactPerson.Enabled = true;
            layoutCollaborationKFRG.Enabled = true;
            layoutTudocSystem.Enabled = true;
        }

        private void LoadDSExportDataFromDB()
        {
            // Assigning each EditValue below fires that editor's handler in turn. Loading a
            // complete record therefore walks the chain from entity to documentation system and
            // ends with all items enabled.
            _dataSheetModel = _storageService.LoadDSExportData();

            if (_dataSheetModel != null)
            {
                // A stored string not among the list entries leaves SelectedIndex at -1. IsValid
                // then stays false until the user picks an entry.
                cbTumourEntity.EditValue = _dataSheetModel.TumorEntity;
                txtIKNumber.EditValue = _dataSheetModel.IKNumber;
                txtLocationNumber.EditValue = _dataSheetModel.LocationNumber;
                txtContactPerson.EditValue = _dataSheetModel.ContactPerson;
                cbCollaborationKFRG.EditValue = _dataSheetModel.CollaborationKFRG;
                cbTudocSystem.EditValue = _dataSheetModel.TudocSystem;
            }
            else
            {
                // Selecting the placeholder raises the entity handler, which disables every item
                // after the entity for a fresh start.
                cbTumourEntity.SelectedIndex = 0; // dummy
            }
        }

        /// <summary>
        /// A new model is always returned. When the input is invalid, its properties keep their
        /// defaults and nothing is saved, so callers should check IsValid or the returned values.
        /// </summary>
        public DataSheetExportLunge GetDSDataFromInterface()
        {
            DataSheetExportLunge dataSheet = new();

            if (IsValid())
            {
                // The drop-downs store the selected entry text itself, which
                // LoadDSExportDataFromDB assigns back as EditValue on the next load.
                dataSheet.TumorEntity = cbTumourEntity.Text;
                dataSheet.IKNumber = txtIKNumber.Text;
                dataSheet.LocationNumber = txtLocationNumber.Text;
                dataSheet.ContactPerson = txtContactPerson.Text;
                dataSheet.CollaborationKFRG = cbCollaborationKFRG.Text;
                dataSheet.TudocSystem = cbTudocSystem.Text;

                // Saving happens here as a side effect, so each valid call writes the current
                // entries to storage.
                _storageService.SaveDSExportData(dataSheet);
            }

            return dataSheet;
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip controller, so disposing it releases that controller
            // along with the container.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the editors and layout items with fixed positions inside the layout control. The
        /// drop-downs use DisableTextEditor, so their text can only come from list entries. Two
        /// tooltips are read from the resource file and the contact-person tooltip is set inline;
        /// all three share the controller with a short initial delay.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcExportEBView));
            layoutControl1 = new LayoutControl();
            txtLocationNumber = new TextEdit();
            toolTipController1 = new ToolTipController(components);
            txtIKNumber = new TextEdit();
            cbTudocSystem = new ComboBoxEdit();
            cbCollaborationKFRG = new ComboBoxEdit();
            txtContactPerson = new TextEdit();
            cbTumourEntity = new ComboBoxEdit();
            lblTitle = new LabelControl();
            Root = new LayoutControlGroup();
            layoutControlTitle = new LayoutControlItem();
            layoutTumourEntity = new LayoutControlItem();
            layoutContactPerson = new LayoutControlItem();
            layoutCollaborationKFRG = new LayoutControlItem();
            layoutTudocSystem = new LayoutControlItem();
            emptySpaceItem1 = new EmptySpaceItem();
            emptySpaceItem2 = new EmptySpaceItem();
            emptySpaceItem3 = new EmptySpaceItem();
            emptySpaceItem4 = new EmptySpaceItem();
            emptySpaceItem5 = new EmptySpaceItem();
            layoutIKNumber = new LayoutControlItem();
            layoutLocationNumber = new LayoutControlItem();
            emptySpaceItem6 = new EmptySpaceItem();
            emptySpaceItem7 = new EmptySpaceItem();
            layoutControlItem2 = new LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)txtLocationNumber.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtIKNumber.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cbTudocSystem.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cbCollaborationKFRG.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtContactPerson.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cbTumourEntity.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Root).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlTitle).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutTumourEntity).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutContactPerson).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutCollaborationKFRG).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutTudocSystem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem3).BeginInit();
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
            layoutControl1.Controls.Add(cbTumourEntity);
            layoutControl1.Controls.Add(lblTitle);
            layoutControl1.Dock = DockStyle.Fill;
            layoutControl1.Location = new Point(0, 0);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.Root = Root;
            layoutControl1.Size = new Size(740, 297);
            layoutControl1.TabIndex = 0;
            layoutControl1.Text = "layoutControl1";
            // 
            // txtLocationNumber
            // 
            txtLocationNumber.EditValue = "";
            txtLocationNumber.Location = new Point(221, 131);
            txtLocationNumber.Name = "txtLocationNumber";
            txtLocationNumber.Size = new Size(507, 20);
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
            txtIKNumber.Location = new Point(221, 96);
            txtIKNumber.Name = "txtIKNumber";
            txtIKNumber.Size = new Size(507, 20);
            txtIKNumber.StyleController = layoutControl1;
            txtIKNumber.TabIndex = 2;
            txtIKNumber.ToolTip = resources.GetString("txtIKNumber.ToolTip");
            txtIKNumber.ToolTipController = toolTipController1;
            // 
            // cbTudocSystem
            // 
            cbTudocSystem.Location = new Point(221, 235);
            cbTudocSystem.Name = "cbTudocSystem";
            cbTudocSystem.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            cbTudocSystem.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            cbTudocSystem.Size = new Size(507, 20);
            cbTudocSystem.StyleController = layoutControl1;
            cbTudocSystem.TabIndex = 6;
            // 
            // cbCollaborationKFRG
            // 
            cbCollaborationKFRG.Location = new Point(221, 201);
            cbCollaborationKFRG.Name = "cbCollaborationKFRG";
            cbCollaborationKFRG.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            cbCollaborationKFRG.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            cbCollaborationKFRG.Size = new Size(507, 20);
            cbCollaborationKFRG.StyleController = layoutControl1;
            cbCollaborationKFRG.TabIndex = 5;
            // 
            // txtContactPerson
            // 
            txtContactPerson.EditValue = "";
            txtContactPerson.Location = new Point(221, 167);
            txtContactPerson.Name = "txtContactPerson";
            txtContactPerson.Size = new Size(507, 20);
            txtContactPerson.StyleController = layoutControl1;
            txtContactPerson.TabIndex = 4;
            txtContactPerson.ToolTip = "Name, Vorname";
            txtContactPerson.ToolTipController = toolTipController1;
            // 
            // cbTumourEntity
            // 
            cbTumourEntity.Location = new Point(221, 62);
            cbTumourEntity.Name = "cbTumourEntity";
            cbTumourEntity.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            cbTumourEntity.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            cbTumourEntity.Size = new Size(507, 20);
            cbTumourEntity.StyleController = layoutControl1;
            cbTumourEntity.TabIndex = 0;
            // 
            // lblTitle
            // 
            lblTitle.Appearance.Font = new Font("Tahoma", 9.75F, FontStyle.Bold);
            lblTitle.Appearance.Options.UseFont = true;
            lblTitle.Appearance.Options.UseTextOptions = true;
            lblTitle.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            lblTitle.AutoSizeMode = LabelAutoSizeMode.None;
            lblTitle.Location = new Point(12, 12);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(716, 16);
            lblTitle.StyleController = layoutControl1;
            lblTitle.TabIndex = 1;
            lblTitle.Text = "Ergänzen Sie Ihre zentrumsspezifischen Angaben für den Datenblatt Export.";
            // 
            // Root
            // 
            Root.EnableIndentsWithoutBorders = DefaultBoolean.True;
            Root.GroupBordersVisible = false;
            Root.Items.AddRange(new BaseLayoutItem[] {
                layoutControlTitle,
                layoutTumourEntity,
                layoutContactPerson,
                layoutCollaborationKFRG,
                layoutTudocSystem,
                emptySpaceItem1,
                emptySpaceItem2,
                emptySpaceItem3,
                emptySpaceItem4,
                emptySpaceItem5,
                layoutIKNumber,
                layoutLocationNumber,
                emptySpaceItem6,
                emptySpaceItem7 });
            Root.Name = "Root";
            Root.Size = new Size(740, 297);
            Root.TextVisible = false;
            // 
            // layoutControlTitle
            // 
            layoutControlTitle.AppearanceItemCaption.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            layoutControlTitle.AppearanceItemCaption.Options.UseFont = true;
            layoutControlTitle.AppearanceItemCaption.Options.UseTextOptions = true;
            layoutControlTitle.AppearanceItemCaption.TextOptions.HAlignment = HorzAlignment.Center;
            layoutControlTitle.AppearanceItemCaption.TextOptions.VAlignment = VertAlignment.Center;
            layoutControlTitle.Control = lblTitle;
            layoutControlTitle.Location = new Point(0, 0);
            layoutControlTitle.Name = "layoutControlTitle";
            layoutControlTitle.Size = new Size(720, 20);
            layoutControlTitle.TextSize = new Size(0, 0);
            layoutControlTitle.TextVisible = false;
            // 
            // layoutTumourEntity
            // 
            layoutTumourEntity.Control = cbTumourEntity;
            layoutTumourEntity.Location = new Point(0, 50);
            layoutTumourEntity.Name = "layoutTumourEntity";
            layoutTumourEntity.Size = new Size(720, 24);
            layoutTumourEntity.Text = "Tumorentität:";
            layoutTumourEntity.TextSize = new Size(197, 13);
            // 
            // layoutContactPerson
            // 
            layoutContactPerson.Control = txtContactPerson;
            layoutContactPerson.Location = new Point(0, 155);
            layoutContactPerson.Name = "layoutContactPerson";
            layoutContactPerson.Size = new Size(720, 24);
            layoutContactPerson.Text = "Ansprechpartner:";
            layoutContactPerson.TextSize = new Size(197, 13);
            // 
            // layoutCollaborationKFRG
            // 
            layoutCollaborationKFRG.Control = cbCollaborationKFRG;
            layoutCollaborationKFRG.Location = new Point(0, 189);
            layoutCollaborationKFRG.Name = "layoutCollaborationKFRG";
            layoutCollaborationKFRG.Size = new Size(720, 24);
            layoutCollaborationKFRG.Text = "Zusammenarbeit mit KFRG-Krebsregister:";
            layoutCollaborationKFRG.TextSize = new Size(197, 13);
            // 
            // layoutTudocSystem
            // 
            layoutTudocSystem.Control = cbTudocSystem;
            layoutTudocSystem.Location = new Point(0, 223);
            layoutTudocSystem.Name = "layoutTudocSystem";
            layoutTudocSystem.Size = new Size(720, 24);
            layoutTudocSystem.Text = "Tumordokumentationssystem:";
            layoutTudocSystem.TextSize = new Size(197, 13);
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new Point(0, 20);
            emptySpaceItem1.MaxSize = new Size(0, 30);
            emptySpaceItem1.MinSize = new Size(104, 30);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new Size(720, 30);
            emptySpaceItem1.SizeConstraintsType = SizeConstraintsType.Custom;
            emptySpaceItem1.TextSize = new Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            emptySpaceItem2.AllowHotTrack = false;
            emptySpaceItem2.Location = new Point(0, 247);
            emptySpaceItem2.Name = "emptySpaceItem2";
            emptySpaceItem2.Size = new Size(720, 30);
            emptySpaceItem2.TextSize = new Size(0, 0);
            // 
            // emptySpaceItem3
            // 
            emptySpaceItem3.AllowHotTrack = false;
            emptySpaceItem3.Location = new Point(0, 74);
            emptySpaceItem3.MaxSize = new Size(0, 10);
            emptySpaceItem3.MinSize = new Size(104, 10);
            emptySpaceItem3.Name = "emptySpaceItem3";
            emptySpaceItem3.Size = new Size(720, 10);
            emptySpaceItem3.SizeConstraintsType = SizeConstraintsType.Custom;
            emptySpaceItem3.TextSize = new Size(0, 0);
            // 
            // emptySpaceItem4
            // 
            emptySpaceItem4.AllowHotTrack = false;
            emptySpaceItem4.Location = new Point(0, 179);
            emptySpaceItem4.MaxSize = new Size(0, 10);
            emptySpaceItem4.MinSize = new Size(104, 10);
            emptySpaceItem4.Name = "emptySpaceItem4";
            emptySpaceItem4.Size = new Size(720, 10);
            emptySpaceItem4.SizeConstraintsType = SizeConstraintsType.Custom;
            emptySpaceItem4.TextSize = new Size(0, 0);
            // 
            // emptySpaceItem5
            // 
            emptySpaceItem5.AllowHotTrack = false;
            emptySpaceItem5.Location = new Point(0, 213);
            emptySpaceItem5.MaxSize = new Size(0, 10);
            emptySpaceItem5.MinSize = new Size(104, 10);
            emptySpaceItem5.Name = "emptySpaceItem5";
            emptySpaceItem5.Size = new Size(720, 10);
            emptySpaceItem5.SizeConstraintsType = SizeConstraintsType.Custom;
            emptySpaceItem5.TextSize = new Size(0, 0);
            // 
            // layoutIKNumber
            // 
            layoutIKNumber.Control = txtIKNumber;
            layoutIKNumber.Location = new Point(0, 84);
            layoutIKNumber.Name = "layoutIKNumber";
            layoutIKNumber.Size = new Size(720, 24);
            layoutIKNumber.Text = "IK-Nummer:";
            layoutIKNumber.TextSize = new Size(197, 13);
            // 
            // layoutLocationNumber
            // 
            layoutLocationNumber.Control = txtLocationNumber;
            layoutLocationNumber.Location = new Point(0, 119);
            layoutLocationNumber.Name = "layoutLocationNumber";
            layoutLocationNumber.Size = new Size(720, 24);
            layoutLocationNumber.Text = "Standort-Nummer:";
            layoutLocationNumber.TextSize = new Size(197, 13);
            // 
            // emptySpaceItem6
            // 
            emptySpaceItem6.AllowHotTrack = false;
            emptySpaceItem6.Location = new Point(0, 108);
            emptySpaceItem6.Name = "emptySpaceItem6";
            emptySpaceItem6.Size = new Size(720, 11);
            emptySpaceItem6.TextSize = new Size(0, 0);
            // 
            // emptySpaceItem7
            // 
            emptySpaceItem7.AllowHotTrack = false;
            emptySpaceItem7.Location = new Point(0, 143);
            emptySpaceItem7.Name = "emptySpaceItem7";
            emptySpaceItem7.Size = new Size(720, 12);
            emptySpaceItem7.TextSize = new Size(0, 0);
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = txtContactPerson;
            layoutControlItem2.Location = new Point(0, 84);
            layoutControlItem2.Name = "layoutContactPerson";
            layoutControlItem2.Size = new Size(720, 24);
            layoutControlItem2.Text = "Ansprechpartner:";
            layoutControlItem2.TextSize = new Size(197, 13);
            // 
            // UcExportEBView
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(layoutControl1);
            Name = "UcExportEBView";
            Size = new Size(740, 297);
            ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)txtLocationNumber.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtIKNumber.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cbTudocSystem.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cbCollaborationKFRG.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtContactPerson.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cbTumourEntity.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)Root).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlTitle).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutTumourEntity).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutContactPerson).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutCollaborationKFRG).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutTudocSystem).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem3).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem4).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem5).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutIKNumber).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutLocationNumber).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem6).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem7).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
            ResumeLayout(false);
        }
    }
}

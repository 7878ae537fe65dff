/*
 * Collects the centre-specific values for the data sheet export: IK number, location number,
 * contact person, cancer registry collaboration and documentation system. The constructor fills
 * the two dropdowns, wires the change handlers and then loads any stored values into the editors.
 * The handlers unlock the layout items one step at a time in field order, and re-enable everything
 * once IsValid passes. GetDSDataFromInterface reads the editors back into a model and persists it
 * through the same storage service only when all five fields are valid.
 */
using DevExpress.XtraEditors;
using OncoBox2.Features.Darm._Shared.Services;
using OncoBox2.Features.Darm.Export.Models;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace OncoBox2.Features.Darm.Export.UI
{
    public partial class UcExportEBView : XtraUserControl
    {
        /// <summary>
        /// Shared storage service taken from the application instance; used both to load stored
        /// values at construction and to save them in GetDSDataFromInterface.
        /// </summary>
        private readonly DarmStorageService _storageService;

        /// <summary>
        /// Copy of the stored export data, or null when storage returned nothing; the editors are
        /// filled from it.
        /// </summary>
        private DataSheetExportDarm _dataSheetModel;

        public UcExportEBView()
        {
            InitializeComponent();
            // Must be assigned before LoadDSExportDataFromDB runs at the end of the constructor,
            // which reads through it.
            _storageService = MainApp.Instance.StorageService;
            InitDropdowns();

            // Handlers are attached before loading, so values written into the editors by
            // LoadDSExportDataFromDB can raise them and apply the same enable rules as manual
            // input.
            txtIKNumber.TextChanged += TxtIKNumber_TextChanged;
            txtLocationNumber.TextChanged += TxtLocationNumber_TextChanged;
            txtContactPerson.TextChanged += TxtContactPerson_TextChanged;
            cbCollaborationKFRG.SelectedIndexChanged += CbCollaborationKFRG_SelectedIndexChanged;

            LoadDSExportDataFromDB();
        }
        /// <summary>
        /// Entry 0 of both lists is the "-" placeholder, which IsValid and the collaboration
        /// handler treat as no choice.
        /// </summary>
        private void InitDropdowns()
        {
            // Fill ComboBox items
            List<string> cbQueryItems = new List<string>
            {
                "-",
                "Keine Daten für Berechnung von Kennzahlen und kein Follow-up/ Matrix",
                "Keine Daten für Berechnung von Kennzahlen, aber teilweise Follow-up/ Matrix (z.B. nur Vitalstatus)",
                "Keine Daten für Berechnung von Kennzahlen, aber vollständiges Follow-up/ Matrix",
                "Daten für Berechnung von Kennzahlen und teilweise Follow-up/ Matrix (z.B. nur Vitalstatus)",
                "Daten für Berechnung von Kennzahlen und vollständiges Follow-up/ Matrix",
                "Keine Auswahl zutreffend"
            };

            List<string> cbOtherItems = new List<string>
            {
                "-",
                "Eigenentwicklung (MS Excel, MS Access etc.)",
                "Adjumed",
                "c37.CancerCenter",
                "Clinic WinData",
                "Clinical Information Catalogue (CIC)",
                "CREDOS",
                "D-Flow Onco (vormals OncoAssist)",
                "GTDS",
                "KIS-Erweiterung",
                "KR7",
                "KRAZTUR",
                "MaDoS",
                "MADOS 4",
                "ODSeasy / ODSeasyNet",
                "ONDIS",
                "Onkomedia",
                "ONKOSTAR",
                "ORBIS-ODOK",
                "QuaDoSta",
                "SMATOS",
                "Tudok (Tumorzentrum Regensburg)",
                "Tumordokumentation des Instituts für Krebsepidemiologie",
                "UCC-TDS (Tumorzentrum Dresden)",
                "Nicht gelistet",
                "Unbekannt"
            };

            // Items are added in list order, so a SelectedIndex equals the position in the list
            // above; index 0 is always "-".
            foreach (string item in cbQueryItems)
            {
                cbCollaborationKFRG.Properties.Items.Add(item);
            }

            foreach (string item in cbOtherItems)
            {
                cbTudocSystem.Properties.Items.Add(item);
            }
        }

        // --- Event handler for txtIKNumber ---        
        private void TxtIKNumber_TextChanged(object sender, EventArgs e)
        {
            // A blank or whitespace-only IK number disables every later field and leaves only the
            // IK field editable.
            if (string.IsNullOrWhiteSpace(txtIKNumber.Text))
            {
                layoutIKNumber.Enabled = true;
                layoutLocationNumber.Enabled = false;
                layoutContactPerson.Enabled = false;
                layoutCollaborationKFRG.Enabled = false;
                layoutTudocSystem.Enabled = false;
                return;
            }

            {
                // Unlocks only the next field in order; the later fields stay as they were unless
                // all five values are already valid.
                layoutLocationNumber.Enabled = true;

                //Everything has 100% sure been filled in and can safely be enabled
                if (IsValid())
                {
                    EnableAllControls();
                    return;
                }
            }
        }

        // --- Event handler for txtLocationNumber --- 
        private void TxtLocationNumber_TextChanged(object sender, EventArgs e)
        {
            // A blank location number keeps IK and location editable and locks contact person,
            // collaboration and system.
            if (string.IsNullOrWhiteSpace(txtLocationNumber.Text))
            {
                layoutIKNumber.Enabled = true;
                layoutLocationNumber.Enabled = true;
                layoutContactPerson.Enabled = false;
                layoutCollaborationKFRG.Enabled = false;
                layoutTudocSystem.Enabled = false;
                return;
            }

            {
                // A filled location number unlocks the contact person field.
                layoutContactPerson.Enabled = true;

                //Everything has 100% sure been filled in and can safely be enabled
                if (IsValid())
                {
                    EnableAllControls();
                    return;
                }
            }
        }

        // --- Event handler for txtContactPerson
        private void TxtContactPerson_TextChanged(object sender, EventArgs e)
        {
            // A blank contact person keeps the first three fields editable and locks the two
            // dropdowns.
            if (string.IsNullOrWhiteSpace(txtContactPerson.Text))
            {
                layoutIKNumber.Enabled = true;
                layoutLocationNumber.Enabled = true;
                layoutContactPerson.Enabled = true;
                layoutCollaborationKFRG.Enabled = false;
                layoutTudocSystem.Enabled = false;
                return;
            }

            {
                layoutCollaborationKFRG.Enabled = true;

                //Everything has 100% sure been filled in and can safely be enabled
                if (IsValid())
                {
                    EnableAllControls();
                    return;
                }
            }
        }

        // --- Event handler for cbCollaborationKFRG
        private void CbCollaborationKFRG_SelectedIndexChanged(object? sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected and 0 for "-"; both count as no choice
            // and lock only the system dropdown.
            if (cbCollaborationKFRG.SelectedIndex <= 0)
            {
                layoutIKNumber.Enabled = true;
                layoutLocationNumber.Enabled = true;
                layoutContactPerson.Enabled = true;
                layoutCollaborationKFRG.Enabled = true;
                layoutTudocSystem.Enabled = false;
                return;
            }

            {
                layoutTudocSystem.Enabled = true;

                //Everything has 100% sure been filled in and can safely be enabled
                if (IsValid())
                {
                    EnableAllControls();
                    return;
                }
            }

        }
        // --- Validation ---
        public bool IsValid()
        {
            // True only when all five fields are filled: the text fields must hold non-whitespace
            // text, and each dropdown needs an index above 0 and non-blank text. For example, a
            // system dropdown still on "-" (index 0) makes the whole form invalid.
            return
                !string.IsNullOrWhiteSpace(txtIKNumber.Text) &&
                !string.IsNullOrWhiteSpace(txtLocationNumber.Text) &&
                !string.IsNullOrWhiteSpace(txtContactPerson.Text) &&
                cbCollaborationKFRG.SelectedIndex > 0 &&
                !string.IsNullOrWhiteSpace(cbCollaborationKFRG.Text) &&
                cbTudocSystem.SelectedIndex > 0 &&
                !string.IsNullOrWhiteSpace(cbTudocSystem.Text);
        }

        /// <summary>
        /// Used by every handler once IsValid passes, so a complete form never leaves a field
        /// locked.
        /// </summary>
        private void EnableAllControls()
        {
            layoutIKNumber.Enabled = true;
            layoutLocationNumber.Enabled = true;
            layoutContactPerson.Enabled = true;
            layoutCollaborationKFRG.Enabled = true;
            layoutTudocSystem.Enabled = true;
        }

        private void LoadDSExportDataFromDB()
        {
            // Copies the stored fields into a new model; when storage returns null, the model
            // stays null and the editors keep their designer defaults.
            _dataSheetModel = _storageService.LoadDSExportData() is { } data ? new DataSheetExportDarm
            {
                IKNumber = data.IKNumber,
                LocationNumber = data.LocationNumber,
                ContactPerson = data.ContactPerson,
                CollaborationKFRG = data.CollaborationKFRG,
                TudocSystem = data.TudocSystem,
            } : null;

            // Writing EditValue changes the editor text, which can raise the change handlers
            // attached in the constructor.
            if (_dataSheetModel != null)
            {
                // Populate UI elements if necessary
                txtIKNumber.EditValue = _dataSheetModel.IKNumber;
                txtLocationNumber.EditValue = _dataSheetModel.LocationNumber;
                txtContactPerson.EditValue = _dataSheetModel.ContactPerson;
                cbCollaborationKFRG.EditValue = _dataSheetModel.CollaborationKFRG;
                cbTudocSystem.EditValue = _dataSheetModel.TudocSystem;
            }
        }

        /// <summary>
        /// Always returns a new model. When the form is invalid, it carries none of the editor
        /// values and nothing is saved, so callers should check IsValid first to tell the two cases
        /// apart.
        /// </summary>
        public DataSheetExportDarm GetDSDataFromInterface()
        {
            var dSData = new DataSheetExportDarm();
            if (IsValid())
            {
                // The dropdown values are stored as their display text, not their index, which is
                // how LoadDSExportDataFromDB can write them back through EditValue.
                dSData.IKNumber = txtIKNumber.Text;
                dSData.LocationNumber = txtLocationNumber.Text;
                dSData.ContactPerson = txtContactPerson.Text;
                dSData.CollaborationKFRG = cbCollaborationKFRG.Text;
                dSData.TudocSystem = cbTudocSystem.Text;

                // Saves a separate instance built from the same values, so the returned object and
                // the one handed to storage are distinct objects.
                _storageService.SaveDSExportData(new DataSheetExportDarm
                {
                    IKNumber = dSData.IKNumber,
                    LocationNumber = dSData.LocationNumber,
                    ContactPerson = dSData.ContactPerson,
                    CollaborationKFRG = dSData.CollaborationKFRG,
                    TudocSystem = dSData.TudocSystem,
                });
            }
            return dSData;
        }
    }
}

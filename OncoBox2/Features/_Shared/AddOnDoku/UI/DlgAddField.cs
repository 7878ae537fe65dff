/*
 * Edits one add-on field definition (name, comment, data type and, for the two choice types, up to
 * 30 selection values) and hands the result back through the two static Show methods. The values
 * live in a DataTable bound to the grid. Each row keeps its current text in Wert and the stored
 * text it was loaded with in OriginalWert, so edits, moves and removals can be traced back to
 * stored values. UpdateValuesGroupVisibility reruns on every type change or unlock to show or hide
 * parts and refit the window height. Removals are only queued during editing and renames are only
 * derived when OK is pressed, and both are sent through the caller's callbacks before the dialog
 * closes. The delete-all button is the exception: it calls its callback at once and unlocks the
 * type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using OncoBox2.Features._Shared.AddOnDoku.Models;

namespace OncoBox2.Features._Shared.AddOnDoku.UI
{
    /// <summary>
    /// Modal editor for one add-on field definition. It returns the result through ShowForAdd or
    /// ShowForEdit and returns null when cancelled.
    /// </summary>
    internal sealed class DlgAddField : XtraForm
    {
        /// <summary>
        /// Checked only in btnAddValue_Click. The group caption "Auswahlwerte (max. 30)" is a
        /// separate literal, so changing this number does not change the caption.
        /// </summary>
        private const int MaxSelectionValues = 30;
        /// <summary>
        /// Columns Pos, Wert and OriginalWert are added in the constructor. Table row order is the
        /// order shown in the grid and the order the values are saved in.
        /// </summary>
        private readonly DataTable _valuesTable = new DataTable();
        /// <summary>
        /// Stored values the user confirmed for removal. They are sent to _deleteSelectionValue
        /// only when OK succeeds on a choice type, so cancelling discards them.
        /// </summary>
        private readonly List<string> _removedOriginalValues = new List<string>();
        /// <summary>
        /// Stays Guid.Empty when adding. Every documented-value check and every cleanup step is
        /// gated on this being set.
        /// </summary>
        private Guid _existingFieldId;
        private Func<Guid, int> _deleteValues;
        private Func<Guid, string, bool> _isValueDocumented;
        private Action<Guid, string> _deleteSelectionValue;
        private Action<Guid, string, string> _renameSelectionValue;
        /// <summary>
        /// Read by UpdateValuesGroupVisibility to decide whether the lock warning and delete button
        /// appear. Only EnableTypeAndSelectionEditing clears it.
        /// </summary>
        private bool _typeHasData;

        private IContainer components;
        private LayoutControl layoutControl;
        private TextEdit txtName;
        private ComboBoxEdit cboType;
        private TextEdit txtComment;
        private LabelControl lblTypeWarning;
        private SimpleButton btnDeleteValues;
        private SimpleButton btnAddValue;
        private SimpleButton btnRemoveValue;
        private SimpleButton btnMoveUp;
        private SimpleButton btnMoveDown;
        private GridControl gcValues;
        private GridView gvValues;
        private GridColumn colPos;
        private GridColumn colWert;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;
        private LayoutControlGroup Root;
        private LayoutControlItem layoutItemName;
        private LayoutControlItem layoutItemType;
        private LayoutControlItem layoutItemComment;
        private LayoutControlItem layoutItemTypeWarning;
        private LayoutControlItem layoutItemDeleteValues;
        private LayoutControlGroup layoutGroupValues;
        private LayoutControlGroup layoutGroupValueButtons;
        private LayoutControlItem layoutItemAddValue;
        private LayoutControlItem layoutItemRemoveValue;
        private LayoutControlItem layoutItemMoveUp;
        private LayoutControlItem layoutItemMoveDown;
        private EmptySpaceItem emptySpaceValueButtons;
        private LayoutControlItem layoutItemValuesGrid;
        private LayoutControlGroup layoutGroupButtons;
        private EmptySpaceItem emptySpaceButtons;
        private LayoutControlItem layoutItemOK;
        private LayoutControlItem layoutItemCancel;

        /// <summary>
        /// Null until OK succeeds when adding. When editing, ShowForEdit presets it, and
        /// btnOK_Click replaces it with the finished definition.
        /// </summary>
        public AddOnFieldDefinition Result { get; private set; }

        /// <summary>
        /// Sets no callbacks and no field id, so removals are never queued and btnOK_Click skips
        /// all cleanup.
        /// </summary>
        public static AddOnFieldDefinition ShowForAdd(IWin32Window owner)
        {
            using (var form = new DlgAddField())
            {
                form.Text = "Feld hinzufügen";
                // OK is returned only when btnOK_Click did not reset DialogResult to None after a
                // validation message.
                return form.ShowDialog(owner) == DialogResult.OK
                    ? form.Result
                    : null;
            }
        }

        /// <summary>
        /// The callbacks are optional. If one is null, its cleanup step or button is skipped or
        /// disabled.
        /// </summary>
        public static AddOnFieldDefinition ShowForEdit(
            IWin32Window owner,
            AddOnFieldDefinition existing,
            bool typeHasData,
            Func<Guid, int> deleteValues = null,
            Func<Guid, string, bool> isValueDocumented = null,
            Action<Guid, string> deleteSelectionValue = null,
            Action<Guid, string, string> renameSelectionValue = null)
        {
            // Result is read inside the using block, before the form is disposed.
            using (var form = new DlgAddField())
            {
                form.Text = "Feld bearbeiten";
                form._existingFieldId = existing.Id;
                form._deleteValues = deleteValues;
                form._isValueDocumented = isValueDocumented;
                form._deleteSelectionValue = deleteSelectionValue;
                form._renameSelectionValue = renameSelectionValue;
                form._typeHasData = typeHasData;

                form.txtName.Text = existing.Name;
                form.txtComment.Text = existing.Comment;
                // The index cast relies on AddOnFieldType matching the order of the combo items:
                // Freitext, Numerisch, Datum, Einfachauswahl, Mehrfachauswahl.
                form.cboType.SelectedIndex = (int)existing.Type;

                // Taken from the stored type, not the combo, because the lock depends on what
                // existing entries were documented as.
                bool isSelectType = existing.Type == AddOnFieldType.SingleSelection ||
                                    existing.Type == AddOnFieldType.MultiSelection;

                // Once entries exist the type is locked. Choice types can still edit their values,
                // while other types keep the grid read-only until the documented values are
                // deleted.
                form.cboType.Enabled = !typeHasData;
                // Usability only. Whether the button is shown at all is decided by
                // UpdateValuesGroupVisibility.
                form.btnDeleteValues.Enabled = typeHasData && deleteValues != null;

                form.btnAddValue.Enabled = !typeHasData || isSelectType;
                form.btnRemoveValue.Enabled = !typeHasData || isSelectType;
                form.btnMoveUp.Enabled = !typeHasData || isSelectType;
                form.btnMoveDown.Enabled = !typeHasData || isSelectType;
                form.gvValues.OptionsBehavior.Editable = !typeHasData || isSelectType;

                // Only Id and Order matter here. The other properties are filled from the controls
                // in btnOK_Click.
                form.Result = new AddOnFieldDefinition { Id = existing.Id, Order = existing.Order };
                // SelectionValues is enumerated directly, so it must not be null, even for
                // non-choice types.
                foreach (string val in existing.SelectionValues)
                {
                    DataRow row = form._valuesTable.NewRow();
                    row["Wert"] = val;
                    // OriginalWert records the stored text so that later renames and deletions can
                    // be traced back to it. Rows added in the dialog leave it empty.
                    row["OriginalWert"] = val;
                    form._valuesTable.Rows.Add(row);
                }

                // Pos is a stored column, so it has to be filled after loading. With three values
                // it becomes 1, 2, 3.
                form.RenumberValues();
                // _typeHasData was set before SelectedIndex, so this pass applies the lock. It
                // also covers the case where the index assignment raised no change event.
                form.UpdateValuesGroupVisibility();
                form.gcValues.Enabled = !typeHasData || isSelectType;

                return form.ShowDialog(owner) == DialogResult.OK
                    ? form.Result
                    : null;
            }
        }

        /// <summary>
        /// InitializeComponent must run first so the grid exists, and the columns must exist before
        /// binding so the grid columns find Pos and Wert by FieldName.
        /// </summary>
        private DlgAddField()
        {
            InitializeComponent();
            _valuesTable.Columns.Add("Pos", typeof(int));
            _valuesTable.Columns.Add("Wert", typeof(string));
            _valuesTable.Columns.Add("OriginalWert", typeof(string));
            gcValues.DataSource = _valuesTable;
            // Applies the initial layout for the designer's preset type and fits the window height
            // to it.
            UpdateValuesGroupVisibility();
        }

        private void cboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateValuesGroupVisibility();
        }

        /// <summary>
        /// Example: index 3 (Einfachauswahl) shows the values group and hides the warning. Index 0
        /// with _typeHasData shows the warning and the delete button and hides the values group.
        /// </summary>
        private void UpdateValuesGroupVisibility()
        {
            // Same mapping as in ShowForEdit: the combo index is cast straight to AddOnFieldType.
            var selectedType = (AddOnFieldType)cboType.SelectedIndex;
            bool isSelectType = selectedType == AddOnFieldType.SingleSelection ||
                                selectedType == AddOnFieldType.MultiSelection;

            // The warning and the delete button are only offered for a locked non-choice type.
            // Choice types can be adjusted value by value instead.
            bool showWarning = _typeHasData && !isSelectType;
            layoutItemTypeWarning.Visibility = ToLayoutVisibility(showWarning);
            layoutItemDeleteValues.Visibility = ToLayoutVisibility(showWarning);
            // After the visibility changes, the client height is set to the layout's preferred
            // height at the current width, so the window shrinks or grows with the values group.
            layoutGroupValues.Visibility = ToLayoutVisibility(isSelectType);

            // Fensterhoehe an den sichtbaren Inhalt anpassen.
            ClientSize = new Size(ClientSize.Width,
                layoutControl.GetPreferredSize(new Size(ClientSize.Width, 0)).Height);
        }

        private static LayoutVisibility ToLayoutVisibility(bool visible)
        {
            return visible ? LayoutVisibility.Always : LayoutVisibility.Never;
        }

        /// <summary>
        /// A new row gets Wert "" and no OriginalWert (DBNull), so it is treated as a new value: it
        /// is never checked as documented, never queued for deletion and never renamed.
        /// </summary>
        private void btnAddValue_Click(object sender, EventArgs e)
        {
            // The limit counts grid rows, including blank ones, so empty rows also use up slots
            // toward the 30.
            if (_valuesTable.Rows.Count >= MaxSelectionValues)
            {
                XtraMessageBox.Show(this, $"Es sind maximal {MaxSelectionValues} Auswahlwerte erlaubt.",
                    "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The open editor is committed first, so the value being edited is not lost when the
            // new row takes focus.
            gvValues.PostEditor();
            DataRow row = _valuesTable.NewRow();
            row["Wert"] = "";
            _valuesTable.Rows.Add(row);
            RenumberValues();

            // The new row is last in the table and the grid does not reorder rows, so the last
            // handle is the new row. ShowEditor then opens its Wert cell for typing.
            gvValues.FocusedRowHandle = gvValues.RowCount - 1;
            gvValues.FocusedColumn = colWert;
            gvValues.ShowEditor();
        }

        /// <summary>
        /// Must run after every add, move and removal, because nothing recomputes Pos on its own.
        /// Pos is for display only, since btnOK_Click reads rows in table order.
        /// </summary>
        private void RenumberValues()
        {
            for (int i = 0; i < _valuesTable.Rows.Count; i++)
                _valuesTable.Rows[i]["Pos"] = i + 1;
        }

        private void btnMoveUp_Click(object sender, EventArgs e) => MoveValue(-1);

        private void btnMoveDown_Click(object sender, EventArgs e) => MoveValue(1);

        /// <summary>
        /// delta is -1 for up and +1 for down. Example: the focused row 0 with delta -1 gives
        /// newIndex -1, so nothing happens. The last row with +1 also does nothing.
        /// </summary>
        private void MoveValue(int delta)
        {
            // The pending cell edit is committed before rows are read, so a value still being
            // typed moves along with its row.
            gvValues.PostEditor();
            // Row handles equal table indices only because sorting, grouping and adding rows in
            // the grid are turned off.
            int index = gvValues.FocusedRowHandle;
            if (index < 0 || index >= _valuesTable.Rows.Count)
                return;

            int newIndex = index + delta;
            if (newIndex < 0 || newIndex >= _valuesTable.Rows.Count)
                return;

            gvValues.CloseEditor();
            DataRow row = _valuesTable.Rows[index];
            DataRow other = _valuesTable.Rows[newIndex];
            // Only the contents of the two rows are swapped, never the rows themselves. Each Wert
            // therefore keeps its OriginalWert, so a rename after reordering still targets the
            // stored value it came from.
            foreach (string column in new[] { "Wert", "OriginalWert" })
            {
                object tmp = other[column];
                other[column] = row[column];
                row[column] = tmp;
            }

            RenumberValues();
            // Focus follows the moved value, so repeated clicks keep moving the same entry.
            gvValues.FocusedRowHandle = newIndex;
        }

        /// <summary>
        /// Removing works on the focused table index, the same row handle = table index mapping
        /// that MoveValue relies on.
        /// </summary>
        private void btnRemoveValue_Click(object sender, EventArgs e)
        {
            int index = gvValues.FocusedRowHandle;
            if (index < 0 || index >= _valuesTable.Rows.Count)
                return;

            gvValues.CloseEditor();
            DataRow row = _valuesTable.Rows[index];
            // The trimmed Wert is used only in the confirmation text. The documented check and the
            // queue use OriginalWert.
            string wert = row["Wert"]?.ToString()?.Trim() ?? "";
            // The as cast turns DBNull from rows added in the dialog into null, which the checks
            // below treat as not stored.
            string originalWert = row["OriginalWert"] as string;
            // A value counts as documented only if it came from storage, the field already exists
            // and the callback confirms it. With no callback this is false and the plain
            // confirmation is shown.
            bool isDocumented = !string.IsNullOrEmpty(originalWert)
                                && _existingFieldId != Guid.Empty
                                && (_isValueDocumented?.Invoke(_existingFieldId, originalWert) ?? false);

            string message = isDocumented
                ? $"Der Wert \"{wert}\" wurde bereits für Patienten dokumentiert.\n" +
                  "Alle dokumentierten Einträge mit diesem Wert werden dauerhaft gelöscht.\n" +
                  "Möchten Sie fortfahren?"
                : $"Soll der Wert \"{wert}\" wirklich entfernt werden?";
            string caption = isDocumented ? "Dokumentierter Wert löschen" : "Wert entfernen";
            MessageBoxIcon icon = isDocumented ? MessageBoxIcon.Warning : MessageBoxIcon.Question;

            if (XtraMessageBox.Show(this, message, caption,
                MessageBoxButtons.YesNo, icon) != DialogResult.Yes)
            {
                return;
            }

            // Nur vorher gespeicherte Werte vormerken. Neu erstellte Werte
            // brauchen beim OK keine Bereinigung, weil für sie noch nichts gespeichert ist.
            if (!string.IsNullOrEmpty(originalWert) && _existingFieldId != Guid.Empty)
                _removedOriginalValues.Add(originalWert);

            // Later rows shift up by one. Example: removing Pos 2 of 3 leaves the old Pos 3 at
            // index 1, and RenumberValues shows it as 2.
            _valuesTable.Rows.RemoveAt(index);
            RenumberValues();
        }

        /// <summary>
        /// Only reachable when the lock warning is shown (non-choice type with documented data).
        /// The guard also covers a missing callback on edit and the add case.
        /// </summary>
        private void btnDeleteValues_Click(object sender, EventArgs e)
        {
            if (_deleteValues == null || _existingFieldId == Guid.Empty)
                return;

            string message = "Alle dokumentierten Werte für dieses Feld werden aus der Add-On Datenbank gelöscht.\n" +
                             "Die Felddefinition bleibt erhalten. Fortfahren?";

            if (XtraMessageBox.Show(this, message, "Dokumentierte Werte löschen",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return;
            }

            // This runs right away against the database, not on OK, so cancelling the dialog
            // afterwards does not undo it.
            int affected = _deleteValues(_existingFieldId);
            // Unlocking happens only after the callback returns. If it throws, the dialog stays
            // locked.
            EnableTypeAndSelectionEditing();
            // affected is whatever count the callback returns. Exactly 1 uses the singular
            // wording, and any other number, including 0, uses the plural.
            XtraMessageBox.Show(
                this,
                $"{affected} {(affected == 1 ? "Fall wurde" : "Faelle wurden")} bereinigt. Der Datentyp kann jetzt geändert werden.",
                "Werte gelöscht",
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
        }

        // Nach erfolgreichem Löschen ist der Datentyp wieder frei, weil keine
        // Restwerte mehr vorhanden sind.
        private void EnableTypeAndSelectionEditing()
        {
            // The per-value callbacks are dropped as well. After the full delete nothing
            // documented remains, and btnOK_Click then skips deletes and renames because the
            // callbacks are null.
            _typeHasData = false;
            _isValueDocumented = null;
            _deleteSelectionValue = null;
            _renameSelectionValue = null;
            // Pending removals are cleared, since their entries were just deleted with everything
            // else.
            _removedOriginalValues.Clear();

            cboType.Enabled = true;
            btnAddValue.Enabled = true;
            btnRemoveValue.Enabled = true;
            btnMoveUp.Enabled = true;
            btnMoveDown.Enabled = true;
            gvValues.OptionsBehavior.Editable = true;
            gcValues.Enabled = true;

            UpdateValuesGroupVisibility();
        }

        /// <summary>
        /// Each check that fails sets DialogResult to None and returns before Result or any
        /// callback is touched, so a rejected OK writes nothing.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtName.Text))
            {
                XtraMessageBox.Show(this, "Bitte einen Feldnamen eingeben.", "Pflichtfeld",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // btnOK has DialogResult.OK, so the form would close after Click. Resetting it to
                // None keeps the dialog open so the input can be fixed.
                DialogResult = DialogResult.None;
                return;
            }

            // Can differ from the stored type only after the type has been unlocked, either
            // because there was no data or after the delete-all button.
            var selectedType = (AddOnFieldType)cboType.SelectedIndex;

            // Non-choice types save an empty value list. Any grid rows are left out and no
            // per-value cleanup runs, because the block below is gated on a choice type.
            string[] values = Array.Empty<string>();
            if (selectedType == AddOnFieldType.SingleSelection ||
                selectedType == AddOnFieldType.MultiSelection)
            {
                // Commits a value still being typed into _valuesTable, so the last edit is part of
                // the saved list.
                gvValues.PostEditor();
                // Blank and case-insensitive duplicate entries are dropped here, keeping the first
                // spelling. So "Ja", "ja " and "" give just { "Ja" }, and the Pos shown in the
                // grid can differ from the stored order.
                values = _valuesTable.Rows
                    .Cast<DataRow>()
                    .Select(r => r["Wert"]?.ToString()?.Trim() ?? "")
                    .Where(v => !string.IsNullOrEmpty(v))
                    .Distinct(StringComparer.OrdinalIgnoreCase)
                    .ToArray();

                // A list made only of blank rows counts as empty here. Example: rows "" and "  "
                // give zero values and the dialog stays open.
                if (values.Length == 0)
                {
                    XtraMessageBox.Show(this, "Bitte mindestens einen Auswahlwert eingeben.",
                        "Pflichtfeld", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    DialogResult = DialogResult.None;
                    return;
                }

                // A documented stored value whose text was cleared would drop out of the definition
                // while its entries stay; it is removed with the remove button, which deletes them.
                string clearedDocumented = _valuesTable.Rows
                    .Cast<DataRow>()
                    .Where(r => string.IsNullOrWhiteSpace(r["Wert"]?.ToString()))
                    .Select(r => r["OriginalWert"] as string)
                    .FirstOrDefault(v => !string.IsNullOrEmpty(v)
                                         && (_isValueDocumented?.Invoke(_existingFieldId, v) ?? false));
                // Reached only on edit with _isValueDocumented set. On add, or after the
                // delete-all unlock, the callback is null, so no cleared row blocks saving.
                if (clearedDocumented != null)
                {
                    XtraMessageBox.Show(this, $"Der Wert \"{clearedDocumented}\" wurde bereits für Patienten dokumentiert.\n" +
                        "Bitte einen Text eingeben oder den Wert über \"Entfernen\" löschen.",
                        "Pflichtfeld", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    DialogResult = DialogResult.None;
                    return;
                }
            }

            // On add, Result is null here, so the field gets a fresh Id and Order 0. On edit,
            // Result was preset in ShowForEdit to carry over Id and Order.
            AddOnFieldDefinition existing = Result;
            // Name and Comment are saved trimmed. The name was already checked for being
            // non-blank, so it cannot come out empty.
            Result = new AddOnFieldDefinition
            {
                Id = existing?.Id ?? Guid.NewGuid(),
                Order = existing?.Order ?? 0,
                Name = txtName.Text.Trim(),
                Comment = txtComment.Text.Trim(),
                Type = selectedType,
                SelectionValues = values
            };

            // Auswahlwerte umbenannt oder geloescht: bereinigt die Add-On DB, damit
            // bestehende Faelle konsistent bleiben.
            if (_existingFieldId != Guid.Empty &&
                (selectedType == AddOnFieldType.SingleSelection ||
                 selectedType == AddOnFieldType.MultiSelection))
            {
                // Deletions run before renames. A value that was removed and then re-entered under
                // the same text in a new row is deleted first, and is not restored by a rename.
                if (_deleteSelectionValue != null)
                {
                    // Removals are sent in the order the user confirmed them. Each entry is the
                    // text loaded from storage, not the text shown at removal time.
                    foreach (string removed in _removedOriginalValues)
                        _deleteSelectionValue(_existingFieldId, removed);
                }
                if (_renameSelectionValue != null)
                {
                    // A rename is only sent when the new text survived the filtering above. A row
                    // whose Wert is a duplicate of an earlier value is still renamed, because the
                    // check is case-insensitive against the kept values.
                    var currentValues = new HashSet<string>(values, StringComparer.OrdinalIgnoreCase);
                    // Holds the already filtered and deduplicated values, so a rename target that
                    // was dropped as blank is never sent.
                    var pendingRenames = new List<KeyValuePair<string, string>>();
                    foreach (DataRow row in _valuesTable.Rows)
                    {
                        string originalWert = row["OriginalWert"] as string;
                        string wert = row["Wert"]?.ToString()?.Trim();
                        // Example: OriginalWert "Ja" with Wert "Yes" renames Ja to Yes. "ja" with
                        // Wert "Ja" is also a rename, because the comparison is ordinal. An
                        // untouched row or a new row (no OriginalWert) sends nothing.
                        if (!string.IsNullOrEmpty(originalWert)
                            && !string.IsNullOrEmpty(wert)
                            && !string.Equals(originalWert, wert, StringComparison.Ordinal)
                            && currentValues.Contains(wert))
                        {
                            pendingRenames.Add(new KeyValuePair<string, string>(originalWert, wert));
                        }
                    }
                    // Renames go through a unique intermediate text first, so swapped or chained
                    // values do not end up merged into one value.
                    var intermediate = pendingRenames.Select(r => Guid.NewGuid().ToString("N")).ToList();
                    // Example swap: rows with Ja to Nein and Nein to Ja. The first pass gives Ja
                    // to x1 and Nein to x2, and the second gives x1 to Nein and x2 to Ja. Renaming
                    // directly would turn Ja into Nein and then both into Ja.
                    for (int i = 0; i < pendingRenames.Count; i++)
                        _renameSelectionValue(_existingFieldId, pendingRenames[i].Key, intermediate[i]);
                    for (int i = 0; i < pendingRenames.Count; i++)
                        _renameSelectionValue(_existingFieldId, intermediate[i], pendingRenames[i].Value);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The combo items are added here in the order the index-to-type casts depend on. btnOK
        /// carries DialogResult.OK and is the AcceptButton, so Enter runs btnOK_Click. btnCancel is
        /// the CancelButton, so Escape closes with Cancel and no callback runs. The button images
        /// are loaded from the form's resources through ComponentResourceManager.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(DlgAddField));
            layoutControl = new LayoutControl();
            txtName = new TextEdit();
            cboType = new ComboBoxEdit();
            txtComment = new TextEdit();
            lblTypeWarning = new LabelControl();
            btnDeleteValues = new SimpleButton();
            btnAddValue = new SimpleButton();
            btnRemoveValue = new SimpleButton();
            btnMoveUp = new SimpleButton();
            btnMoveDown = new SimpleButton();
            gcValues = new GridControl();
            gvValues = new GridView();
            colPos = new GridColumn();
            colWert = new GridColumn();
            btnOK = new SimpleButton();
            btnCancel = new SimpleButton();
            Root = new LayoutControlGroup();
            layoutItemName = new LayoutControlItem();
            layoutItemType = new LayoutControlItem();
            layoutItemComment = new LayoutControlItem();
            layoutItemTypeWarning = new LayoutControlItem();
            layoutItemDeleteValues = new LayoutControlItem();
            layoutGroupValues = new LayoutControlGroup();
            layoutGroupValueButtons = new LayoutControlGroup();
            layoutItemAddValue = new LayoutControlItem();
            layoutItemRemoveValue = new LayoutControlItem();
            layoutItemMoveUp = new LayoutControlItem();
            layoutItemMoveDown = new LayoutControlItem();
            emptySpaceValueButtons = new EmptySpaceItem();
            layoutItemValuesGrid = new LayoutControlItem();
            layoutGroupButtons = new LayoutControlGroup();
            emptySpaceButtons = new EmptySpaceItem();
            layoutItemOK = new LayoutControlItem();
            layoutItemCancel = new LayoutControlItem();
            ((ISupportInitialize)layoutControl).BeginInit();
            layoutControl.SuspendLayout();
            ((ISupportInitialize)txtName.Properties).BeginInit();
            ((ISupportInitialize)cboType.Properties).BeginInit();
            ((ISupportInitialize)txtComment.Properties).BeginInit();
            ((ISupportInitialize)gcValues).BeginInit();
            ((ISupportInitialize)gvValues).BeginInit();
            ((ISupportInitialize)Root).BeginInit();
            ((ISupportInitialize)layoutItemName).BeginInit();
            ((ISupportInitialize)layoutItemType).BeginInit();
            ((ISupportInitialize)layoutItemComment).BeginInit();
            ((ISupportInitialize)layoutItemTypeWarning).BeginInit();
            ((ISupportInitialize)layoutItemDeleteValues).BeginInit();
            ((ISupportInitialize)layoutGroupValues).BeginInit();
            ((ISupportInitialize)layoutGroupValueButtons).BeginInit();
            ((ISupportInitialize)layoutItemAddValue).BeginInit();
            ((ISupportInitialize)layoutItemRemoveValue).BeginInit();
            ((ISupportInitialize)layoutItemMoveUp).BeginInit();
            ((ISupportInitialize)layoutItemMoveDown).BeginInit();
            ((ISupportInitialize)emptySpaceValueButtons).BeginInit();
            ((ISupportInitialize)layoutItemValuesGrid).BeginInit();
            ((ISupportInitialize)layoutGroupButtons).BeginInit();
            ((ISupportInitialize)emptySpaceButtons).BeginInit();
            ((ISupportInitialize)layoutItemOK).BeginInit();
            ((ISupportInitialize)layoutItemCancel).BeginInit();
            SuspendLayout();
            //
            // layoutControl
            //
            layoutControl.Controls.Add(txtName);
            layoutControl.Controls.Add(cboType);
            layoutControl.Controls.Add(txtComment);
            layoutControl.Controls.Add(lblTypeWarning);
            layoutControl.Controls.Add(btnDeleteValues);
            layoutControl.Controls.Add(btnAddValue);
            layoutControl.Controls.Add(btnRemoveValue);
            layoutControl.Controls.Add(btnMoveUp);
            layoutControl.Controls.Add(btnMoveDown);
            layoutControl.Controls.Add(gcValues);
            layoutControl.Controls.Add(btnOK);
            layoutControl.Controls.Add(btnCancel);
            layoutControl.Dock = DockStyle.Fill;
            layoutControl.Location = new Point(0, 0);
            layoutControl.Name = "layoutControl";
            layoutControl.Root = Root;
            layoutControl.Size = new Size(624, 492);
            layoutControl.TabIndex = 0;
            layoutControl.Text = "layoutControl";
            //
            // txtName
            //
            txtName.Location = new Point(83, 12);
            txtName.Name = "txtName";
            txtName.Size = new Size(529, 20);
            txtName.StyleController = layoutControl;
            txtName.TabIndex = 0;
            //
            // cboType
            //
            cboType.EditValue = "Freitext";
            cboType.Location = new Point(83, 38);
            cboType.Name = "cboType";
            cboType.Properties.Items.AddRange(new object[]
            {
                "Freitext",
                "Numerisch (Dezimal)",
                "Datum",
                "Einfachauswahl",
                "Mehrfachauswahl"
            });
            cboType.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            cboType.Size = new Size(529, 20);
            cboType.StyleController = layoutControl;
            cboType.TabIndex = 1;
            cboType.SelectedIndexChanged += cboType_SelectedIndexChanged;
            //
            // txtComment
            //
            txtComment.Location = new Point(83, 64);
            txtComment.Name = "txtComment";
            txtComment.Size = new Size(529, 20);
            txtComment.StyleController = layoutControl;
            txtComment.TabIndex = 2;
            //
            // lblTypeWarning
            //
            lblTypeWarning.Appearance.ForeColor = Color.OrangeRed;
            lblTypeWarning.Appearance.Options.UseForeColor = true;
            lblTypeWarning.Location = new Point(83, 90);
            lblTypeWarning.Name = "lblTypeWarning";
            lblTypeWarning.Size = new Size(529, 13);
            lblTypeWarning.StyleController = layoutControl;
            lblTypeWarning.TabIndex = 3;
            lblTypeWarning.Text = "Datentyp nicht änderbar – bereits dokumentierte Werte vorhanden";
            //
            // btnDeleteValues
            //
            btnDeleteValues.ImageOptions.SvgImage = (SvgImage)resources.GetObject("btnDeleteValues.ImageOptions.SvgImage");
            btnDeleteValues.ImageOptions.SvgImageSize = new Size(16, 16);
            btnDeleteValues.Location = new Point(83, 107);
            btnDeleteValues.Name = "btnDeleteValues";
            btnDeleteValues.Size = new Size(282, 26);
            btnDeleteValues.StyleController = layoutControl;
            btnDeleteValues.TabIndex = 4;
            btnDeleteValues.Text = "Dokumentierte Werte löschen";
            btnDeleteValues.Click += btnDeleteValues_Click;
            //
            // btnAddValue
            //
            btnAddValue.ImageOptions.SvgImage = (SvgImage)resources.GetObject("btnAddValue.ImageOptions.SvgImage");
            btnAddValue.ImageOptions.SvgImageSize = new Size(16, 16);
            btnAddValue.Location = new Point(24, 170);
            btnAddValue.Name = "btnAddValue";
            btnAddValue.Size = new Size(120, 26);
            btnAddValue.StyleController = layoutControl;
            btnAddValue.TabIndex = 5;
            btnAddValue.Text = "Hinzufügen";
            btnAddValue.Click += btnAddValue_Click;
            //
            // btnRemoveValue
            //
            btnRemoveValue.ImageOptions.SvgImage = (SvgImage)resources.GetObject("btnRemoveValue.ImageOptions.SvgImage");
            btnRemoveValue.ImageOptions.SvgImageSize = new Size(16, 16);
            btnRemoveValue.Location = new Point(148, 170);
            btnRemoveValue.Name = "btnRemoveValue";
            btnRemoveValue.Size = new Size(120, 26);
            btnRemoveValue.StyleController = layoutControl;
            btnRemoveValue.TabIndex = 6;
            btnRemoveValue.Text = "Entfernen";
            btnRemoveValue.Click += btnRemoveValue_Click;
            //
            // btnMoveUp
            //
            btnMoveUp.ImageOptions.SvgImage = (SvgImage)resources.GetObject("btnMoveUp.ImageOptions.SvgImage");
            btnMoveUp.ImageOptions.SvgImageSize = new Size(16, 16);
            btnMoveUp.Location = new Point(272, 170);
            btnMoveUp.Name = "btnMoveUp";
            btnMoveUp.Size = new Size(120, 26);
            btnMoveUp.StyleController = layoutControl;
            btnMoveUp.TabIndex = 7;
            btnMoveUp.Text = "Nach oben";
            btnMoveUp.Click += btnMoveUp_Click;
            //
            // btnMoveDown
            //
            btnMoveDown.ImageOptions.SvgImage = (SvgImage)resources.GetObject("btnMoveDown.ImageOptions.SvgImage");
            btnMoveDown.ImageOptions.SvgImageSize = new Size(16, 16);
            btnMoveDown.Location = new Point(396, 170);
            btnMoveDown.Name = "btnMoveDown";
            btnMoveDown.Size = new Size(120, 26);
            btnMoveDown.StyleController = layoutControl;
            btnMoveDown.TabIndex = 8;
            btnMoveDown.Text = "Nach unten";
            btnMoveDown.Click += btnMoveDown_Click;
            //
            // gcValues
            //
            gcValues.Location = new Point(24, 200);
            gcValues.MainView = gvValues;
            gcValues.Name = "gcValues";
            gcValues.Size = new Size(576, 238);
            gcValues.TabIndex = 9;
            gcValues.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvValues });
            //
            // gvValues
            //
            gvValues.Columns.AddRange(new GridColumn[] { colPos, colWert });
            gvValues.DetailHeight = 303;
            gvValues.GridControl = gcValues;
            gvValues.Name = "gvValues";
            gvValues.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
            gvValues.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
            gvValues.OptionsEditForm.PopupEditFormWidth = 686;
            gvValues.OptionsView.ShowGroupPanel = false;
            //
            // colPos
            //
            colPos.Caption = "Pos.";
            colPos.FieldName = "Pos";
            colPos.MinWidth = 17;
            colPos.Name = "colPos";
            colPos.OptionsColumn.AllowEdit = false;
            colPos.OptionsColumn.AllowFocus = false;
            colPos.OptionsColumn.AllowGroup = DefaultBoolean.False;
            colPos.OptionsColumn.AllowMove = false;
            colPos.OptionsColumn.AllowSort = DefaultBoolean.False;
            colPos.Visible = true;
            colPos.VisibleIndex = 0;
            colPos.Width = 51;
            //
            // colWert
            //
            colWert.Caption = "Wert";
            colWert.FieldName = "Wert";
            colWert.MinWidth = 17;
            colWert.Name = "colWert";
            colWert.OptionsColumn.AllowGroup = DefaultBoolean.False;
            colWert.OptionsColumn.AllowMove = false;
            colWert.OptionsColumn.AllowSort = DefaultBoolean.False;
            colWert.Visible = true;
            colWert.VisibleIndex = 1;
            colWert.Width = 511;
            //
            // btnOK
            //
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(402, 454);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(100, 26);
            btnOK.StyleController = layoutControl;
            btnOK.TabIndex = 10;
            btnOK.Text = "Speichern";
            btnOK.Click += btnOK_Click;
            //
            // btnCancel
            //
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(506, 454);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(106, 26);
            btnCancel.StyleController = layoutControl;
            btnCancel.TabIndex = 11;
            btnCancel.Text = "Abbrechen";
            //
            // Root
            //
            Root.EnableIndentsWithoutBorders = DefaultBoolean.True;
            Root.GroupBordersVisible = false;
            Root.Items.AddRange(new BaseLayoutItem[]
            {
                layoutItemName,
                layoutItemType,
                layoutItemComment,
                layoutItemTypeWarning,
                layoutItemDeleteValues,
                layoutGroupValues,
                layoutGroupButtons
            });
            Root.Name = "Root";
            Root.Size = new Size(624, 492);
            Root.TextVisible = false;
            //
            // layoutItemName
            //
            layoutItemName.Control = txtName;
            layoutItemName.Location = new Point(0, 0);
            layoutItemName.MaxSize = new Size(0, 26);
            layoutItemName.MinSize = new Size(196, 26);
            layoutItemName.Name = "layoutItemName";
            layoutItemName.Size = new Size(604, 26);
            layoutItemName.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutItemName.Text = "Feldname *:";
            layoutItemName.TextSize = new Size(59, 13);
            //
            // layoutItemType
            //
            layoutItemType.Control = cboType;
            layoutItemType.Location = new Point(0, 26);
            layoutItemType.MaxSize = new Size(0, 26);
            layoutItemType.MinSize = new Size(196, 26);
            layoutItemType.Name = "layoutItemType";
            layoutItemType.Size = new Size(604, 26);
            layoutItemType.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutItemType.Text = "Datentyp *:";
            layoutItemType.TextSize = new Size(59, 13);
            //
            // layoutItemComment
            //
            layoutItemComment.Control = txtComment;
            layoutItemComment.Location = new Point(0, 52);
            layoutItemComment.MaxSize = new Size(0, 26);
            layoutItemComment.MinSize = new Size(196, 26);
            layoutItemComment.Name = "layoutItemComment";
            layoutItemComment.Size = new Size(604, 26);
            layoutItemComment.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutItemComment.Text = "Bemerkung:";
            layoutItemComment.TextSize = new Size(59, 13);
            //
            // layoutItemTypeWarning
            //
            layoutItemTypeWarning.Control = lblTypeWarning;
            layoutItemTypeWarning.Location = new Point(0, 78);
            layoutItemTypeWarning.MaxSize = new Size(0, 17);
            layoutItemTypeWarning.MinSize = new Size(50, 17);
            layoutItemTypeWarning.Name = "layoutItemTypeWarning";
            layoutItemTypeWarning.Size = new Size(604, 17);
            layoutItemTypeWarning.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutItemTypeWarning.Text = " ";
            layoutItemTypeWarning.TextSize = new Size(59, 13);
            //
            // layoutItemDeleteValues
            //
            layoutItemDeleteValues.Control = btnDeleteValues;
            layoutItemDeleteValues.Location = new Point(0, 95);
            layoutItemDeleteValues.MaxSize = new Size(357, 30);
            layoutItemDeleteValues.MinSize = new Size(357, 30);
            layoutItemDeleteValues.Name = "layoutItemDeleteValues";
            layoutItemDeleteValues.Size = new Size(604, 30);
            layoutItemDeleteValues.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutItemDeleteValues.Text = " ";
            layoutItemDeleteValues.TextSize = new Size(59, 13);
            //
            // layoutGroupValues
            //
            layoutGroupValues.Items.AddRange(new BaseLayoutItem[] { layoutGroupValueButtons, layoutItemValuesGrid });
            layoutGroupValues.Location = new Point(0, 125);
            layoutGroupValues.Name = "layoutGroupValues";
            layoutGroupValues.Size = new Size(604, 317);
            layoutGroupValues.Text = "Auswahlwerte (max. 30)";
            //
            // layoutGroupValueButtons
            //
            layoutGroupValueButtons.GroupBordersVisible = false;
            layoutGroupValueButtons.Items.AddRange(new BaseLayoutItem[]
            {
                layoutItemAddValue,
                layoutItemRemoveValue,
                layoutItemMoveUp,
                layoutItemMoveDown,
                emptySpaceValueButtons
            });
            layoutGroupValueButtons.Location = new Point(0, 0);
            layoutGroupValueButtons.Name = "layoutGroupValueButtons";
            layoutGroupValueButtons.Size = new Size(580, 30);
            layoutGroupValueButtons.TextVisible = false;
            //
            // layoutItemAddValue
            //
            layoutItemAddValue.Control = btnAddValue;
            layoutItemAddValue.Location = new Point(0, 0);
            layoutItemAddValue.MaxSize = new Size(124, 30);
            layoutItemAddValue.MinSize = new Size(124, 30);
            layoutItemAddValue.Name = "layoutItemAddValue";
            layoutItemAddValue.Size = new Size(124, 30);
            layoutItemAddValue.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutItemAddValue.TextSize = new Size(0, 0);
            layoutItemAddValue.TextVisible = false;
            //
            // layoutItemRemoveValue
            //
            layoutItemRemoveValue.Control = btnRemoveValue;
            layoutItemRemoveValue.Location = new Point(124, 0);
            layoutItemRemoveValue.MaxSize = new Size(124, 30);
            layoutItemRemoveValue.MinSize = new Size(124, 30);
            layoutItemRemoveValue.Name = "layoutItemRemoveValue";
            layoutItemRemoveValue.Size = new Size(124, 30);
            layoutItemRemoveValue.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutItemRemoveValue.TextSize = new Size(0, 0);
            layoutItemRemoveValue.TextVisible = false;
            //
            // layoutItemMoveUp
            //
            layoutItemMoveUp.Control = btnMoveUp;
            layoutItemMoveUp.Location = new Point(248, 0);
            layoutItemMoveUp.MaxSize = new Size(124, 30);
            layoutItemMoveUp.MinSize = new Size(124, 30);
            layoutItemMoveUp.Name = "layoutItemMoveUp";
            layoutItemMoveUp.Size = new Size(124, 30);
            layoutItemMoveUp.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutItemMoveUp.TextSize = new Size(0, 0);
            layoutItemMoveUp.TextVisible = false;
            //
            // layoutItemMoveDown
            //
            layoutItemMoveDown.Control = btnMoveDown;
            layoutItemMoveDown.Location = new Point(372, 0);
            layoutItemMoveDown.MaxSize = new Size(124, 30);
            layoutItemMoveDown.MinSize = new Size(124, 30);
            layoutItemMoveDown.Name = "layoutItemMoveDown";
            layoutItemMoveDown.Size = new Size(124, 30);
            layoutItemMoveDown.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutItemMoveDown.TextSize = new Size(0, 0);
            layoutItemMoveDown.TextVisible = false;
            //
            // emptySpaceValueButtons
            //
            emptySpaceValueButtons.AllowHotTrack = false;
            emptySpaceValueButtons.Location = new Point(496, 0);
            emptySpaceValueButtons.MinSize = new Size(24, 10);
            emptySpaceValueButtons.Name = "emptySpaceValueButtons";
            emptySpaceValueButtons.Size = new Size(84, 30);
            emptySpaceValueButtons.SizeConstraintsType = SizeConstraintsType.Custom;
            emptySpaceValueButtons.TextSize = new Size(0, 0);
            //
            // layoutItemValuesGrid
            //
            layoutItemValuesGrid.Control = gcValues;
            layoutItemValuesGrid.Location = new Point(0, 30);
            layoutItemValuesGrid.MinSize = new Size(200, 240);
            layoutItemValuesGrid.Name = "layoutItemValuesGrid";
            layoutItemValuesGrid.Size = new Size(580, 242);
            layoutItemValuesGrid.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutItemValuesGrid.TextSize = new Size(0, 0);
            layoutItemValuesGrid.TextVisible = false;
            //
            // layoutGroupButtons
            //
            layoutGroupButtons.GroupBordersVisible = false;
            layoutGroupButtons.Items.AddRange(new BaseLayoutItem[] { emptySpaceButtons, layoutItemOK, layoutItemCancel });
            layoutGroupButtons.Location = new Point(0, 442);
            layoutGroupButtons.Name = "layoutGroupButtons";
            layoutGroupButtons.Size = new Size(604, 30);
            layoutGroupButtons.TextVisible = false;
            //
            // emptySpaceButtons
            //
            emptySpaceButtons.AllowHotTrack = false;
            emptySpaceButtons.Location = new Point(0, 0);
            emptySpaceButtons.Name = "emptySpaceButtons";
            emptySpaceButtons.Size = new Size(390, 30);
            emptySpaceButtons.TextSize = new Size(0, 0);
            //
            // layoutItemOK
            //
            layoutItemOK.Control = btnOK;
            layoutItemOK.Location = new Point(390, 0);
            layoutItemOK.MaxSize = new Size(104, 30);
            layoutItemOK.MinSize = new Size(104, 30);
            layoutItemOK.Name = "layoutItemOK";
            layoutItemOK.Size = new Size(104, 30);
            layoutItemOK.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutItemOK.TextSize = new Size(0, 0);
            layoutItemOK.TextVisible = false;
            //
            // layoutItemCancel
            //
            layoutItemCancel.Control = btnCancel;
            layoutItemCancel.Location = new Point(494, 0);
            layoutItemCancel.MaxSize = new Size(110, 30);
            layoutItemCancel.MinSize = new Size(110, 30);
            layoutItemCancel.Name = "layoutItemCancel";
            layoutItemCancel.Size = new Size(110, 30);
            layoutItemCancel.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutItemCancel.TextSize = new Size(0, 0);
            layoutItemCancel.TextVisible = false;
            //
            // DlgAddField
            //
            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(624, 492);
            Controls.Add(layoutControl);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DlgAddField";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Feld hinzufügen";
            ((ISupportInitialize)layoutControl).EndInit();
            layoutControl.ResumeLayout(false);
            ((ISupportInitialize)txtName.Properties).EndInit();
            ((ISupportInitialize)cboType.Properties).EndInit();
            ((ISupportInitialize)txtComment.Properties).EndInit();
            ((ISupportInitialize)gcValues).EndInit();
            ((ISupportInitialize)gvValues).EndInit();
            ((ISupportInitialize)Root).EndInit();
            ((ISupportInitialize)layoutItemName).EndInit();
            ((ISupportInitialize)layoutItemType).EndInit();
            ((ISupportInitialize)layoutItemComment).EndInit();
            ((ISupportInitialize)layoutItemTypeWarning).EndInit();
            ((ISupportInitialize)layoutItemDeleteValues).EndInit();
            ((ISupportInitialize)layoutGroupValues).EndInit();
            ((ISupportInitialize)layoutGroupValueButtons).EndInit();
            ((ISupportInitialize)layoutItemAddValue).EndInit();
            ((ISupportInitialize)layoutItemRemoveValue).EndInit();
            ((ISupportInitialize)layoutItemMoveUp).EndInit();
            ((ISupportInitialize)layoutItemMoveDown).EndInit();
            ((ISupportInitialize)emptySpaceValueButtons).EndInit();
            ((ISupportInitialize)layoutItemValuesGrid).EndInit();
            ((ISupportInitialize)layoutGroupButtons).EndInit();
            ((ISupportInitialize)emptySpaceButtons).EndInit();
            ((ISupportInitialize)layoutItemOK).EndInit();
            ((ISupportInitialize)layoutItemCancel).EndInit();
            ResumeLayout(false);
        }
    }
}

/*
 * Shows the stored add-on field definitions in a grid and lets the user add, edit, delete and
 * reorder them, forget the remembered add-on password, or wipe all add-on data. Every change is
 * written through AddOnDokuApp.Storage.Repository, then any open documentation or case-list views
 * are closed and the grid is reloaded from storage. The _definitions list from the last load is
 * the shared state. Selection lookup, the duplicate-name check, the field limit and reordering all
 * read it. LoadDefinitions touches the grid and label, so it only works after InitializeComponent
 * has created them.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using OncoBox2.Features._Shared.AddOnDoku.Services;

namespace OncoBox2.Features._Shared.AddOnDoku.UI;

public sealed class FrmAddOnKonfigurator : XtraForm
{
    /// <summary>
    /// Upper bound on stored definitions, enforced twice: LoadDefinitions disables the Add button
    /// at the limit, and btnAdd_Click rejects the add with a message.
    /// </summary>
    private const int MaxFieldCount = 30;

    /// <summary>
    /// Container for non-control components; Dispose releases it.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private DevExpress.XtraLayout.LayoutControl layoutControl;
    private SimpleButton btnAdd;
    private SimpleButton btnEdit;
    private SimpleButton btnDelete;
    private SimpleButton btnMoveUp;
    private SimpleButton btnMoveDown;
    private LabelControl lblCount;
    private SimpleButton btnForgetPassword;
    private SimpleButton btnDeleteDatabase;
    private DevExpress.XtraGrid.GridControl gridControl;
    private GridView gridView;
    private DevExpress.XtraGrid.Columns.GridColumn colPosition;
    private DevExpress.XtraGrid.Columns.GridColumn colName;
    private DevExpress.XtraGrid.Columns.GridColumn colTypeLabel;
    private DevExpress.XtraGrid.Columns.GridColumn colValuesLabel;
    private DevExpress.XtraGrid.Columns.GridColumn colComment;
    private DevExpress.XtraGrid.Columns.GridColumn colEditAction;
    private DevExpress.XtraGrid.Columns.GridColumn colDeleteAction;
    private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repoEditAction;
    private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repoDeleteAction;
    private DevExpress.XtraLayout.LayoutControlGroup Root;
    private DevExpress.XtraLayout.LayoutControlGroup layoutGroupToolbar;
    private DevExpress.XtraLayout.LayoutControlItem layoutItemAdd;
    private DevExpress.XtraLayout.LayoutControlItem layoutItemEdit;
    private DevExpress.XtraLayout.LayoutControlItem layoutItemDelete;
    private DevExpress.XtraLayout.LayoutControlItem layoutItemMoveUp;
    private DevExpress.XtraLayout.LayoutControlItem layoutItemMoveDown;
    private DevExpress.XtraLayout.LayoutControlItem layoutItemCount;
    private DevExpress.XtraLayout.LayoutControlItem layoutItemForgetPassword;
    private DevExpress.XtraLayout.LayoutControlItem layoutItemDeleteDatabase;
    private DevExpress.XtraLayout.LayoutControlItem layoutItemGrid;

    /// <summary>
    /// Replaced as a whole on every LoadDefinitions call. Its index order is the grid's row order
    /// and the order MoveDefinition writes back as Order.
    /// </summary>
    private List<Models.AddOnFieldDefinition> _definitions = new();

    /// <summary>
    /// Flat, read-only projection of a definition for the grid. Id is the only link back to the
    /// model, used by SelectedDefinition and focus restoring.
    /// </summary>
    private sealed class DefinitionRow
    {
        public Guid Id { get; init; }
        public int Position { get; init; }
        public string Name { get; init; } = "";
        public string TypeLabel { get; init; } = "";
        public string ValuesLabel { get; init; } = "";
        public string Comment { get; init; } = "";
        /// <summary>
        /// EditAction and DeleteAction are never set and stay empty; they exist only so the action
        /// columns have a field to bind to.
        /// </summary>
        public string EditAction { get; init; } = "";
        public string DeleteAction { get; init; } = "";
    }

    /// <summary>
    /// InitializeComponent must run before anything that touches btnForgetPassword, gridView or
    /// lblCount, including LoadDefinitions.
    /// </summary>
    public FrmAddOnKonfigurator()
    {
        // Runs before the form is built, so no documentation view is left showing definitions this
        // screen is about to change.
        CloseAddOnDocumentationViews();

        InitializeComponent();

        // Read once here; afterwards only btnForgetPassword_Click changes it.
        btnForgetPassword.Enabled = AddOnAccessService.HasRememberedPassword();

        Features._Shared.LayoutHelpers.FormHelper.DisableLayoutsCustomization(this);
        Features._Shared.LayoutHelpers.FormHelper.AddCopyFunctionalityToGrid(gridView, true);
        Features._Shared.LayoutHelpers.FormHelper.AddSearchFunctionalityToGrid(gridView);

        // The first load passes no focusId, so no row is focused or selected by this code.
        LoadDefinitions();
    }

    /// <summary>
    /// Also called after every stored change on this screen, so open views never show outdated
    /// field definitions.
    /// </summary>
    public static void CloseAddOnDocumentationViews()
    {
        // ToList snapshots OpenForms first, because Close removes the form from that collection
        // and enumerating it live would fail mid-loop.
        foreach (var form in Application.OpenForms.Cast<Form>().ToList())
        {
            if (IsAddOnDocumentationViewType(form.GetType().FullName) ||
                IsAddOnDocumentationViewType(form.Name))
            {
                form.Close();
            }
        }
    }

    internal static bool IsAddOnDocumentationViewType(string? typeName)
    {
        // Matches by full type name or form Name rather than by type, so views outside this
        // assembly's reference graph are found. A view qualifies only if ".AddOnDoku." appears and
        // the name ends in FrmAddOnDocumentation or FrmAddOnCaseList; null never matches.
        return typeName is not null &&
               typeName.Contains(".AddOnDoku.", StringComparison.Ordinal) &&
               (typeName.EndsWith(".FrmAddOnDocumentation", StringComparison.Ordinal) ||
                typeName.EndsWith(".FrmAddOnCaseList", StringComparison.Ordinal));
    }

    /// <summary>
    /// Rebuilds the grid rows and the count label from storage. When focusId is given, that
    /// definition's row is focused, selected alone and scrolled into view.
    /// </summary>
    private void LoadDefinitions(Guid? focusId = null)
    {
        // Row order is the order GetAllDefinitions returns. Both Position and the indices
        // MoveDefinition writes to Order follow it.
        _definitions = AddOnDokuApp.Storage.Repository.GetAllDefinitions();
        // Position is the 1-based display index, not the stored Order; a field with Order 0 shows
        // as 1.
        gridControl.DataSource = _definitions.Select((d, index) => new DefinitionRow
        {
            Id = d.Id,
            Position = index + 1,
            Name = d.Name,
            TypeLabel = ToTypeLabel(d.Type),
            ValuesLabel = d.SelectionValues.Length > 0 ? string.Join(", ", d.SelectionValues) : "",
            Comment = d.Comment
        }).ToList();
        // For example, 7 stored fields show "7 / 30 Felder konfiguriert".
        lblCount.Text = $"{_definitions.Count} / {MaxFieldCount} Felder konfiguriert";
        // Disabling Add at the limit mirrors the count check in btnAdd_Click; both use
        // MaxFieldCount, e.g. 30 / 30 disables it.
        btnAdd.Enabled = _definitions.Count < MaxFieldCount;

        // Without a focusId the method stops here and changes no focus or selection.
        if (focusId == null)
            return;

        // The focus index matches the row handle only while the grid is unsorted and ungrouped,
        // which every column's disabled sort and group options keep true.
        var focusIndex = _definitions.FindIndex(d => d.Id == focusId.Value);
        // An Id that is no longer stored is ignored rather than focusing a wrong row.
        if (focusIndex < 0)
            return;

        var focusedRowHandle = gridView.GetRowHandle(focusIndex);
        // Selection is cleared and set inside Begin/EndSelection so multi-select leaves exactly
        // the focused row selected, with one selection-changed notification.
        gridView.BeginSelection();
        try
        {
            gridView.ClearSelection();
            gridView.FocusedRowHandle = focusedRowHandle;
            gridView.SelectRow(focusedRowHandle);
        }
        finally
        {
            gridView.EndSelection();
        }

        // Scrolls the grid so a field moved past the visible area stays in sight.
        gridView.MakeRowVisible(focusedRowHandle);
    }

    /// <summary>
    /// delta is -1 for up and +1 for down. Only the focused definition moves, by one place.
    /// </summary>
    private void MoveDefinition(int delta)
    {
        var def = SelectedDefinition();
        if (def == null)
            return;

        // SelectedDefinition returns an element taken from _definitions, so it is found here.
        var index = _definitions.IndexOf(def);
        var newIndex = index + delta;
        // Moving the first field up or the last field down is a no-op with no save and no view
        // closing.
        if (newIndex < 0 || newIndex >= _definitions.Count)
            return;

        // Remove then insert at the shifted index swaps the field with its neighbour; e.g. index 2
        // with delta -1 lands at 1 and the former item 1 moves to 2.
        _definitions.RemoveAt(index);
        _definitions.Insert(newIndex, def);
        // Rewrites Order to the list index and persists only rows whose Order changed, so a single
        // move stores at most the two swapped definitions plus any with stale Order values.
        for (var i = 0; i < _definitions.Count; i++)
        {
            if (_definitions[i].Order != i)
            {
                _definitions[i].Order = i;
                // Each changed definition is upserted on its own call; no batch is used.
                AddOnDokuApp.Storage.Repository.UpsertDefinition(_definitions[i]);
            }
        }

        CloseAddOnDocumentationViews();

        // Reload re-reads from storage and refocuses the moved field by Id, so repeated clicks
        // keep moving the same field.
        LoadDefinitions(focusId: def.Id);
    }

    /// <summary>
    /// Unknown enum values fall back to their enum name instead of throwing.
    /// </summary>
    internal static string ToTypeLabel(Models.AddOnFieldType t) => t switch
    {
        Models.AddOnFieldType.FreeText => "Freitext",
        Models.AddOnFieldType.Decimal => "Numerisch (Dezimal)",
        Models.AddOnFieldType.Date => "Datum",
        Models.AddOnFieldType.SingleSelection => "Einfachauswahl",
        Models.AddOnFieldType.MultiSelection => "Mehrfachauswahl",
        _ => t.ToString()
    };

    /// <summary>
    /// Shared by edit, delete and move to resolve the focused grid row to the model object held in
    /// _definitions.
    /// </summary>
    private Models.AddOnFieldDefinition? SelectedDefinition()
    {
        // Negative handles and non-DefinitionRow rows give null; the definition is then looked up
        // again by Id in _definitions, which can also give null.
        var rowHandle = gridView.FocusedRowHandle;
        if (rowHandle < 0)
            return null;

        if (gridView.GetRow(rowHandle) is not DefinitionRow row)
            return null;

        // Returns the instance from _definitions rather than a copy built from the row, so callers
        // can change and save it.
        return _definitions.FirstOrDefault(d => d.Id == row.Id);
    }

    /// <summary>
    /// Returns true when the name is free. On a clash it shows a warning and returns false, and
    /// every caller then stops without saving.
    /// </summary>
    private bool ValidateUniqueName(Models.AddOnFieldDefinition candidate)
    {
        // Names are compared trimmed and case-insensitively, so " Stadium" and "stadium" collide.
        // The candidate's own Id is skipped so an edit may keep its name.
        var exists = _definitions.Any(d =>
            d.Id != candidate.Id && string.Equals(d.Name.Trim(), candidate.Name.Trim(), StringComparison.OrdinalIgnoreCase));
        if (!exists)
            return true;

        XtraMessageBox.Show(this,
            $"Ein Feld mit dem Namen \"{candidate.Name}\" existiert bereits.",
            "Feldname doppelt", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return false;
    }

    /// <summary>
    /// The count check repeats the button's enabled state, so the limit also holds when the handler
    /// is reached while Add is enabled.
    /// </summary>
    private void btnAdd_Click(object? sender, EventArgs e)
    {
        if (_definitions.Count >= MaxFieldCount)
        {
            XtraMessageBox.Show(this,
                $"Es sind maximal {MaxFieldCount} Add-On-Felder erlaubt.",
                "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }

        // A null result from the dialog ends the handler with nothing saved.
        var created = DlgAddField.ShowForAdd(this);
        if (created == null) return;
        // A duplicate name discards the entered field; the dialog is not reopened.
        if (!ValidateUniqueName(created)) return;

        // A new field goes last; Order equals the current count, e.g. 5 existing fields get Orders
        // 0 to 4 and the new one 5.
        created.Order = _definitions.Count;
        AddOnDokuApp.Storage.Repository.UpsertDefinition(created);

        CloseAddOnDocumentationViews();

        // No focusId is passed, so the new field is not focused.
        LoadDefinitions();
    }

    /// <summary>
    /// Edits the focused definition, and may also change the values stored for it in records.
    /// </summary>
    private void btnEdit_Click(object? sender, EventArgs e)
    {
        var def = SelectedDefinition();
        if (def == null) return;

        // Whether records already hold values for this field is passed to the edit dialog along
        // with callbacks that change stored record values. The selection value deletes and renames
        // are held back in order and run only once the unique-name check below accepts the edit.
        var recordsExist = AddOnDokuApp.Storage.Repository.AnyRecordHasValueForField(def.Id);
        var pendingValueChanges = new List<Action>();
        // deleteValues and isValueDocumented call the repository immediately while the dialog is
        // open. Only the selection-value delete and rename callbacks are queued.
        var updated = DlgAddField.ShowForEdit(this, def, recordsExist,
            deleteValues: fieldId => AddOnDokuApp.Storage.Repository.DeleteFieldValues(fieldId),
            isValueDocumented: (fieldId, value) => AddOnDokuApp.Storage.Repository.IsSelectionValueDocumented(fieldId, value),
            deleteSelectionValue: (fieldId, value) => pendingValueChanges.Add(() => AddOnDokuApp.Storage.Repository.DeleteSelectionValueFromRecords(fieldId, value)),
            renameSelectionValue: (fieldId, oldValue, newValue) => pendingValueChanges.Add(() => AddOnDokuApp.Storage.Repository.RenameSelectionValueInRecords(fieldId, oldValue, newValue)));
        // Cancelling drops pendingValueChanges, so queued record changes never run.
        if (updated == null) return;
        if (!ValidateUniqueName(updated)) return;
        // Queued record changes run in the order they were recorded and before the definition
        // itself is upserted.
        pendingValueChanges.ForEach(change => change());

        AddOnDokuApp.Storage.Repository.UpsertDefinition(updated);

        CloseAddOnDocumentationViews();

        LoadDefinitions();
    }

    /// <summary>
    /// Deletes the focused definition after a confirmation whose text depends on whether records
    /// hold values for it.
    /// </summary>
    private void btnDelete_Click(object? sender, EventArgs e)
    {
        var def = SelectedDefinition();
        if (def == null) return;

        // A field that has documented values gets the stronger warning about permanent data loss;
        // otherwise a plain confirmation.
        var recordsExist = AddOnDokuApp.Storage.Repository.AnyRecordHasValueForField(def.Id);
        var message = recordsExist
            ? $"Das Feld \"{def.Name}\" wurde bereits dokumentiert.\nAlle Dokumentationsdaten dieses Add-On-Feldes werden dauerhaft gelöscht und können nicht wiederhergestellt werden. Fortfahren?"
            : $"Feld \"{def.Name}\" wirklich entfernen?";
        // Any answer other than Yes, including closing the box, cancels the delete.
        if (XtraMessageBox.Show(this, message, "Möchten Sie dieses Add-On-Feld wirklich löschen?",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) return;

        AddOnDokuApp.Storage.Repository.DeleteDefinition(def.Id);

        CloseAddOnDocumentationViews();

        LoadDefinitions();
    }

    /// <summary>
    /// -1 moves the field one place toward the top of the list.
    /// </summary>
    private void btnMoveUp_Click(object? sender, EventArgs e) => MoveDefinition(-1);
    /// <summary>
    /// +1 moves the field one place toward the bottom of the list.
    /// </summary>
    private void btnMoveDown_Click(object? sender, EventArgs e) => MoveDefinition(1);

    /// <summary>
    /// Removes every definition and record through one repository call, then reports how many of
    /// each were removed.
    /// </summary>
    private void btnDeleteDatabase_Click(object? sender, EventArgs e)
    {
        if (XtraMessageBox.Show(this,
                "Möchten Sie die gesamte Add-On - Datenbank wirklich löschen? " +
                "\nAlle Add-On - Dokumentationsdaten werden dauerhaft gelöscht und können nicht wiederhergestellt werden. Fortfahren ?",
                "Add-On-Datenbank löschen", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
            return;

        // The two counts are used only for the summary message below.
        var (deletedDefinitions, deletedRecords) = AddOnDokuApp.Storage.Repository.DeleteAllAddOnData();

        CloseAddOnDocumentationViews();

        // Reload before the summary box so the emptied grid and the 0 / 30 count are already
        // visible behind it.
        LoadDefinitions();

        XtraMessageBox.Show(this,
            $"{deletedDefinitions} Felddefinitionen und {deletedRecords} dokumentierte Fälle wurden gelöscht.",
            "Add-On-Datenbank gelöscht", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    /// <summary>
    /// Clears the remembered add-on password after a confirmation; documentation data is not
    /// touched.
    /// </summary>
    private void btnForgetPassword_Click(object? sender, EventArgs e)
    {
        if (XtraMessageBox.Show(this,
                "Soll das gemerkte Passwort aufgehoben werden?\n" +
                "Beim nächsten Start von OncoBox wird das Passwort für die Add-On-Dokumentation erneut abgefragt. " +
                "Ihre Dokumentationsdaten bleiben unverändert.",
                "Passwort merken aufheben", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            return;

        AddOnAccessService.ForgetRememberedPassword();
        // Disabled right away because nothing remains to forget; the constructor sets the initial
        // state from HasRememberedPassword.
        btnForgetPassword.Enabled = false;
        XtraMessageBox.Show(this, "Das gemerkte Passwort wurde aufgehoben.",
            "Passwort merken aufheben", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    /// <summary>
    /// Wired to the grid's RowCellClick event, so a click in the edit or delete column works like
    /// the toolbar buttons.
    /// </summary>
    private void gridView_RowCellClick(object sender, RowCellClickEventArgs e)
    {
        // Only left clicks on data rows count; negative handles are headers, group rows or the
        // new-item row.
        if (e.Button != System.Windows.Forms.MouseButtons.Left || e.RowHandle < 0)
            return;

        // Focus first, because the edit and delete handlers act on the focused row through
        // SelectedDefinition.
        gridView.FocusedRowHandle = e.RowHandle;

        // The action columns hold empty strings and show only a glyph button, so a click anywhere
        // in the cell triggers the action.
        if (e.Column.FieldName == nameof(DefinitionRow.EditAction))
        {
            // Both handlers ignore sender, so passing the grid's sender has no effect on them.
            btnEdit_Click(sender, EventArgs.Empty);
            return;
        }

        if (e.Column.FieldName == nameof(DefinitionRow.DeleteAction))
        {
            btnDelete_Click(sender, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Disposes the component container. Base disposal handles the form's child controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the toolbar and grid inside one layout control. All columns are read-only and cannot
    /// be sorted or grouped, except the two action columns, which show a glyph button with the text
    /// editor hidden. The grid allows multi-selection by row. Each toolbar button's Click and the
    /// grid's RowCellClick are wired to the handlers above. Begin/EndInit and Suspend/ResumeLayout
    /// bracket the property setting so layout is computed once at the end.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        var editButtonImageOptions = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
        var deleteButtonImageOptions = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
        var editAppearance = new DevExpress.Utils.SerializableAppearanceObject();
        var editAppearanceHovered = new DevExpress.Utils.SerializableAppearanceObject();
        var editAppearancePressed = new DevExpress.Utils.SerializableAppearanceObject();
        var editAppearanceDisabled = new DevExpress.Utils.SerializableAppearanceObject();
        var deleteAppearance = new DevExpress.Utils.SerializableAppearanceObject();
        var deleteAppearanceHovered = new DevExpress.Utils.SerializableAppearanceObject();
        var deleteAppearancePressed = new DevExpress.Utils.SerializableAppearanceObject();
        var deleteAppearanceDisabled = new DevExpress.Utils.SerializableAppearanceObject();
        layoutControl = new DevExpress.XtraLayout.LayoutControl();
        btnAdd = new SimpleButton();
        btnEdit = new SimpleButton();
        btnDelete = new SimpleButton();
        btnMoveUp = new SimpleButton();
        btnMoveDown = new SimpleButton();
        lblCount = new LabelControl();
        btnForgetPassword = new SimpleButton();
        btnDeleteDatabase = new SimpleButton();
        gridControl = new DevExpress.XtraGrid.GridControl();
        gridView = new GridView();
        colPosition = new DevExpress.XtraGrid.Columns.GridColumn();
        colName = new DevExpress.XtraGrid.Columns.GridColumn();
        colTypeLabel = new DevExpress.XtraGrid.Columns.GridColumn();
        colValuesLabel = new DevExpress.XtraGrid.Columns.GridColumn();
        colComment = new DevExpress.XtraGrid.Columns.GridColumn();
        colEditAction = new DevExpress.XtraGrid.Columns.GridColumn();
        colDeleteAction = new DevExpress.XtraGrid.Columns.GridColumn();
        repoEditAction = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
        repoDeleteAction = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
        Root = new DevExpress.XtraLayout.LayoutControlGroup();
        layoutGroupToolbar = new DevExpress.XtraLayout.LayoutControlGroup();
        layoutItemAdd = new DevExpress.XtraLayout.LayoutControlItem();
        layoutItemEdit = new DevExpress.XtraLayout.LayoutControlItem();
        layoutItemDelete = new DevExpress.XtraLayout.LayoutControlItem();
        layoutItemMoveUp = new DevExpress.XtraLayout.LayoutControlItem();
        layoutItemMoveDown = new DevExpress.XtraLayout.LayoutControlItem();
        layoutItemCount = new DevExpress.XtraLayout.LayoutControlItem();
        layoutItemForgetPassword = new DevExpress.XtraLayout.LayoutControlItem();
        layoutItemDeleteDatabase = new DevExpress.XtraLayout.LayoutControlItem();
        layoutItemGrid = new DevExpress.XtraLayout.LayoutControlItem();
        ((System.ComponentModel.ISupportInitialize)layoutControl).BeginInit();
        layoutControl.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)gridControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)gridView).BeginInit();
        ((System.ComponentModel.ISupportInitialize)repoEditAction).BeginInit();
        ((System.ComponentModel.ISupportInitialize)repoDeleteAction).BeginInit();
        ((System.ComponentModel.ISupportInitialize)Root).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutGroupToolbar).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutItemAdd).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutItemEdit).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutItemDelete).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutItemMoveUp).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutItemMoveDown).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutItemCount).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutItemForgetPassword).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutItemDeleteDatabase).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutItemGrid).BeginInit();
        SuspendLayout();
        // 
        // layoutControl
        // 
        layoutControl.Controls.Add(btnAdd);
        layoutControl.Controls.Add(btnEdit);
        layoutControl.Controls.Add(btnDelete);
        layoutControl.Controls.Add(btnMoveUp);
        layoutControl.Controls.Add(btnMoveDown);
        layoutControl.Controls.Add(lblCount);
        layoutControl.Controls.Add(btnForgetPassword);
        layoutControl.Controls.Add(btnDeleteDatabase);
        layoutControl.Controls.Add(gridControl);
        layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
        layoutControl.Location = new System.Drawing.Point(0, 0);
        layoutControl.Name = "layoutControl";
        layoutControl.Root = Root;
        layoutControl.Size = new System.Drawing.Size(1584, 761);
        layoutControl.TabIndex = 0;
        layoutControl.Text = "layoutControl";
        // 
        // btnAdd
        // 
        btnAdd.ImageOptions.SvgImage = DevExpress.Images.ImageResourceCache.Default.GetSvgImage("svgimages/icon%20builder/actions_add.svg");
        btnAdd.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
        btnAdd.Location = new System.Drawing.Point(12, 12);
        btnAdd.Name = "btnAdd";
        btnAdd.Size = new System.Drawing.Size(190, 26);
        btnAdd.StyleController = layoutControl;
        btnAdd.TabIndex = 0;
        btnAdd.Text = "Add-On-Feld hinzufügen";
        btnAdd.Click += btnAdd_Click;
        // 
        // btnEdit
        // 
        btnEdit.ImageOptions.SvgImage = DevExpress.Images.ImageResourceCache.Default.GetSvgImage("svgimages/icon%20builder/actions_edit.svg");
        btnEdit.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
        btnEdit.Location = new System.Drawing.Point(206, 12);
        btnEdit.Name = "btnEdit";
        btnEdit.Size = new System.Drawing.Size(190, 26);
        btnEdit.StyleController = layoutControl;
        btnEdit.TabIndex = 1;
        btnEdit.Text = "Add-On-Feld bearbeiten";
        btnEdit.Click += btnEdit_Click;
        // 
        // btnDelete
        // 
        btnDelete.ImageOptions.SvgImage = DevExpress.Images.ImageResourceCache.Default.GetSvgImage("svgimages/icon%20builder/actions_delete.svg");
        btnDelete.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
        btnDelete.Location = new System.Drawing.Point(400, 12);
        btnDelete.Name = "btnDelete";
        btnDelete.Size = new System.Drawing.Size(190, 26);
        btnDelete.StyleController = layoutControl;
        btnDelete.TabIndex = 2;
        btnDelete.Text = "Add-On-Feld löschen";
        btnDelete.Click += btnDelete_Click;
        // 
        // btnMoveUp
        // 
        btnMoveUp.ImageOptions.SvgImage = DevExpress.Images.ImageResourceCache.Default.GetSvgImage("svgimages/arrows/moveup.svg");
        btnMoveUp.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
        btnMoveUp.Location = new System.Drawing.Point(594, 12);
        btnMoveUp.Name = "btnMoveUp";
        btnMoveUp.Size = new System.Drawing.Size(130, 26);
        btnMoveUp.StyleController = layoutControl;
        btnMoveUp.TabIndex = 3;
        btnMoveUp.Text = "Nach oben";
        btnMoveUp.ToolTip = "Feld nach oben verschieben";
        btnMoveUp.Click += btnMoveUp_Click;
        // 
        // btnMoveDown
        // 
        btnMoveDown.ImageOptions.SvgImage = DevExpress.Images.ImageResourceCache.Default.GetSvgImage("svgimages/arrows/movedown.svg");
        btnMoveDown.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
        btnMoveDown.Location = new System.Drawing.Point(728, 12);
        btnMoveDown.Name = "btnMoveDown";
        btnMoveDown.Size = new System.Drawing.Size(130, 26);
        btnMoveDown.StyleController = layoutControl;
        btnMoveDown.TabIndex = 4;
        btnMoveDown.Text = "Nach unten";
        btnMoveDown.ToolTip = "Feld nach unten verschieben";
        btnMoveDown.Click += btnMoveDown_Click;
        // 
        // lblCount
        // 
        lblCount.AutoSizeMode = LabelAutoSizeMode.Horizontal;
        lblCount.Location = new System.Drawing.Point(874, 12);
        lblCount.Name = "lblCount";
        lblCount.Size = new System.Drawing.Size(238, 26);
        lblCount.StyleController = layoutControl;
        lblCount.TabIndex = 5;
        // 
        // btnForgetPassword
        // 
        btnForgetPassword.ImageOptions.SvgImage = DevExpress.Images.ImageResourceCache.Default.GetSvgImage("svgimages/icon%20builder/security_key.svg");
        btnForgetPassword.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
        btnForgetPassword.Location = new System.Drawing.Point(1116, 12);
        btnForgetPassword.Name = "btnForgetPassword";
        btnForgetPassword.Size = new System.Drawing.Size(232, 26);
        btnForgetPassword.StyleController = layoutControl;
        btnForgetPassword.TabIndex = 6;
        btnForgetPassword.Text = "Passwort merken aufheben";
        btnForgetPassword.ToolTip = "Das gemerkte Add-On-Passwort verwerfen, sodass es beim nächsten Start erneut abgefragt wird.";
        btnForgetPassword.Click += btnForgetPassword_Click;
        // 
        // btnDeleteDatabase
        // 
        btnDeleteDatabase.ImageOptions.SvgImage = DevExpress.Images.ImageResourceCache.Default.GetSvgImage("svgimages/icon%20builder/actions_deletecircled.svg");
        btnDeleteDatabase.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
        btnDeleteDatabase.Location = new System.Drawing.Point(1352, 12);
        btnDeleteDatabase.Name = "btnDeleteDatabase";
        btnDeleteDatabase.Size = new System.Drawing.Size(220, 26);
        btnDeleteDatabase.StyleController = layoutControl;
        btnDeleteDatabase.TabIndex = 7;
        btnDeleteDatabase.Text = "Add-On-Datenbank löschen";
        btnDeleteDatabase.Click += btnDeleteDatabase_Click;
        // 
        // gridControl
        // 
        gridControl.Location = new System.Drawing.Point(12, 42);
        gridControl.MainView = gridView;
        gridControl.Name = "gridControl";
        gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repoEditAction, repoDeleteAction });
        gridControl.Size = new System.Drawing.Size(1560, 707);
        gridControl.TabIndex = 8;
        gridControl.ViewCollection.AddRange(new BaseView[] { gridView });
        // 
        // gridView
        // 
        gridView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
        gridView.Appearance.FocusedRow.Options.UseBackColor = true;
        gridView.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(237, 247, 250);
        gridView.Appearance.OddRow.Options.UseBackColor = true;
        gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { colPosition, colName, colTypeLabel, colValuesLabel, colComment, colEditAction, colDeleteAction });
        gridView.FocusRectStyle = DrawFocusRectStyle.RowFullFocus;
        gridView.GridControl = gridControl;
        gridView.Name = "gridView";
        gridView.OptionsBehavior.Editable = true;
        gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
        gridView.OptionsSelection.EnableAppearanceFocusedRow = true;
        gridView.OptionsSelection.MultiSelect = true;
        gridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
        gridView.OptionsSelection.UseIndicatorForSelection = false;
        gridView.OptionsView.ColumnAutoWidth = true;
        gridView.OptionsView.EnableAppearanceOddRow = true;
        gridView.OptionsView.ShowGroupPanel = false;
        gridView.RowCellClick += gridView_RowCellClick;
        // 
        // colPosition
        // 
        colPosition.AppearanceCell.Options.UseTextOptions = true;
        colPosition.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        colPosition.AppearanceHeader.Options.UseTextOptions = true;
        colPosition.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        colPosition.Caption = "Pos.";
        colPosition.FieldName = "Position";
        colPosition.Name = "colPosition";
        colPosition.OptionsColumn.AllowEdit = false;
        colPosition.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
        colPosition.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        colPosition.Visible = true;
        colPosition.VisibleIndex = 0;
        colPosition.Width = 60;
        // 
        // colName
        // 
        colName.AppearanceCell.Options.UseTextOptions = true;
        colName.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        colName.AppearanceHeader.Options.UseTextOptions = true;
        colName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        colName.Caption = "Feldname";
        colName.FieldName = "Name";
        colName.Name = "colName";
        colName.OptionsColumn.AllowEdit = false;
        colName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
        colName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        colName.Visible = true;
        colName.VisibleIndex = 1;
        colName.Width = 200;
        // 
        // colTypeLabel
        // 
        colTypeLabel.AppearanceCell.Options.UseTextOptions = true;
        colTypeLabel.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        colTypeLabel.AppearanceHeader.Options.UseTextOptions = true;
        colTypeLabel.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        colTypeLabel.Caption = "Feldtyp";
        colTypeLabel.FieldName = "TypeLabel";
        colTypeLabel.Name = "colTypeLabel";
        colTypeLabel.OptionsColumn.AllowEdit = false;
        colTypeLabel.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
        colTypeLabel.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        colTypeLabel.Visible = true;
        colTypeLabel.VisibleIndex = 2;
        colTypeLabel.Width = 160;
        // 
        // colValuesLabel
        // 
        colValuesLabel.AppearanceCell.Options.UseTextOptions = true;
        colValuesLabel.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        colValuesLabel.AppearanceHeader.Options.UseTextOptions = true;
        colValuesLabel.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        colValuesLabel.Caption = "Ausprägungen";
        colValuesLabel.FieldName = "ValuesLabel";
        colValuesLabel.Name = "colValuesLabel";
        colValuesLabel.OptionsColumn.AllowEdit = false;
        colValuesLabel.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
        colValuesLabel.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        colValuesLabel.Visible = true;
        colValuesLabel.VisibleIndex = 3;
        colValuesLabel.Width = 280;
        // 
        // colComment
        // 
        colComment.AppearanceCell.Options.UseTextOptions = true;
        colComment.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        colComment.AppearanceHeader.Options.UseTextOptions = true;
        colComment.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        colComment.Caption = "Bemerkung";
        colComment.FieldName = "Comment";
        colComment.Name = "colComment";
        colComment.OptionsColumn.AllowEdit = false;
        colComment.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
        colComment.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        colComment.Visible = true;
        colComment.VisibleIndex = 4;
        // 
        // colEditAction
        // 
        colEditAction.AppearanceCell.Options.UseTextOptions = true;
        colEditAction.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        colEditAction.AppearanceHeader.Options.UseTextOptions = true;
        colEditAction.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        colEditAction.Caption = "Bearbeiten";
        colEditAction.ColumnEdit = repoEditAction;
        colEditAction.FieldName = "EditAction";
        colEditAction.Name = "colEditAction";
        colEditAction.OptionsColumn.AllowEdit = true;
        colEditAction.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
        colEditAction.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        colEditAction.Visible = true;
        colEditAction.VisibleIndex = 5;
        colEditAction.Width = 70;
        // 
        // colDeleteAction
        // 
        colDeleteAction.AppearanceCell.Options.UseTextOptions = true;
        colDeleteAction.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        colDeleteAction.AppearanceHeader.Options.UseTextOptions = true;
        colDeleteAction.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        colDeleteAction.Caption = "Löschen";
        colDeleteAction.ColumnEdit = repoDeleteAction;
        colDeleteAction.FieldName = "DeleteAction";
        colDeleteAction.Name = "colDeleteAction";
        colDeleteAction.OptionsColumn.AllowEdit = true;
        colDeleteAction.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
        colDeleteAction.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        colDeleteAction.Visible = true;
        colDeleteAction.VisibleIndex = 6;
        colDeleteAction.Width = 70;
        // 
        // repoEditAction
        // 
        repoEditAction.AutoHeight = false;
        editButtonImageOptions.SvgImage = DevExpress.Images.ImageResourceCache.Default.GetSvgImage("svgimages/icon%20builder/actions_edit.svg");
        editButtonImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
        repoEditAction.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
        {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false,
                editButtonImageOptions, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None),
                editAppearance, editAppearanceHovered, editAppearancePressed, editAppearanceDisabled,
                "Bearbeiten", null, null, DevExpress.Utils.ToolTipAnchor.Default)
        });
        repoEditAction.Name = "repoEditAction";
        repoEditAction.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
        // 
        // repoDeleteAction
        // 
        repoDeleteAction.AutoHeight = false;
        deleteButtonImageOptions.SvgImage = DevExpress.Images.ImageResourceCache.Default.GetSvgImage("svgimages/icon%20builder/actions_delete.svg");
        deleteButtonImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
        repoDeleteAction.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
        {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false,
                deleteButtonImageOptions, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None),
                deleteAppearance, deleteAppearanceHovered, deleteAppearancePressed, deleteAppearanceDisabled,
                "Löschen", null, null, DevExpress.Utils.ToolTipAnchor.Default)
        });
        repoDeleteAction.Name = "repoDeleteAction";
        repoDeleteAction.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
        // 
        // Root
        // 
        Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
        Root.GroupBordersVisible = false;
        Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutGroupToolbar, layoutItemGrid });
        Root.Name = "Root";
        Root.Size = new System.Drawing.Size(1584, 761);
        Root.TextVisible = false;
        // 
        // layoutGroupToolbar
        // 
        layoutGroupToolbar.GroupBordersVisible = false;
        layoutGroupToolbar.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutItemAdd, layoutItemEdit, layoutItemDelete, layoutItemMoveUp, layoutItemMoveDown, layoutItemCount, layoutItemForgetPassword, layoutItemDeleteDatabase });
        layoutGroupToolbar.Location = new System.Drawing.Point(0, 0);
        layoutGroupToolbar.MaxSize = new System.Drawing.Size(0, 30);
        layoutGroupToolbar.MinSize = new System.Drawing.Size(1128, 30);
        layoutGroupToolbar.Name = "layoutGroupToolbar";
        layoutGroupToolbar.Size = new System.Drawing.Size(1564, 30);
        layoutGroupToolbar.TextVisible = false;
        // 
        // layoutItemAdd
        // 
        layoutItemAdd.Control = btnAdd;
        layoutItemAdd.Location = new System.Drawing.Point(0, 0);
        layoutItemAdd.MaxSize = new System.Drawing.Size(194, 30);
        layoutItemAdd.MinSize = new System.Drawing.Size(194, 30);
        layoutItemAdd.Name = "layoutItemAdd";
        layoutItemAdd.Size = new System.Drawing.Size(194, 30);
        layoutItemAdd.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        layoutItemAdd.TextSize = new System.Drawing.Size(0, 0);
        layoutItemAdd.TextVisible = false;
        // 
        // layoutItemEdit
        // 
        layoutItemEdit.Control = btnEdit;
        layoutItemEdit.Location = new System.Drawing.Point(194, 0);
        layoutItemEdit.MaxSize = new System.Drawing.Size(194, 30);
        layoutItemEdit.MinSize = new System.Drawing.Size(194, 30);
        layoutItemEdit.Name = "layoutItemEdit";
        layoutItemEdit.Size = new System.Drawing.Size(194, 30);
        layoutItemEdit.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        layoutItemEdit.TextSize = new System.Drawing.Size(0, 0);
        layoutItemEdit.TextVisible = false;
        // 
        // layoutItemDelete
        // 
        layoutItemDelete.Control = btnDelete;
        layoutItemDelete.Location = new System.Drawing.Point(388, 0);
        layoutItemDelete.MaxSize = new System.Drawing.Size(194, 30);
        layoutItemDelete.MinSize = new System.Drawing.Size(194, 30);
        layoutItemDelete.Name = "layoutItemDelete";
        layoutItemDelete.Size = new System.Drawing.Size(194, 30);
        layoutItemDelete.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        layoutItemDelete.TextSize = new System.Drawing.Size(0, 0);
        layoutItemDelete.TextVisible = false;
        // 
        // layoutItemMoveUp
        // 
        layoutItemMoveUp.Control = btnMoveUp;
        layoutItemMoveUp.Location = new System.Drawing.Point(582, 0);
        layoutItemMoveUp.MaxSize = new System.Drawing.Size(134, 30);
        layoutItemMoveUp.MinSize = new System.Drawing.Size(134, 30);
        layoutItemMoveUp.Name = "layoutItemMoveUp";
        layoutItemMoveUp.Size = new System.Drawing.Size(134, 30);
        layoutItemMoveUp.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        layoutItemMoveUp.TextSize = new System.Drawing.Size(0, 0);
        layoutItemMoveUp.TextVisible = false;
        // 
        // layoutItemMoveDown
        // 
        layoutItemMoveDown.Control = btnMoveDown;
        layoutItemMoveDown.Location = new System.Drawing.Point(716, 0);
        layoutItemMoveDown.MaxSize = new System.Drawing.Size(134, 30);
        layoutItemMoveDown.MinSize = new System.Drawing.Size(134, 30);
        layoutItemMoveDown.Name = "layoutItemMoveDown";
        layoutItemMoveDown.Size = new System.Drawing.Size(134, 30);
        layoutItemMoveDown.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        layoutItemMoveDown.TextSize = new System.Drawing.Size(0, 0);
        layoutItemMoveDown.TextVisible = false;
        // 
        // layoutItemCount
        // 
        layoutItemCount.Control = lblCount;
        layoutItemCount.Location = new System.Drawing.Point(850, 0);
        layoutItemCount.MaxSize = new System.Drawing.Size(0, 30);
        layoutItemCount.MinSize = new System.Drawing.Size(12, 30);
        layoutItemCount.Name = "layoutItemCount";
        layoutItemCount.Padding = new DevExpress.XtraLayout.Utils.Padding(12, 0, 0, 0);
        layoutItemCount.Size = new System.Drawing.Size(262, 30);
        layoutItemCount.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        layoutItemCount.TextSize = new System.Drawing.Size(0, 0);
        layoutItemCount.TextVisible = false;
        // 
        // layoutItemForgetPassword
        // 
        layoutItemForgetPassword.Control = btnForgetPassword;
        layoutItemForgetPassword.Location = new System.Drawing.Point(1112, 0);
        layoutItemForgetPassword.MaxSize = new System.Drawing.Size(236, 30);
        layoutItemForgetPassword.MinSize = new System.Drawing.Size(236, 30);
        layoutItemForgetPassword.Name = "layoutItemForgetPassword";
        layoutItemForgetPassword.Size = new System.Drawing.Size(236, 30);
        layoutItemForgetPassword.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        layoutItemForgetPassword.TextSize = new System.Drawing.Size(0, 0);
        layoutItemForgetPassword.TextVisible = false;
        // 
        // layoutItemDeleteDatabase
        // 
        layoutItemDeleteDatabase.Control = btnDeleteDatabase;
        layoutItemDeleteDatabase.Location = new System.Drawing.Point(1348, 0);
        layoutItemDeleteDatabase.MaxSize = new System.Drawing.Size(224, 30);
        layoutItemDeleteDatabase.MinSize = new System.Drawing.Size(224, 30);
        layoutItemDeleteDatabase.Name = "layoutItemDeleteDatabase";
        layoutItemDeleteDatabase.Size = new System.Drawing.Size(224, 30);
        layoutItemDeleteDatabase.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        layoutItemDeleteDatabase.TextSize = new System.Drawing.Size(0, 0);
        layoutItemDeleteDatabase.TextVisible = false;
        // 
        // layoutItemGrid
        // 
        layoutItemGrid.Control = gridControl;
        layoutItemGrid.Location = new System.Drawing.Point(0, 30);
        layoutItemGrid.Name = "layoutItemGrid";
        layoutItemGrid.Size = new System.Drawing.Size(1564, 711);
        layoutItemGrid.TextSize = new System.Drawing.Size(0, 0);
        layoutItemGrid.TextVisible = false;
        // 
        // FrmAddOnKonfigurator
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(1584, 761);
        Controls.Add(layoutControl);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        Name = "FrmAddOnKonfigurator";
        Text = "Add-On Konfigurator";
        WindowState = System.Windows.Forms.FormWindowState.Maximized;
        ((System.ComponentModel.ISupportInitialize)layoutControl).EndInit();
        layoutControl.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)gridControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)gridView).EndInit();
        ((System.ComponentModel.ISupportInitialize)repoEditAction).EndInit();
        ((System.ComponentModel.ISupportInitialize)repoDeleteAction).EndInit();
        ((System.ComponentModel.ISupportInitialize)Root).EndInit();
        ((System.ComponentModel.ISupportInitialize)layoutGroupToolbar).EndInit();
        ((System.ComponentModel.ISupportInitialize)layoutItemAdd).EndInit();
        ((System.ComponentModel.ISupportInitialize)layoutItemEdit).EndInit();
        ((System.ComponentModel.ISupportInitialize)layoutItemDelete).EndInit();
        ((System.ComponentModel.ISupportInitialize)layoutItemMoveUp).EndInit();
        ((System.ComponentModel.ISupportInitialize)layoutItemMoveDown).EndInit();
        ((System.ComponentModel.ISupportInitialize)layoutItemCount).EndInit();
        ((System.ComponentModel.ISupportInitialize)layoutItemForgetPassword).EndInit();
        ((System.ComponentModel.ISupportInitialize)layoutItemDeleteDatabase).EndInit();
        ((System.ComponentModel.ISupportInitialize)layoutItemGrid).EndInit();
        ResumeLayout(false);
    }

}

/*
 * Builds the numerator, denominator and not-in-numerator sections of the indicator view, validates
 * edits, and saves or cancels them. Each Setup method first removes and disposes the layout item
 * it added last time. It then adds either a placeholder label or a case list and places it in the
 * table layout of layoutGroupTop or layoutGroupBottom. The fields _indicator, _model, _updatingUI
 * and the three item fields are shared across these methods. The navigation buttons call IsValid
 * before changing _rowHandle and rebuilding through UpdateUI. Text-change handlers write user
 * input back to the indicator only when _updatingUI is not set.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using OncoBox2.Core;
using OncoBox2.Features._Shared.Controls;
using OncoBox2.Features.Lunge._Shared.Services;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators.SubIndicators;
using OncoBox2.Features.Lunge.Overview.UI;
using OncoBox2.Features.Lunge.BasicData.Models;
using OncoBox2.Features.Lunge.BasicData.UI;
using OncoBox2.Features.Lunge.Indicators.Models;
using OncoBox2.Xml.Lunge;

#endregion

namespace OncoBox2.Features.Lunge.Indicators.UI;

public partial class UcIndicatorView : XtraUserControl
{
    private void SetupNumerator()
    {
        // Editable, enabled numerator boxes get a white, bordered, bold look so they read as input
        // fields. Any other state falls back to the flat read-only look that
        // RemoveBorderFromTextEdit applies.
        void SetNumeratorBackColor()
        {
            if (!tbNumerator.ReadOnly && tbNumerator.Enabled)
            {
                tbNumerator.BackColor = System.Drawing.Color.White;
                tbNumerator.BorderStyle = BorderStyles.Default;
                tbNumerator.Properties.Appearance.FontStyleDelta = System.Drawing.FontStyle.Bold;
                return;
            }

            RemoveBorderFromTextEdit(tbNumerator);
        }

        layoutControlItemNumeratorValue.Text = NumeratorDescriptionTextKey();
        lblNumeratorDesc.Text = _indicator.Translated(_indicator.NumeratorDescription, _currentLanguage);

        // The previous list item and its control are removed and disposed before a new one is
        // added. Without this, every rebuild after navigating would stack another item into
        // layoutGroupTop.
        if (_numeratorItem != null)
        {
            layoutGroupTop.Remove(_numeratorItem);
            _numeratorItem.Control.Dispose();
            _numeratorItem.Dispose();
            _numeratorItem = null;
        }

        // With a custom numerator no case list can be shown, so a placeholder label takes the
        // slot. The value is typed in by the user, except for KeyExpertiseIndicator, where it
        // stays read-only.
        if (_indicator.HasCustomNumerator)
        {
            tbNumerator.ReadOnly = _indicator is KeyExpertiseIndicator;

            var manualLabel = MakeNoPatientlistLabel();
            _numeratorItem = layoutGroupTop.AddItem(string.Empty, manualLabel);
        }
        else
        {
            // A computed numerator is never typed in. Its slot shows a surgical expertise list for
            // IKnUsesOperativeExpertise indicators and a patient list for all others.
            tbNumerator.ReadOnly = true;

            if (_indicator is IKnUsesOperativeExpertise knUsesOp)
            {
                // If SurgicalExpertisesMatched is null, the placeholder label takes the list's slot.
                if (knUsesOp is { SurgicalExpertisesMatched: not null })
                {
                    var xUcSurgicalList = new UcSurgicalExpertiseList(
                        knUsesOp
                            .SurgicalExpertisesMatched
                            .Select(s => new SurgicalExpertiseModel(s))
                    );
                    xUcSurgicalList.MaximumSize = PatientListMaxSize;
                    _numeratorItem = layoutGroupTop.AddItem(string.Empty, xUcSurgicalList);
                }
                else
                {
                    _numeratorItem = layoutGroupTop.AddItem(string.Empty, MakeNoPatientlistLabel());
                }
            }
            else
            {
                // The second argument is the negation of IndicatorNeedsPatients, and the third is
                // always false for the numerator, denominator and not-in-numerator lists alike.
                var numeratorPatientlist = new UcPatientList(_indicator.GetNumeratorCases(), !_indicator.IndicatorNeedsPatients, false);

                numeratorPatientlist.MaximumSize = PatientListMaxSize;

                _numeratorItem = layoutGroupTop.AddItem(string.Empty, numeratorPatientlist);
            }
        }

        //KN07, KN08a, KN08b, KN09, KN18, KN20: Numerator wird automatisch berechnet
        if (_indicator is Kn07_ShareOfStudyPatients || _indicator is Kn08a_FlexibleBronchoscopy ||
            _indicator is Kn08b_EBUSwithTBNA || _indicator is Kn09_InterventionalBronchoscopy ||
            _indicator is Kn18_ThoracicRadiotherapy || _indicator is Kn20_PathologyReports)
        {
            // For these indicators a missing value shows "---" instead of an empty box. ReadOnly
            // is forced to true even when the custom-numerator branch above had made the box
            // editable.
            tbNumerator.Text = _indicator.Numerator.HasValue ? _indicator.Numerator.Value.ToString() : "---";
            tbNumerator.ReadOnly = true;
        }
        else
        {
            tbNumerator.Text = _indicator.Numerator.HasValue ? _indicator.Numerator.Value.ToString() : string.Empty;
        }

        // Must run after ReadOnly and Text are final, because the chosen look depends on ReadOnly
        // and Enabled.
        SetNumeratorBackColor();

        // The list goes into row 2, column 0, under the numerator fields; the denominator list
        // uses row 2, column 1 beside it.
        _numeratorItem.TextVisible = false;
        _numeratorItem.Padding = layoutControlItemNumeratorValue.Padding;
        _numeratorItem.OptionsTableLayoutItem.RowIndex = 2;
        _numeratorItem.OptionsTableLayoutItem.ColumnIndex = 0;

        // The same configuration is applied to the text item, the value item and the newly added
        // list item, so all three stay in step.
        ConfigNumerator(layoutControlItemNumeratorText);
        ConfigNumerator(layoutControlItemNumeratorValue);
        ConfigNumerator(_numeratorItem);

        // Hide the list if there is no denominator, or for "KN07"
        if (!_indicator.HasDenominator
            && _indicator is not Kn01a_PrimaryCases && _indicator is not Kn01b_PatientsWithRecurrence
            && _indicator is not Kn11a_LungResections && _indicator is not Kn11b_LungResections
            || _indicator is Kn07_ShareOfStudyPatients)
        {
            _numeratorItem.Visibility = LayoutVisibility.Never;
        }
    }

    /// <summary>
    /// A new label is created on each call, because each layout item's control is disposed when
    /// that item is replaced.
    /// </summary>
    private static LabelControl MakeNoPatientlistLabel()
    {
        var noPatientList = new LabelControl() {Text = "Keine Patienten-/Fall-Liste verfügbar", AutoSizeMode = LabelAutoSizeMode.Vertical};
        noPatientList.Font = new System.Drawing.Font(noPatientList.Font, System.Drawing.FontStyle.Italic);
        noPatientList.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
        noPatientList.Padding = new System.Windows.Forms.Padding(10, 50, 50, 10);
        return noPatientList;
    }

    /// <summary>
    /// Follows the same remove-then-add pattern as SetupNumerator. The denominator list sits in
    /// column 1 of row 2, next to the numerator list.
    /// </summary>
    private void SetupDenominator()
    {
        lblDenominatorDesc.Text = _indicator.Translated(_indicator.DenominatorDescription, _currentLanguage);

        if (_denominatorItem != null)
        {
            layoutGroupTop.Remove(_denominatorItem);
            _denominatorItem.Control.Dispose();
            _denominatorItem.Dispose();
            _denominatorItem = null;
        }

        // The denominator box always gets the flat look, even in the custom branch where it may be
        // editable.
        RemoveBorderFromTextEdit(tbDenominator);

        if (_indicator.HasCustomDenominator)
        {
            tbDenominator.ReadOnly = _indicator is KeyExpertiseIndicator;
            var manualLabel = MakeNoPatientlistLabel();
            _denominatorItem = layoutGroupTop.AddItem(string.Empty, manualLabel);
        }
        else
        {
            tbDenominator.ReadOnly = true;
            var denominatorPatientList = new UcPatientList(_indicator.GetDenominatorCases(), !_indicator.IndicatorNeedsPatients, false);

            denominatorPatientList.MaximumSize = PatientListMaxSize;

            _denominatorItem = layoutGroupTop.AddItem(string.Empty, denominatorPatientList);
        }

        _denominatorItem.TextVisible = false;
        _denominatorItem.OptionsTableLayoutItem.RowIndex = 2;
        _denominatorItem.OptionsTableLayoutItem.ColumnIndex = 1;

        tbDenominator.Text = _indicator.Denominator.HasValue ? _indicator.Denominator.Value.ToString() : string.Empty;
        // One chained assignment shows or hides the denominator text, the value and the list
        // together, based only on HasDenominator.
        layoutControlItemDenominatorText.Visibility = layoutControlItemDenominatorValue.Visibility = _denominatorItem.Visibility = _indicator.HasDenominator ? LayoutVisibility.Always : LayoutVisibility.Never;
    }

    private void SetupNotNumerator()
    {
        // Not-in-numerator only makes sense as a share of a denominator, so it is hidden when
        // there is none.
        LayoutVisibility ShowNotInNumerator()
        {
            if (_indicator is Kn07_ShareOfStudyPatients) //bei KN07 immer auuutoooommaatisch ermittelt und dann ist das hier überflüssig
            {
                return LayoutVisibility.Never;
            }

            if (!_indicator.HasDenominator)
            {
                return LayoutVisibility.Never;
            }

            return LayoutVisibility.Always;
        }

        if (_notNumeratorItem != null)
        {
            layoutGroupBottom.Remove(_notNumeratorItem);
            _notNumeratorItem.Control.Dispose();
            _notNumeratorItem.Dispose();
            _notNumeratorItem = null;
        }

        RemoveBorderFromTextEdit(tbNotNumerator);

        // If either side is custom, no not-in-numerator case list is built, and the placeholder is
        // shown instead.
        if (_indicator.HasCustomNumerator || _indicator.HasCustomDenominator)
        {
            var manualLabel = MakeNoPatientlistLabel();
            _notNumeratorItem = layoutGroupBottom.AddItem(string.Empty, manualLabel);
        }
        else
        {
            var patientList = new UcPatientList(_indicator.GetNotNumeratorCases(), !_indicator.IndicatorNeedsPatients, false);

            patientList.MaximumSize = PatientListMaxSize;
            _notNumeratorItem = layoutGroupBottom.AddItem(string.Empty, patientList);
        }

        _notNumeratorItem.TextVisible = false;
        _notNumeratorItem.Padding = layoutControlItemNotNumeratorValue.Padding;
        // Row 1, column 0 of the bottom group, with the same padding as the not-in-numerator value
        // item.
        _notNumeratorItem.OptionsTableLayoutItem.RowIndex = 1;
        _notNumeratorItem.OptionsTableLayoutItem.ColumnIndex = 0;

        UpdateNotNumeratorText();

        // The value item and the list share one visibility. Only the value item is set here; any
        // caption item for this section is left unchanged.
        layoutControlItemNotNumeratorValue.Visibility = _notNumeratorItem.Visibility = ShowNotInNumerator();
    }

    /// <summary>
    /// Cleared first so that a stale difference never remains. A value is shown only when both
    /// numbers exist, for example denominator 40 and numerator 25 give "15".
    /// </summary>
    private void UpdateNotNumeratorText()
    {
        tbNotNumerator.Text = string.Empty;

        if (_indicator.Numerator.HasValue)
        {
            if (_indicator.Denominator.HasValue)
            {
                tbNotNumerator.Text = (_indicator.Denominator.Value - _indicator.Numerator.Value).ToString();
            }
        }
    }

    /// <summary>
    /// Used for every read-only number box. The numerator box may later get the editable look back
    /// from SetNumeratorBackColor.
    /// </summary>
    private void RemoveBorderFromTextEdit(TextEdit textEdit)
    {
        textEdit.BackColor = System.Drawing.Color.WhiteSmoke;
        textEdit.BorderStyle = BorderStyles.NoBorder;
        textEdit.Properties.Appearance.FontStyleDelta = System.Drawing.FontStyle.Bold;
    }

    /// <summary>
    /// Navigation is blocked while the current indicator fails validation. Otherwise the handle
    /// from _prevRowHandle becomes current and the view is rebuilt.
    /// </summary>
    private void btnPrevIndicator_Click(object sender, EventArgs e)
    {
        if (IsValid() == false)
        {
            return;
        }

        _rowHandle = _prevRowHandle;
        UpdateUI();
    }

    private void btnNextIndicator_Click(object sender, EventArgs e)
    {
        if (IsValid() == false)
        {
            return;
        }

        _rowHandle = _nextRowHandle;
        UpdateUI();
    }

    /// <summary>
    /// Calls EndEdit on the indicator, then has the model recompute with UpdateValues, so its
    /// derived values reflect the state after the call.
    /// </summary>
    public void Save()
    {
        _indicator.EndEdit();
        _model.UpdateValues();
    }

    /// <summary>
    /// Mirrors Save, using CancelEdit on the indicator followed by the same model refresh.
    /// </summary>
    public void Cancel()
    {
        _indicator.CancelEdit();
        _model.UpdateValues();
    }
    
    /// <summary>
    /// Open grid editors are closed first, so values still being typed in a cell are posted before
    /// the checks run.
    /// </summary>
    public bool IsValid()
    {
        if (gridViewCooperationPartners.IsEditing)
        {
            gridViewCooperationPartners.CloseEditor();
        }

        if (bandedGridViewStudyList.IsEditing)
        {
            bandedGridViewStudyList.CloseEditor();
        }

        // The top-level texts are checked before any type-specific rule. On failure the first tab
        // is selected, a message is shown and false is returned.
        if (IsBadTextLength(_indicator.Explanation) || IsBadTextLength(_indicator.PlannedActions))
        {
            mainTabControl.SelectedTabPageIndex = 0;
            var txt = "Der Text \"Begründung / Ursache\" bzw. \"Eingeleitete / geplante\r\nAktionen\" muss zwischen 30 und 500 Zeichen lang sein.";
            MessageBox.Show(this, txt, "Bitte den Text überprüfen", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        if (_indicator is KeyExpertiseIndicator expertiseIndicator)
        {
            return IsValidExpertiseIndicator(expertiseIndicator);
        }

        if (_indicator is Kn07_ShareOfStudyPatients kn07_model)
        {
            return IsValidStudiesAtKN07(kn07_model);
        }

        return true;
    }
    
    /// <summary>
    /// i counts the studies so the first offending row can be focused. The loop stops at the first
    /// study that fails.
    /// </summary>
    private bool IsValidStudiesAtKN07(Kn07_ShareOfStudyPatients ind)
    {
        var i = 0;
        foreach (var std in ind.Studies)
        {
            if (IsEmptyText(std, std.PartnerName) || IsEmptyText(std, std.NameOfStudy))
            {
                mainTabControl.SelectedTabPageIndex = 2;
                gridViewCooperationPartners.FocusedRowHandle = gridViewCooperationPartners.GetRowHandle(i);

                MessageBox.Show(this, "Die Angaben \"Verantwortlicher Kooperationspartner\" und \"Name der Studie\" müssen dokumentiert werden.", "Bitte die Angaben überprüfen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            i++;
        }

        return true;
    }

    /// <summary>
    /// Names are required only for a study with at least one of the four inclusion counts set. A
    /// study with every count null and an empty name passes.
    /// </summary>
    private bool IsEmptyText(StudyKN07Model std, string input)
    {
        if (std.IncludedAtOtherCenter_col6.HasValue || std.IncludedAtOtherLocation_col4.HasValue 
            || std.IncludedAtOwnLocation_col3.HasValue || std.IncludedFromOtherCenter_col5.HasValue)
        {
            if (String.IsNullOrWhiteSpace(input))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Each subindicator's texts are checked first, using the same 30 to 500 rule as the top level.
    /// After that come the sum checks for the numerator and the denominator.
    /// </summary>
    private bool IsValidExpertiseIndicator(KeyExpertiseIndicator ind)
    {
        var i = 0;
        foreach (var subindic in ind.SubIndicators)
        {
            if (IsBadTextLength(subindic.Explanation) || IsBadTextLength(subindic.PlannedActions))
            {
                mainTabControl.SelectedTabPageIndex = 1;
                gridViewCooperationPartners.FocusedRowHandle = gridViewCooperationPartners.GetRowHandle(i);

                var txt = "Der Text \"Begründung / Ursache\" bzw. \"Eingeleitete / geplante\r\nAktionen\" muss zwischen 30 und 500 Zeichen lang sein.";
                MessageBox.Show(this, txt, "Bitte den Text überprüfen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            i++;
        }

        //NumeratorValue
        if (ind.HasNumerator && !ind.HasCustomNumerator)
        {
            // Only computed numerators are checked. A null indicator numerator counts as 0, and
            // null sub-values are skipped. With numerator 10 and sub-values 4, null and 5, the sum
            // is 9, so the check fails. If every sub-value is null, isEmpty stays true and the
            // check passes.
            var countNumerator = ind.Numerator ?? 0;
            var sumSubNumerator = 0;
            var isEmpty = true;

            foreach (var subindic in ind.SubIndicators)
            {
                if (subindic.Numerator.HasValue)
                {
                    isEmpty = false;
                    sumSubNumerator += subindic.Numerator.Value;
                }
            }

            if (!isEmpty && sumSubNumerator != countNumerator)
            {
                mainTabControl.SelectedTabPageIndex = 1;

                // Without a denominator the number is a plain count, so the message speaks of a
                // total count instead of numerator values.
                var t = ind.HasDenominator ? $"Die Zählerwerte müssen in der Summe {countNumerator} ergeben" : $"Die Anzahl muss in Summe {countNumerator} ergeben";

                MessageBox.Show(this, t, "Bitte überprüfen Sie die Zahlen!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        //DenominatorValue
        if (ind.HasDenominator && !ind.HasCustomDenominator)
        {
            // Same rule for computed denominators. For example, sub-denominators 6 and 6 against a
            // denominator of 12 pass; an empty indicator denominator counts as 0.
            var countDenominator = ind.Denominator ?? 0;
            var sumSubDenominator = 0;
            var isEmpty = true;

            foreach (var subindic in ind.SubIndicators)
            {
                if (subindic.Denominator.HasValue)
                {
                    isEmpty = false;
                    sumSubDenominator += subindic.Denominator.Value;
                }
            }

            if (!isEmpty && sumSubDenominator != countDenominator)
            {
                mainTabControl.SelectedTabPageIndex = 1;
                var t = $"Die Nennerwerte müssen in der Summe {countDenominator} ergeben";
                MessageBox.Show(this, t, "Bitte überprüfen Sie die Zahlen!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        return true;
    }

    private void tbNumerator_TextChanged(object sender, EventArgs e)
    {
        // Setup assigns Text in code while _updatingUI is set. This guard, together with the
        // IsModified check, keeps those assignments from being written back as user input.
        if (_updatingUI)
        {
            return;
        }

        if (tbNumerator.IsModified == false || tbNumerator.ReadOnly || !tbNumerator.Enabled)
        {
            return;
        }

        int? numerator = null;

        // The text is trimmed before parsing, and anything that is not a whole number stores null.
        // For example, " 12 " gives 12, while "12a" or an empty box gives null.
        if (Int32.TryParse(tbNumerator.Text.Trim(), out var value))
        {
            numerator = value;
        }

        _indicator.SetNumerator(numerator);

        // Null-conditional here, unlike Save and Cancel, so typing while no model is set does not
        // throw.
        _model?.UpdateValues();

        UpdateLabels();
        UpdateNotNumeratorText();
    }

    private void memoCause_TextChanged(object sender, EventArgs e)
    {
        if (_updatingUI)
        {
            return;
        }
        // Both memo texts are read and trimmed on every change, so the indicator holds the current
        // text of both boxes whichever one changed.
        _indicator.Explanation = memoCause.Text.Trim();
        _indicator.PlannedActions = memoPlan.Text.Trim();

        UpdateMemoCharCount();
    }
    
    private void UpdateMemoCharCount()
    {
        // The counts shown are the lengths of the trimmed values stored on the indicator, not the
        // raw memo text.
        var txt = _indicator.Explanation;
        lblCharsCause.Text = $"{txt.Length} Zeichen";
        UpdateCharLabel(lblCharsCause, IsBadTextLength(txt));

        txt = _indicator.PlannedActions;
        lblCharsPlan.Text = $"{txt.Length} Zeichen";
        UpdateCharLabel(lblCharsPlan, IsBadTextLength(txt));
    }

    private void UpdateCharLabel(SimpleLabelItem lbl, bool isBadTextLength)
    {
        lbl.AppearanceItemCaption.ForeColor = isBadTextLength ? System.Drawing.Color.Red : System.Drawing.Color.Black;
        lbl.AppearanceItemCaption.FontStyleDelta = isBadTextLength ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular;
    }
    /// <summary>
    /// An empty text is accepted. Any other text must be 30 to 500 characters long, inclusive: 29
    /// is bad, 30 and 500 are fine, 501 is bad.
    /// </summary>
    private bool IsBadTextLength(string txt)
    {
        if (txt.Length == 0)
        {
            return false;
        }

        return txt.Length < 30 || txt.Length > 500;
    }

    private void toolTipController1_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
    {
        DevExpress.Utils.ToolTipControlInfo ti = null;

        // Only the numerator box gets a custom tooltip. For any other control, e.Info is left as
        // it was.
        if (e.SelectedControl != tbNumerator)
        {
            return;
        }

        // These indicators compute their numerator as a total from per-provider entries, so the
        // tooltip points the user to that tab.
        if (_indicator is Kn08a_FlexibleBronchoscopy || 
            _indicator is Kn08b_EBUSwithTBNA || 
            _indicator is Kn09_InterventionalBronchoscopy || 
            _indicator is Kn18_ThoracicRadiotherapy || 
            _indicator is Kn20_PathologyReports)
        {
            var ctrl = e.SelectedControl;
            var tt = "Die Gesamtanzahl wird nach Dokumentation der Anzahl der einzelnen Leistungserbringer/Kooperationspartner (siehe Reiter \"Leistungserbringer/Kooperationspartner\") berechnet.";
            ti = new DevExpress.Utils.ToolTipControlInfo(ctrl, tt);
        }

        // KN07 computes its numerator from the documented studies, so its tooltip points to the
        // study list tab instead.
        if (_indicator is Kn07_ShareOfStudyPatients)
        {
            var ctrl = e.SelectedControl;
            var tt = "Der Zähler wird nach der Dokumentation der einzelnen Studien (siehe Reiter „Liste der Studien“) berechnet.";
            ti = new DevExpress.Utils.ToolTipControlInfo(ctrl, tt);
        }
        
        // e.Info is replaced only when one of the branches above built a tooltip.
        if (ti != null)
        {
            e.Info = ti;
        }
    }

    protected override void Dispose(bool disposing)
    {
        // Disposes the designer component container, then lets the base class dispose the control
        // and its children.
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }
}

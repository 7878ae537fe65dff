/*
 * Builds the explanation and planned-action text shown for an indicator and chooses the label and
 * visibility of its numerator. For the expertise indicator types listed in
 * IsKeyExpertiseController, the text is gathered from the sub-indicators and the memo editor is
 * locked; for all other indicators, the indicator's own text is shown and the editor stays
 * editable.
 */
using System.Text;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators.SubIndicators;

namespace OncoBox2.Features.Lunge.Indicators.UI;

public partial class UcIndicatorView : XtraUserControl
{
    private string BuildExplaination(KeyIndicatorBase indicator)
    {
        StringBuilder stringBuilder = new StringBuilder();
        if (IsKeyExpertiseController(indicator))
        {
            if (indicator is KeyExpertiseIndicator keyExpertiseIndicator)
            {
                // Each non-blank sub-indicator explanation becomes one line, and the final Trim
                // drops the trailing line break.
                foreach (KeySubindicatorBase subIndicator in keyExpertiseIndicator.SubIndicators)
                {
                    if (!string.IsNullOrWhiteSpace(subIndicator.Explanation))
                    {
                        stringBuilder.AppendLine(subIndicator.Explanation);
                    }
                }
                // Locked because the shown text is assembled from several sub-indicators and has
                // no single field to store an edit.
                memoCause.ReadOnly = true;
                memoCause.Enabled = false;
            }
        }
        else
        {
            memoCause.ReadOnly = false;
            memoCause.Enabled = true;
            stringBuilder.Append(indicator.Explanation ?? string.Empty);
        }
        return stringBuilder.ToString().Trim();
    }

    /// <summary>
    /// Mirrors BuildExplaination for PlannedActions, locking or unlocking memoPlan instead of
    /// memoCause.
    /// </summary>
    private string BuildPlannedAction(KeyIndicatorBase indicator)
    {
        StringBuilder stringBuilder = new StringBuilder();
        if (IsKeyExpertiseController(indicator))
        {
            if (indicator is KeyExpertiseIndicator keyExpertiseIndicator)
            {
                foreach (KeySubindicatorBase subIndicator in keyExpertiseIndicator.SubIndicators)
                {
                    if (!string.IsNullOrWhiteSpace(subIndicator.PlannedActions))
                    {
                        stringBuilder.AppendLine(subIndicator.PlannedActions);
                    }
                }
                memoPlan.ReadOnly = true;
                memoPlan.Enabled = false;
            }
        }
        else
        {
            memoPlan.ReadOnly = false;
            memoPlan.Enabled = true;
            stringBuilder.Append(indicator.PlannedActions ?? string.Empty);
        }
        return stringBuilder.ToString().Trim();
    }

    /// <summary>
    /// Five indicator types whose texts come from their sub-indicators rather than from the
    /// indicator itself.
    /// </summary>
    internal static bool IsKeyExpertiseController(KeyIndicatorBase indicator)
    {
        return indicator is Kn08a_FlexibleBronchoscopy
                || indicator is Kn08b_EBUSwithTBNA
                || indicator is Kn09_InterventionalBronchoscopy
                || indicator is Kn18_ThoracicRadiotherapy
                || indicator is Kn20_PathologyReports;
    }

    private string NumeratorDescriptionTextKey()
    {
        // Kn07 and indicators without a denominator get the count label; all others get the
        // numerator label.
        if (_indicator is Kn07_ShareOfStudyPatients)
        {
            // Anzahl STUDIEN (statt Anzahl Patienten bei anderen Kennzahlen):
            return "<b><u>Anzahl:</b></u>";
        }

        if (!_indicator.HasDenominator)
        {
            // Anzahl Patienten:
            return "<b><u>Anzahl:</b></u>";
        }

        // Zähler:
        return "<b><u>Zähler:</b></u>";
    }

    private void ConfigNumerator(LayoutControlItem layoutControlItem)
    {
        layoutControlItem.Visibility = (_indicator.HasNumerator ? LayoutVisibility.Always : LayoutVisibility.Never);
    }
}

/*
 * Shows German explanatory tooltips over two DevExpress grids and one layout item. Attach gives a
 * single ToolTipController to the upper banded grid, the middle grid and the layout control,
 * assigns the layout item a fixed text, and subscribes one GetActiveObjectInfo handler. That
 * handler routes each hover request, by the control under the mouse, to a per-grid method. The
 * method hit-tests the mouse position and fills e.Info with one of the text constants when a known
 * band header, column header or description cell is hit. If nothing matches, e.Info stays unset
 * and no tooltip appears; each call to Attach adds a further handler to the controller.
 */
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using OncoBox2.Features.Brust.BasicData.Models;

namespace OncoBox2.Features.Brust.BasicData.UI;

internal static class BasicDataToolTips
{
    #region Tooltip text constants

    /// <summary>
    /// Each constant is a tooltip body, and its embedded \r\n sequences decide where the displayed
    /// text breaks into lines.
    /// </summary>
    private const string TumorStatus =
        "Angabe des Tumorstatus, der je nach Therapie pathologisch (pT, pN, pM) oder klinisch (cT, cN, cM) sein kann.\r\n" +
        "Beispiele:\r\na) operierter, nicht neoadjuvanter vorbehandelter Fall: Angabe pathologischer Tumorstatus (pT)\r\n" +
        "b) neoadjuvant vorbehandelter und operierter Fall oder ein nicht operierter Fall oder ein Fall mit pT0\r\n    nach Biopsie und Nachresektion: klinischer Tumorstatus (cT)";

    private const string Nplus =
        "Primärtumor weder klinisch noch pathologisch nachweisbar bei positiven Lymphknoten und ohne primärer Metastasierung.";

    private const string M1 =
        "Primärtumor weder klinisch noch pathologisch nachweisbar bei negativen oder positiven Lymphknoten und mit primärer Metastasierung.";

    /// <summary>
    /// Gesamt is used twice: on the upper grid's gbAll band header and on the middle grid's
    /// PrimaryCasesTotal column header.
    /// </summary>
    private const string Gesamt =
        "Die Summe der nach Tumorstadien stratifizierten Primärfälle muss mit den Primärfällen, die aus den\r\n" +
        "einseitig bzw. beidseitig erkrankten Patienten errechnet wurden, übereinstimmen.";

    private const string Primaerfaelle =
        "Pro Patientin/ Patient können maximal 2 Primärfälle gezählt werden (max. 1 Fall pro Brust).\r\n" +
        "Weitere neue Tumoren innerhalb einer bereits erkrankten Brust (auch wenn diese histologisch eindeutig\r\n" +
        "vom Primärtumor abgrenzbar sind) stellen keinen neuen/ zusätzlichen Primärfall dar.";

    private const string PrimaerfaelleNeoadjuvant =
        "Pat. mit ED im Kennzahlenjahr, die bis zur Einreichung des Datenblattes nicht operiert sind u. bei Einreichung\r\n" +
        "des Datenblattes eine präoperative o. neoadjuvante Therapie mit geplanter OP erhalten entsp. Empfehlung TK.";

    private const string OperationType =
        "Bei einer Mastektomie mit vorangegangener BET innerhalb einer Brust wird diese als Mastektomie angegeben.\r\n" +
        "Bei der Korrelation der T-Stadien mit der Operationsart (BET / Mastektomie) werden Besonderheiten der\r\n" +
        "neoadjuvanten Therapie nicht berücksichtigt (Grundlage ist der prätherapeutische cT-Status, nicht (y)pT).";

    private const string OperiertePrimaerfaelleNeoadjuvant =
        "Die kurzzeitige (3 Wo) präoperative Gabe von Tamoxifen oder AI zur Testung einer endokrinen Sensitivität\r\n" +
        "wird nicht als neoadjuvante Therapie gewertet.";

    private const string Einseitig =
        "Einseitig: Primärpatientin oder -patient, bei der/ dem im Kennzahlenjahr ein Mammakarzinom\r\n" +
        "in einer Brust (links oder rechts) diagnostiziert wurde.";

    private const string Beidseitig =
        "metachron = Diagnosedatum ≥ 93 Tage nach Diagnosedatum der Primärerkrankung innerhalb des Kennzahlenjahres;\r\n" +
        "synchron = Primärpatientin oder-patient, bei der/ dem im Kennzahlenjahr in der linken als auch in der rechten\r\n" +
        "Brust Mammakarzinome innerhalb von 92 tagen nach Diagnosestellung der Primärerkrankung diagnostiziert und\r\n" +
        "gemeinsam therapiert wurden (Hinweis zur Situation bei synchroner, aber kalenderjahresübergreifender\r\n" +
        "Diagnose/ Therapie z.B. im Dezember 2025 und Januar 2026: Zuordnung beider Fälle und der Patientin/\r\n" +
        "des Patienten zu 2025).";

    /// <summary>
    /// This text never passes through the GetActiveObjectInfo handler; Attach sets it directly on
    /// the layout item's OptionsToolTip.
    /// </summary>
    private const string OPEingriffe =
        "Angegeben wird pro Körperseite (rechts/ links) jede Operation, bei der mindestens einer der aufgeführten\r\n" +
        "OPS-Codes dokumentiert wurde. (https://www.g-ba.de/richtlinien/5/)";

    #endregion

    #region Band/column identifiers

    // Identifiers used to tell which band of the panel the mouse hit.
    private const string BandTopPrimary = "gbTopPrimary";
    /// <summary>
    /// These strings must equal the bands' Name values exactly, because a band whose name differs
    /// hits the null arm of the switch and silently gets no tooltip.
    /// </summary>
    private const string BandNplusSub   = "gb_Nplus_u";
    private const string BandM1Sub      = "gb_M1_u";
    private const string BandAll        = "gbAll";

    #endregion

    public static void Attach(
        ToolTipController controller,
        DevExpress.XtraGrid.GridControl upperGrid,
        BandedGridView upperView,
        DevExpress.XtraGrid.GridControl middleGrid,
        GridView middleView,
        LayoutControl layout,
        BaseLayoutItem opEingriffeItem)
    {
        // All three controls must use this controller, or their hover requests would never reach
        // the handler subscribed below.
        upperGrid.ToolTipController = controller;
        middleGrid.ToolTipController = controller;
        layout.ToolTipController = controller;
        opEingriffeItem.OptionsToolTip.ToolTip = OPEingriffe;

        controller.GetActiveObjectInfo += (s, e) =>
        {
            // Requests from any other control, including the layout control, match neither grid
            // and fall through without setting e.Info.
            if (Equals(e.SelectedControl, upperGrid))
            {
                SetUpperGridToolTip(upperView, e);
                return;
            }
            if (Equals(e.SelectedControl, middleGrid))
            {
                SetMiddleGridToolTip(middleView, e);
                return;
            }
        };
    }

    private static void SetUpperGridToolTip(
        BandedGridView view,
        ToolTipControllerGetActiveObjectInfoEventArgs e)
    {
        // ControlMousePosition is in the grid's own coordinates, which is what CalcHitInfo
        // expects.
        var hitInfo = view.CalcHitInfo(e.ControlMousePosition);
        if (hitInfo is null) return;

        // ── Band-header tooltips ──────────────────────────────────────────
        if (hitInfo.InBandPanel && hitInfo.Band is not null)
        {
            // Identify the band by its Name.
            string? toolTip = hitInfo.Band.Name switch
            {
                BandTopPrimary => TumorStatus,
                BandNplusSub   => Nplus,
                BandM1Sub      => M1,
                BandAll        => Gesamt,
                _              => null,
            };
            // A band-panel hit returns even when no tooltip was found, so it can never reach the
            // cell checks below.
            if (toolTip is not null)
            {
                // The band name in the object key makes the controller treat each band as a
                // separate object, so moving from one band to another replaces the tooltip.
                e.Info = new ToolTipControlInfo("bandToolTip_" + hitInfo.Band.Name, toolTip);
            }
            return;
        }

        // ── Cell tooltips ─────────────────────────────────────────────────
        if (!hitInfo.InRowCell || hitInfo.Column is null) return;

        // Dispatch by column FieldName + DescriptionText.
        if (view.GetRow(hitInfo.RowHandle) is not BDUpperRow row) return;

        string? cellToolTip = null;
        if (hitInfo.Column.FieldName == "DescriptionText")
        {
            // Rows are recognised by their exact display text, markup tags included, so any change
            // to a row caption in the data must be repeated here or that tooltip disappears.
            if (row.DescriptionText == "<br><b>Primärfälle</b><br><nbsp>")
            {
                cellToolTip = Primaerfaelle;
            }
            else if (row.DescriptionText == "<nbsp><nbsp><nbsp><nbsp>Mit BET"
                  || row.DescriptionText == "<nbsp><nbsp><nbsp><nbsp>Mit Mastektomien")
            {
                // The two rows for the operation types share one tooltip.
                cellToolTip = OperationType;
            }
            else if (row.DescriptionText ==
                     "<b>davon Primärfälle mit neoadjuvanter o. präoperative" + "r<br>systemischer Therapie mit geplanter OP" + "<br>(Bsp.: 12/24 ED, 1-6/25 neoadj. Th., Audit 7/25)</b>")
            {
                cellToolTip = PrimaerfaelleNeoadjuvant;
            }
            else if (row.DescriptionText ==
                     "davon operierte Primärfälle" + "\r\nmit neoadjuvanter oder präoperativer systemischer Therapie")
            {
                cellToolTip = OperiertePrimaerfaelleNeoadjuvant;
            }
        }

        if (cellToolTip is null) return;

        // The key uses only the row handle, since only DescriptionText cells get this far; the
        // tooltip is redrawn only when the pointer moves to another row.
        e.Info = new ToolTipControlInfo(
            "rowToolTip_" + hitInfo.RowHandle.ToString(),
            cellToolTip);
    }

    private static void SetMiddleGridToolTip(
        GridView view,
        ToolTipControllerGetActiveObjectInfoEventArgs e)
    {
        // This method has no null check on hitInfo, unlike the upper grid's. A hit without a
        // column, such as empty grid area, leaves at the next line.
        GridHitInfo hitInfo = view.CalcHitInfo(e.ControlMousePosition);
        if (hitInfo.Column is null) return;

        // ── Column-header tooltip ─────────────────────────────────────────
        if (hitInfo.InColumn)
        {
            // Only the PrimaryCasesTotal header has a tooltip, and any other header hit returns
            // without one.
            if (hitInfo.Column.FieldName == "PrimaryCasesTotal")
            {
                e.Info = new ToolTipControlInfo(
                    "middleColToolTip_" + hitInfo.Column.FieldName,
                    Gesamt);
            }
            return;
        }

        // ── Cell tooltip ──────────────────────────────────────────────────
        if (!hitInfo.InRowCell) return;
        // Cells outside the DescriptionText column never get a tooltip, even on matching rows.
        if (hitInfo.Column.FieldName != "DescriptionText") return;

        if (view.GetRow(hitInfo.RowHandle) is not BDMiddleRow row) return;

        string? toolTip = null;
        // The comparisons are exact and case-sensitive, so "Einseitig" with a capital letter would
        // not match.
        if (row.DescriptionText == "einseitig") toolTip = Einseitig;
        else if (row.DescriptionText == "beidseitig (synchron/metachron)") toolTip = Beidseitig;

        if (toolTip is null) return;

        // The key prefix differs from the upper grid's "rowToolTip_", so equal row handles in the
        // two grids give different keys.
        e.Info = new ToolTipControlInfo(
            "middleRowToolTip_" + hitInfo.RowHandle.ToString(),
            toolTip);
    }
}

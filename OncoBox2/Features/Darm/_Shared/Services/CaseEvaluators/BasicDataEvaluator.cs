/*
 * Derives the row flags of the basic data table from a case overview and its raw XML case. Each
 * flag pairs one case category with a test, either on the first qualifying surgical group or on
 * the case's full lists of operations, radiotherapies and systemic therapies. Evaluate looks up
 * the first operative-or-TVE group once and passes it to the surgery-based checks. It computes
 * every flag into a local and then writes them all onto caseOverview.BasicData. It relies on the
 * case category, the scope (IsKolon, IsRektum) and the primary-case state already being set on the
 * overview, and it hands the group tests to SurgeryGroupUtil.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Darm._Shared.Constants;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.UICCEvaluators;
using OncoBox2.Features.Darm._Shared.Services.Util;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators;

public class BasicDataEvaluator : ICaseEvaluator
{
    public int Priority => 25;

    /// <summary>
    /// Every flag is assigned on every path, including false for categories that do not match, so
    /// no value from an earlier evaluation of the same overview survives.
    /// </summary>
    public void Evaluate(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        var basicData = caseOverview.BasicData;

        // all the following are calculated first and then assigned to the properties of CaseClinicalData
        var firstSurgicalGroup = GetFirstSurgicalGroupWithOperativOrTVE(caseOverview);
        // o to r share the same group: for category ONV, ONN, R or RWW, the flag is true only when
        // the first operative-or-TVE group passes the elective-resection test. At most one of them
        // can be true, because each requires a different category.
        var o = SpD_ONV(caseOverview, firstSurgicalGroup);
        var p = SpD_ONN(caseOverview, firstSurgicalGroup);
        var q = SpD37_R(caseOverview, firstSurgicalGroup);
        var r = SpD38_RWW(caseOverview, firstSurgicalGroup);
        // The IsRektum guard short-circuits, so for colon or any other scope the TVE checks never
        // run and s to v stay false.
        var s = caseOverview.IsRektum && SpE_ONV_Rektum(caseOverview, firstSurgicalGroup);
        var t = caseOverview.IsRektum && SpE_ONN_Rektum(caseOverview, firstSurgicalGroup);
        var u = caseOverview.IsRektum && SpE37_R_Rektum(caseOverview, firstSurgicalGroup);
        var v = caseOverview.IsRektum && SpE38_RWW_Rektum(caseOverview, firstSurgicalGroup);
        // w and x apply the general emergency test, while z applies the emergency-resection test
        // for RWW whatever the scope.
        var w = SpF_ONV(caseOverview, firstSurgicalGroup);
        var x = SpF_ONN(caseOverview, firstSurgicalGroup);
        // For category R the emergency test depends on the scope: colon cases need an emergency
        // resection, rectum cases any emergency group, and a case that is neither colon nor rectum
        // gets false.
        var y = caseOverview.IsKolon ? SpF37_R_Kolon(caseOverview, firstSurgicalGroup) : caseOverview.IsRektum ? SpF37_R_Rektum(caseOverview, firstSurgicalGroup) : false;
        var z = SpF38_RWW(caseOverview, firstSurgicalGroup);
        // From aa onward the flags ignore the surgical group and inspect every operation and
        // therapy of the case.
        var aa = SpG_E(caseOverview);
        var ab = SpG37_R(caseOverview);
        var ac = SpH_NO(caseOverview);
        var ad = SpH37_R(caseOverview);
        var ae = SpI_WW(caseOverview);
        var af = SpJ_NO(caseOverview);
        var ag = SpJ37_R(caseOverview);

        // now they are assigned to the class
        basicData.IsResection_ONV = o;
        basicData.IsResection_ONN = p;
        basicData.IsResection_R = q;
        basicData.IsResection_RWW = r;
        basicData.IsTve_ONV = s;
        basicData.IsTve_ONN = t;
        basicData.IsTve_R = u;
        basicData.IsTve_RWW = v;
        basicData.IsEmergency_ONV = w;
        basicData.IsEmergency_ONN = x;
        basicData.IsEmergency_R = y;
        basicData.IsEmergency_RWW = z;
        basicData.IsEndoscopic_E = aa;
        basicData.IsEndoscopic_R = ab;
        basicData.IsPalliative_NO = ac;
        basicData.IsPalliative_R = ad;
        basicData.IsWatchAndWait_WW = ae;
        basicData.IsNeoadjuvant_NO = af;
        basicData.IsNeoadjuvant_R = ag;
        // Non-primary cases get false on every UICC row because the IsPrimaryCase check
        // short-circuits before UICCUtil is called.
        basicData.IsRow_Primary = caseOverview.IsPrimaryCase;
        basicData.IsRow_PrimaryUiccI = caseOverview.IsPrimaryCase && UICCUtil.IsUiccI(caseOverview);
        basicData.IsRow_PrimaryUiccII = caseOverview.IsPrimaryCase && UICCUtil.IsUiccII(caseOverview);
        basicData.IsRow_PrimaryUiccIII = caseOverview.IsPrimaryCase && UICCUtil.IsUiccIII(caseOverview);
        basicData.IsRow_PrimaryUiccIV = caseOverview.IsPrimaryCase && UICCUtil.IsUiccIV(caseOverview);
        basicData.IsRow_PrimaryUiccOther = caseOverview.IsPrimaryCase && UICCUtil.IsUicc_Other_Or_Unknown(caseOverview);
        // This row covers both R and RWW, so an RWW case is flagged both here and in the regrowth
        // row.
        basicData.IsRow_Rezidiv = caseOverview.CaseCategory == DarmCaseCategory.R || caseOverview.CaseCategory == DarmCaseCategory.RWW;
        basicData.IsRow_RegrowthWW = caseOverview.CaseCategory == DarmCaseCategory.RWW;
        basicData.IsRow_Fernmetastase = caseOverview.CaseCategory == DarmCaseCategory.F;
        // Reads the two flags assigned just above, so these assignments must stay in this order. A
        // case counts in the total when it is primary, R, RWW or F.
        basicData.IsRow_PatGesamt = caseOverview.IsPrimaryCase || basicData.IsRow_Rezidiv || basicData.IsRow_Fernmetastase;

        // Colon and rectum use different anchor groups: colon looks up GetFirstOperativeGroup,
        // while rectum reuses the operative-or-TVE group fetched at the top of the method.
        if (caseOverview.IsKolon)
        {
            var firstSurgicalGroupOperative = GetFirstSurgicalGroupWithOperativ(caseOverview);
            var ah = SpK42_OperativeExpertise_Kolon(caseOverview, firstSurgicalGroupOperative);
            basicData.IsOperativeExpertise = ah;
            // The date comes from the same group that decided the flag. With no group, the
            // null-conditional makes it null, and it is also null when FromXmlDate yields no
            // value.
            basicData.OperativeExpertiseOpDate = firstSurgicalGroupOperative?.OP_Datum.FromXmlDate();
        }
        else if (caseOverview.IsRektum)
        {
            var ah = SpK42_OperativeExpertise_Rektum(caseOverview, firstSurgicalGroup);
            basicData.IsOperativeExpertise = ah;
            basicData.OperativeExpertiseOpDate = firstSurgicalGroup?.OP_Datum.FromXmlDate();
        }
        else
        {
            // no operative expertise for other scopes
            basicData.IsOperativeExpertise = false;
            basicData.OperativeExpertiseOpDate = null;
        }
    }

    // Operatives Vorgehen und Endoskopie: ONV
    private static bool SpD_ONV(CaseOverview c, OncoBoxDarmPatientFallOperation? firstSurgicalGroup)
    {
        return c.CaseCategory == DarmCaseCategory.ONV && IsElectiveResection(firstSurgicalGroup);
    }

    // Operatives Vorgehen und Endoskopie: ONN
    private static bool SpD_ONN(CaseOverview c, OncoBoxDarmPatientFallOperation? firstSurgicalGroup)
    {
        return c.CaseCategory == DarmCaseCategory.ONN && IsElectiveResection(firstSurgicalGroup);
    }

    // Operatives Vorgehen und Endoskopie: R
    private static bool SpD37_R(CaseOverview c, OncoBoxDarmPatientFallOperation? firstSurgicalGroup)
    {
        // Unlike the ONV, ONN and RWW variants, the R variants here and below check the group for
        // null first, so a missing group gives false without reaching SurgeryGroupUtil.
        return c.CaseCategory == DarmCaseCategory.R && firstSurgicalGroup != null && IsElectiveResection(firstSurgicalGroup);
    }

    // Operatives Vorgehen und Endoskopie: RWW
    private static bool SpD38_RWW(CaseOverview c, OncoBoxDarmPatientFallOperation? firstSurgicalGroup)
    {
        return c.CaseCategory == DarmCaseCategory.RWW && IsElectiveResection(firstSurgicalGroup);
    }

    // Transanale endoskopische Operation (TEMS und TAMIS, „TVE“) (nur Rektumkarzinome): ONV
    private static bool SpE_ONV_Rektum(CaseOverview c, OncoBoxDarmPatientFallOperation? firstSurgicalGroup)
    {
        return c.CaseCategory == DarmCaseCategory.ONV && IsElectiveTve(firstSurgicalGroup);
    }

    // Transanale endoskopische Operation (TEMS und TAMIS, „TVE“) (nur Rektumkarzinome): ONN
    private static bool SpE_ONN_Rektum(CaseOverview c, OncoBoxDarmPatientFallOperation? firstSurgicalGroup)
    {
        return c.CaseCategory == DarmCaseCategory.ONN && IsElectiveTve(firstSurgicalGroup);
    }

    // Transanale endoskopische Operation (TEMS und TAMIS, „TVE“) (nur Rektumkarzinome): R
    private static bool SpE37_R_Rektum(CaseOverview c, OncoBoxDarmPatientFallOperation? firstSurgicalGroup)
    {
        return c.CaseCategory == DarmCaseCategory.R && firstSurgicalGroup != null && IsElectiveTve(firstSurgicalGroup);
    }

    // Transanale endoskopische Operation (TEMS und TAMIS, „TVE“) (nur Rektumkarzinome): RWW
    private static bool SpE38_RWW_Rektum(CaseOverview c, OncoBoxDarmPatientFallOperation? firstSurgicalGroup)
    {
        return c.CaseCategory == DarmCaseCategory.RWW && IsElectiveTve(firstSurgicalGroup);
    }

    // Notfallbehandlung und Palliation: ONV
    private static bool SpF_ONV(CaseOverview c, OncoBoxDarmPatientFallOperation? firstSurgicalGroup)
    {
        return c.CaseCategory == DarmCaseCategory.ONV && IsEmergency(firstSurgicalGroup);
    }

    // Notfallbehandlung und Palliation: ONN
    private static bool SpF_ONN(CaseOverview c, OncoBoxDarmPatientFallOperation? firstSurgicalGroup)
    {
        return c.CaseCategory == DarmCaseCategory.ONN && IsEmergency(firstSurgicalGroup);
    }

    // Notfallbehandlung und Palliation: R (Kolon)
    private static bool SpF37_R_Kolon(CaseOverview c, OncoBoxDarmPatientFallOperation? firstSurgicalGroup)
    {
        return c.CaseCategory == DarmCaseCategory.R && firstSurgicalGroup != null && IsEmergencyResection(firstSurgicalGroup);
    }

    // Notfallbehandlung und Palliation: R (Rektum)
    private static bool SpF37_R_Rektum(CaseOverview c, OncoBoxDarmPatientFallOperation? firstSurgicalGroup)
    {
        return c.CaseCategory == DarmCaseCategory.R && firstSurgicalGroup != null && IsEmergency(firstSurgicalGroup);
    }

    // Notfallbehandlung und Palliation: RWW
    private static bool SpF38_RWW(CaseOverview c, OncoBoxDarmPatientFallOperation? firstSurgicalGroup)
    {
        return c.CaseCategory == DarmCaseCategory.RWW && IsEmergencyResection(firstSurgicalGroup);
    }

    // Rein endoskopisch: E
    private static bool SpG_E(CaseOverview c)
    {
        // Any dated operation anywhere in the case with an endoscopic OPS code is enough; category
        // E needs nothing else.
        return c.CaseCategory == DarmCaseCategory.E && HasEndoscopicCode(c);
    }

    // Rein endoskopisch: R
    private static bool SpG37_R(CaseOverview c)
    {
        // For R, an endoscopic code counts only if no operation at all carries a code from the
        // operative-or-TVE list, checked without regard to dates.
        return c.CaseCategory == DarmCaseCategory.R && HasEndoscopicCode(c) && HasNoSurgeryWithOperativ_TVE(c);
    }

    // Palliation: NO
    private static bool SpH_NO(CaseOverview c)
    {
        // NO passes false, so a radiotherapy with intention "O" blocks this flag but is tolerated
        // in the R variant below.
        return c.CaseCategory == DarmCaseCategory.NO && IsPalliative(c, false);
    }

    // Palliation: R
    private static bool SpH37_R(CaseOverview c)
    {
        // R cases must have no operation with a code from Operativ_TVE_EndoskopischList before the
        // palliation test is applied.
        return c.CaseCategory == DarmCaseCategory.R && HasNoSurgeryWithOperativ_TVE_Endoskopisch(c) && IsPalliative(c, true);
    }

    // Watch and Wait: WW
    private static bool SpI_WW(CaseOverview c)
    {
        // Watch and wait depends on the category alone, with no therapy or operation check.
        return c.CaseCategory == DarmCaseCategory.WW;
    }

    // „Neoadjuvant“, ohne Chirurgie: NO
    private static bool SpJ_NO(CaseOverview c)
    {
        return c.CaseCategory == DarmCaseCategory.NO && IsNeoadjuvantPreopSystemic(c);
    }

    // „Neoadjuvant“, ohne Chirurgie: R
    private static bool SpJ37_R(CaseOverview c)
    {
        return c.CaseCategory == DarmCaseCategory.R && HasNoSurgeryWithOperativ_TVE_Endoskopisch(c) && IsNeoadjuvantPreopSystemic(c);
    }

    // Operative Expertise: Kolon
    private static bool SpK42_OperativeExpertise_Kolon(CaseOverview c, OncoBoxDarmPatientFallOperation? firstSurgicalGroupWithOperativ)
    {
        // True for ONN, ONV or R when a first operative group exists; colon cases with category
        // RWW are never counted here.
        return
            (c.CaseCategory == DarmCaseCategory.ONN || c.CaseCategory == DarmCaseCategory.ONV || c.CaseCategory == DarmCaseCategory.R)
            && firstSurgicalGroupWithOperativ != null
            ;
    }

    // Operative Expertise: Rektum
    private static bool SpK42_OperativeExpertise_Rektum(CaseOverview c, OncoBoxDarmPatientFallOperation? firstSurgicalGroupWithOperativOrTVE)
    {
        // Rectum adds RWW to the accepted categories and tests the operative-or-TVE group passed
        // in from Evaluate.
        return (c.CaseCategory == DarmCaseCategory.ONN
                || c.CaseCategory == DarmCaseCategory.ONV
                || c.CaseCategory == DarmCaseCategory.R
                || c.CaseCategory == DarmCaseCategory.RWW)
               && firstSurgicalGroupWithOperativOrTVE != null;
    }

    /// <summary>
    /// These four wrappers forward to SurgeryGroupUtil unchanged, so changing a surgical test there
    /// changes every row above that calls it.
    /// </summary>
    private static bool IsElectiveResection(OncoBoxDarmPatientFallOperation? group)
    {
        return SurgeryGroupUtil.IsElectiveResection(group);
    }

    private static bool IsElectiveTve(OncoBoxDarmPatientFallOperation? group)
    {
        return SurgeryGroupUtil.IsElectiveTve(group);
    }

    private static bool IsEmergency(OncoBoxDarmPatientFallOperation? group)
    {
        return SurgeryGroupUtil.IsEmergency(group);
    }

    private static bool IsEmergencyResection(OncoBoxDarmPatientFallOperation? group)
    {
        return SurgeryGroupUtil.IsEmergencyResection(group);
    }

    private static bool HasEndoscopicCode(CaseOverview caseOverview)
    {
        // Undated operations are ignored: an operation whose date FromXmlDate cannot read does not
        // count, even with an endoscopic code.
        return caseOverview.OriginalXmlData.Operation.Any(op => op.OP_Datum.FromXmlDate().HasValue 
                                                                && OpsValueChecker.ValidOperationGroup(op, OPSCodes.EndoskopischList, x => x.OPS));
    }

    private static bool IsPalliative(CaseOverview caseOverview, bool allowLocalCurativeOligometastasis)
    {
        // At least one dated radiotherapy or systemic therapy must carry intention "P" with an
        // accepted position relative to surgery. With no therapies at all this is false.
        var hasPalliativeTherapy =
            caseOverview.OriginalXmlData.Strahlentherapie.Any(s => s.Strahlentherapie_Beginn.FromXmlDate().HasValue && s.Strahlentherapie_Intention == "P" && IsValidStrahlentherapie_Stellung_OP(s)) ||
            caseOverview.OriginalXmlData.Systemtherapie.Any(s => s.Systemtherapie_Beginn.FromXmlDate().HasValue && s.Systemtherapie_Intention == "P" && IsValidSystemtherapie_Stellung_OP(s));

        // Every therapy, dated or not, must also have an accepted intention or none, and All is
        // true on empty lists. Example: a dated radiotherapy with intention "P" and position "A"
        // satisfies the first part, but an added systemic therapy with intention "K" fails this
        // part, so the case is not palliative.
        var otherTherapiesSatisfied =
            caseOverview.OriginalXmlData.Strahlentherapie.All(s => IsValidStrahlentherapie_Intention(s, allowLocalCurativeOligometastasis)) &&
            caseOverview.OriginalXmlData.Systemtherapie.All(s => IsValidSystemtherapie_Intention(s));

        return hasPalliativeTherapy && otherTherapiesSatisfied;
    }

    private static bool IsValidStrahlentherapie_Stellung_OP(OncoBoxDarmPatientFallStrahlentherapie s)
    {
        // The accepted positions include "Z", which the systemic-therapy list below lacks; a null,
        // empty or blank value is accepted as well.
        if (new List<string> { "O", "A", "I", "Z", "S" }.Contains(s.Strahlentherapie_Stellung_OP) 
            || string.IsNullOrWhiteSpace(s.Strahlentherapie_Stellung_OP))
        {
            return true;
        }

        return false;
    }

    private static bool IsValidSystemtherapie_Stellung_OP(OncoBoxDarmPatientFallSystemtherapie s)
    {
        if (new List<string> { "O", "A", "I", "S" }.Contains(s.Systemtherapie_Stellung_OP) 
            || string.IsNullOrWhiteSpace(s.Systemtherapie_Stellung_OP))
        {
            return true;
        }

        return false;
    }

    private static bool IsValidStrahlentherapie_Intention(OncoBoxDarmPatientFallStrahlentherapie s, bool allowLocalCurativeOligometastasis)
    {
        // A fresh list is built on each call, so adding "O" for one call does not carry over to
        // later calls.
        var list = new List<string> { "P", "S", "X" };

        if(allowLocalCurativeOligometastasis)
            list.Add("O");

        if (list.Contains(s.Strahlentherapie_Intention) || string.IsNullOrWhiteSpace(s.Strahlentherapie_Intention))
        {
            return true;
        }

        return false;
    }

    private static bool IsValidSystemtherapie_Intention(OncoBoxDarmPatientFallSystemtherapie s)
    {
        // Same rule as for radiotherapy but with no "O" allowance, so a systemic therapy with
        // intention "O" always fails the palliation check.
        if (new List<string> { "P", "S", "X" }.Contains(s.Systemtherapie_Intention) || string.IsNullOrWhiteSpace(s.Systemtherapie_Intention))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// True when any dated radiotherapy has Radiochemotherapie "S" or "SQ", intention "K" and
    /// position "N", or any dated systemic therapy has intention "K" and position "N". Comparisons
    /// are exact and case-sensitive, so a null or lower-case value never matches.
    /// </summary>
    private static bool IsNeoadjuvantPreopSystemic(CaseOverview c)
    {
        // strahlentherapie

        if (c.OriginalXmlData.Strahlentherapie.Any(s => s.Strahlentherapie_Beginn.FromXmlDate().HasValue
                                                        && (s.Radiochemotherapie == "S" || s.Radiochemotherapie == "SQ")
                                                        && s.Strahlentherapie_Intention == "K"
                                                        && s.Strahlentherapie_Stellung_OP == "N"))
        {
            return true;
        }

        // systemtherapie

        if (c.OriginalXmlData.Systemtherapie.Any(s => s.Systemtherapie_Beginn.FromXmlDate().HasValue
                                                        && s.Systemtherapie_Intention == "K"
                                                        && s.Systemtherapie_Stellung_OP == "N"))
        {
            return true;
        }

        return false;
    }

    private static bool HasNoSurgeryWithOperativ_TVE(CaseOverview caseOverview)
    {
        // True when no operation carries a code from Operativ_TVEList, and also true when there
        // are no operations; operation dates are not checked.
        return caseOverview.OriginalXmlData.Operation.All(op => OpsValueChecker.NoOPSCodeIsValid(op.OPS, OPSCodes.Operativ_TVEList));
    }

    private static bool HasNoSurgeryWithOperativ_TVE_Endoskopisch(CaseOverview caseOverview)
    {
        // Same rule against Operativ_TVE_EndoskopischList. This variant is used by the palliation
        // and neoadjuvant R rows, while the endoscopic R row uses the one above.
        return caseOverview.OriginalXmlData.Operation.All(op => OpsValueChecker.NoOPSCodeIsValid(op.OPS, OPSCodes.Operativ_TVE_EndoskopischList));
    }

    private static OncoBoxDarmPatientFallOperation? GetFirstSurgicalGroupWithOperativOrTVE(CaseOverview caseOverview)
    {
        // Returns null when no group qualifies; the callers either check for null or pass the
        // value on to SurgeryGroupUtil.
        return SurgeryGroupUtil.GetFirstOperativeOrTveGroup(caseOverview);
    }

    private static OncoBoxDarmPatientFallOperation? GetFirstSurgicalGroupWithOperativ(CaseOverview caseOverview)
    {
        // Used only for the colon expertise flag and its date.
        return SurgeryGroupUtil.GetFirstOperativeGroup(caseOverview);
    }
}

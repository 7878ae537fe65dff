/*
 * Picks the UICC stage that counts for a case by its category, and sorts stages into the groups 0
 * or unknown, I, II, III and IV. Each CaseOverview overload first resolves the relevant stage
 * through GetRelevantUicc and then applies the matching UICCStadium overload. The stages are read
 * from UICCPraeth and UICCPostop, so these helpers give real results only after the UICC
 * evaluators have run on the same overview.
 */
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.UICCEvaluators;

public static class UICCUtil
{
    /// <summary>
    /// Categories listed in postTherapy (NO, ONV, WW, F) use the pretherapeutic stage, and those in
    /// preTherapy (ONN, E) the postoperative stage; the list names do not match the stage each one
    /// selects.
    /// </summary>
    public static UICCStadium GetRelevantUicc(CaseOverview caseOverview)
    {
        // Both lists are rebuilt on each call; a category found in neither gets Unknown, which
        // IsUicc_Other_Or_Unknown then reports as true.
        List<DarmCaseCategory> postTherapy = new()
                                             {
                                                 DarmCaseCategory.NO,
	                                             DarmCaseCategory.ONV,
	                                             DarmCaseCategory.WW,
                                                 DarmCaseCategory.F
                                             };
        List<DarmCaseCategory> preTherapy = new()
                                            {
                                                DarmCaseCategory.ONN, 
                                                DarmCaseCategory.E
                                            };

	    return postTherapy.Contains(caseOverview.CaseCategory) ? caseOverview.UICCPraeth :
		       preTherapy.Contains(caseOverview.CaseCategory) ? caseOverview.UICCPostop :
		                                                        UICCStadium.Unknown;
    }

	public static bool IsUicc_Other_Or_Unknown(CaseOverview caseOverview) => IsUicc_Other_Or_Unknown(GetRelevantUicc(caseOverview));
	public static bool IsUiccI(CaseOverview    caseOverview) => IsUiccI(GetRelevantUicc(caseOverview));
	public static bool IsUiccII(CaseOverview   caseOverview) => IsUiccII(GetRelevantUicc(caseOverview));
	public static bool IsUiccIII(CaseOverview  caseOverview) => IsUiccIII(GetRelevantUicc(caseOverview));
	public static bool IsUiccIV(CaseOverview   caseOverview) => IsUiccIV(GetRelevantUicc(caseOverview));

	/// <summary>
	/// Stage 0 and Unknown fall into one group, so a Tis N0 M0 case and a case with missing codes
	/// are treated alike here.
	/// </summary>
	public static bool IsUicc_Other_Or_Unknown(UICCStadium uicc) => uicc == UICCStadium._0 || uicc== UICCStadium.Unknown;
	public static bool IsUiccI(UICCStadium   uicc) => uicc == UICCStadium.I || uicc == UICCStadium.IA || uicc == UICCStadium.IB;
	/// <summary>
	/// Each group test lists its sub-stages explicitly, so a new UICCStadium member belongs to no
	/// group until it is added here.
	/// </summary>
	public static bool IsUiccII(UICCStadium  uicc) => uicc == UICCStadium.II || uicc == UICCStadium.IIA || uicc == UICCStadium.IIB || uicc == UICCStadium.IIC;
	public static bool IsUiccIII(UICCStadium uicc) => uicc == UICCStadium.III || uicc == UICCStadium.IIIA || uicc == UICCStadium.IIIB || uicc == UICCStadium.IIIC;
	public static bool IsUiccIV(UICCStadium  uicc) => uicc == UICCStadium.IV || uicc == UICCStadium.IVA || uicc == UICCStadium.IVB || uicc == UICCStadium.IVC;
}

/*
 * Finds the earliest dated operation group of a case whose OPS codes match a code list, and
 * classifies groups as elective or emergency resections or TVE. The Get methods pick the earliest
 * matching group first and only then test it. A later group is never tried when the earliest one
 * fails the test.
 */
using System.Collections.Generic;
using System.Linq;
using OncoBox2.Extensions;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Darm._Shared.Constants;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.Util;

public static class SurgeryGroupUtil
{
    public static OncoBoxDarmPatientFallOperation? GetFirstOperativeOrTveGroup(CaseOverview caseOverview)
    {
        return GetFirstGroupWithAnyOpsCode(caseOverview, OPSCodes.Operativ_TVEList);
    }


    public static OncoBoxDarmPatientFallOperation? GetFirstOperativeGroup(CaseOverview caseOverview)
    {
        return GetFirstGroupWithAnyOpsCode(caseOverview, OPSCodes.OperativList);
    }

    public static OncoBoxDarmPatientFallOperation? GetFirstElectiveOperativeGroup(CaseOverview caseOverview)
    {
        var group = GetFirstOperativeGroup(caseOverview);

        // If the earliest operative group is an emergency, this returns null even when a later
        // group is elective.
        return IsElective(group) ? group : null;
    }

    public static OncoBoxDarmPatientFallOperation? GetFirstElectiveResectionGroup(CaseOverview caseOverview)
    {
        var group = GetFirstOperativeOrTveGroup(caseOverview);

        // The group is chosen from the operative-or-TVE list but must also match the operative
        // list, so an earliest group with only TVE codes yields null.
        return IsElectiveResection(group) ? group : null;
    }

    public static bool IsElectiveResection(OncoBoxDarmPatientFallOperation? group)
    {
        return IsElective(group) && OpsValueChecker.ValidOperationGroup(group, OPSCodes.OperativList, x => x.OPS);
    }

    public static bool IsElectiveTve(OncoBoxDarmPatientFallOperation? group)
    {
        return IsElective(group) && OpsValueChecker.ValidOperationGroup(group, OPSCodes.TVEList, x => x.OPS);
    }

    public static bool IsElective(OncoBoxDarmPatientFallOperation? group)
    {
        // Only the exact value "E" counts as elective and only "N" as emergency; a null group is
        // neither.
        return group != null && group.Notfall_Elektiv == "E";
    }

    public static bool IsEmergency(OncoBoxDarmPatientFallOperation? group)
    {
        return group != null && group.Notfall_Elektiv == "N";
    }

    public static bool IsEmergencyResection(OncoBoxDarmPatientFallOperation? group)
    {
        return IsEmergency(group) && OpsValueChecker.ValidOperationGroup(group, OPSCodes.OperativList, x => x.OPS);
    }


    private static OncoBoxDarmPatientFallOperation? GetFirstGroupWithAnyOpsCode(CaseOverview caseOverview, List<string> opsCodes)
    {
        // Groups without a parseable date are dropped before sorting. OrderBy is stable, so among
        // groups with equal dates the first one in the XML wins.
        return caseOverview.OriginalXmlData.Operation
            .Where(op => op.OP_Datum.FromXmlDate() != null)
            .Where(op => OpsValueChecker.ValidOperationGroup(op, opsCodes, x => x.OPS))
            .OrderBy(op => op.OP_Datum.FromXmlDate()!.Value)
            .FirstOrDefault();
    }
}

/*
 * Adds warnings for each systemic or radiotherapy group whose entries are implausible or
 * incomplete. Evaluate runs three independent loops in a fixed order, and each loop walks its
 * array by index. All three add their findings through AddGroupWarning, which appends the 1-based
 * group number to the comment. Only Warning problems are added, and IsNotUsable is never set, so
 * these findings never make a case unusable on their own.
 */
using System.Linq;
using OncoBox2.Extensions;
using OncoBox2.Xml.Darm;
using OncoBox2.Features.Darm._Shared.Models;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.ToDoEvaluators.Warnings;

/// <summary>
/// Part.-0310
/// </summary>
public class TherapyDocumentationWarnings : ICaseEvaluator
{
    public int Priority => 0;
    private static readonly string[] ImplausibleSystemicTherapyTypes = ["AS", "WS", "WW"];
    
    public void Evaluate(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        CheckImplausibleSystemicTherapyType(caseOverview, xmlCase);
        CheckRadiotherapyTypeAndStartDate(caseOverview, xmlCase);
        CheckSystemicTherapyTypeAndStartDate(caseOverview, xmlCase);
    }
    
    /// <summary>
    /// OBSS-300
    /// </summary>
    private static void CheckImplausibleSystemicTherapyType(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        for (var i = 0; i < xmlCase.Systemtherapie.Length; i++)
        {
            var xmlValue = xmlCase.Systemtherapie[i].Systemtherapie_Therapieart;

            // The match is exact and case-sensitive, and a null type never matches. A flagged
            // group can also get a second warning from the type/date check that runs later.
            if (ImplausibleSystemicTherapyTypes.Contains(xmlValue))
            {
                // The type value is reported as-is in XmlValues.
                AddGroupWarning(caseOverview, i, "Art Systemtherapie", "Die angegebene Systemtherapie ist für kolorektale Karzinome nicht plausibel", xmlValue);
            }
        }
    }
    
    /// <summary>
    /// OBSS-312
    /// </summary>
    private static void CheckRadiotherapyTypeAndStartDate(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        for (var i = 0; i < xmlCase.Strahlentherapie.Length; i++)
        {
            var gr = xmlCase.Strahlentherapie[i];
            var hasType = !string.IsNullOrWhiteSpace(gr.Strahlentherapie_Applikationsart);
            // A date counts only if FromXmlDate returns a value. A date string that yields no
            // value is treated the same as a missing date.
            var hasDate = gr.Strahlentherapie_Beginn.FromXmlDate().HasValue;

            if (hasType && !hasDate)
            {
                AddGroupWarning(caseOverview, i, "Art Strahlentherapie; Beginndatum Strahlentherapie",
                    "Es wurde eine Strahlentherapie dokumentiert aber kein Beginndatum der Strahlentherapie angegeben",
                    gr.Strahlentherapie_Applikationsart + "; leer");
            }

            // No warning is added when type and date are both present or both absent; only a
            // mismatch between the two is reported.
            if (!hasType & hasDate)
            {
                AddGroupWarning(caseOverview, i, "Art Strahlentherapie; Beginndatum Strahlentherapie",
                    "Es wurde das Beginndatum der Strahlentherapie dokumentiert, jedoch fehlt die Angabe zur Art der Strahlentherapie.",
                    "leer; " + gr.Strahlentherapie_Beginn.AsFormattedDate());
            }
        }
    }
    
    /// <summary>
    /// OBSS-313
    /// </summary>
    private static void CheckSystemicTherapyTypeAndStartDate(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        for (var i = 0; i < xmlCase.Systemtherapie.Length; i++)
        {
            var gr = xmlCase.Systemtherapie[i];
            var hasType = !string.IsNullOrWhiteSpace(gr.Systemtherapie_Therapieart);
            var hasDate = gr.Systemtherapie_Beginn.FromXmlDate().HasValue;

            if (hasType && !hasDate)
            {
                AddGroupWarning(caseOverview, i, "Art Systemtherapie; Beginndatum Systemtherapie",
                    "Es wurde eine Systemtherapie dokumentiert aber kein Beginndatum der Systemtherapie angegeben",
                    gr.Systemtherapie_Therapieart + "; leer");
            }

            if (!hasType & hasDate)
            {
                AddGroupWarning(caseOverview, i, "Art Systemtherapie; Beginndatum Systemtherapie",
                    "Es wurde das Beginndatum der Systemtherapie dokumentiert, jedoch fehlt die Angabe zur Art der Systemtherapie.",
                    "leer; " + gr.Systemtherapie_Beginn.AsFormattedDate());
            }
        }
    }
    
    /// <summary>
    /// The group index is zero-based, so the first group (index 0) is reported with "(1)" at the
    /// end of the comment.
    /// </summary>
    private static void AddGroupWarning(CaseOverview caseOverview, int groupIndex, string fieldNames, string comment, string xmlValues)
    {
        caseOverview.Problems.Add(new CaseProblem
        {
            ProblemType = ProblemType.Warning,
            FieldNames = fieldNames,
            Comments = $"{comment} ({groupIndex + 1})",
            XmlValues = xmlValues
        });
    }
}

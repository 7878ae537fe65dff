/*
 * Reports a Deficit for each of the two psychosocial fields, distress screening and social-service
 * contact, that is null, empty or whitespace in xmlCase.Psychosozial. The two checks are
 * independent, so a case gets zero, one or two entries, with no group index appended.
 */
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Xml.Darm;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.ToDoEvaluators.Deficits;

public class PsychoSocialDefects : ICaseEvaluator
{
    public int Priority => 0;
    public void Evaluate(
        CaseOverview caseOverview,
        OncoBoxDarmPatientFall xmlCase)
    {
        var psychoSocial = xmlCase.Psychosozial;

        // Only presence is tested; any non-blank value passes, whatever it says.
        if (string.IsNullOrWhiteSpace(psychoSocial.DistressScreening))
        {
            caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.Deficit,
                FieldNames = "Psychoonkologisches Distress-Screening",
                Comments = "Die Angabe, ob ein psychoonkologisches Distress Screening durchgeführt wurde, fehlt",
                XmlValues = "leer"
            });
        }

        if (string.IsNullOrWhiteSpace(psychoSocial.Sozialdienstkontakt))
        {
            caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.Deficit,
                FieldNames = "Beratung Sozialdienst",
                Comments = "Die Angabe, ob Kontakt mit dem Sozialdienst erfolgt ist, fehlt",
                XmlValues = "leer"
            });
        }
    }
}

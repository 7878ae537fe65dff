/*
 * Decides whether a lung case belongs to category F. The diagnosis must carry certification Item1
 * and every tumour manifestation must be FM. The case also needs at least one distant-metastasis
 * group, and each group needs a non-empty location and a date for which FromXmlDate returns a
 * non-null value. Checks run in order, and the first one that fails returns false.
 */
using System.Linq;
using OncoBox2.Extensions;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Lunge._Shared.Constants;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.CategoryEvaluators
{
    internal class CategoryF : ICategoryEvaluator
    {
       
        public LungeCaseCategory Category => LungeCaseCategory.F;

        public bool CaseMatches(OncoBoxLungePatientFall xmlCase)
        {
            OncoBoxLungePatientFallDiagnose diagnose = xmlCase.Diagnose;

            // 1.   Zertifizierung muss Ja (1 entspricht JA)
            if (diagnose.Zertifizierung != OncoBoxLungePatientFallDiagnoseZertifizierung.Item1)
            {
                return false;
            }

            // An empty manifestation list passes this check, because Any finds nothing to reject.
            // A list holding FM plus any other value rejects the case.
            if (diagnose.Tumormanifestation.Any(v => v != tumormanifestation_mehrfachtypWert.FM) == true) { return false; }

            // 3.   Mindestens eine Fernmetastase muss vorhanden sein, UND
            //      für jede Gruppe:
            //      Fernmetastase_Lokalisation Nicht NULL und nicht leer ist, UND
            //      Fernmetastase_Diagnosedatum Nicht NULL oder leer ist.
            if (xmlCase.Fernmetastase.Any() != true || xmlCase.Fernmetastase.All(group => ValidFernmetastaseGroup(group)) != true) { return false; }

            
            return true;
        }

        private bool ValidFernmetastaseGroup(OncoBoxLungePatientFallFernmetastase group)
        {
            if (string.IsNullOrEmpty(group.Fernmetastase_Lokalisation)) { return false; }

            if (group.Fernmetastase_Diagnosedatum.FromXmlDate() == null) { return false; }

            return true;
        }
    }
}

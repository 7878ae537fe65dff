/*
 * Carries one problem found in a case: its ProblemType plus free text for field names, XML values
 * and comments.
 */
namespace OncoBox2.Features.Brust._Shared.Models
{
    public class CaseProblem
    {
        public ProblemType ProblemType { get; set; }
        public string FieldNames { get; set; } = "";
        public string XmlValues { get; set; } = "";
        public string Comments { get; set; } = "";
    }
}

/*
 * Holds one problem found on a case: its type plus field names, XML values and comments, which
 * start empty, not null.
 */
using OncoBox2.Features.Darm;
using OncoBox2.Features.Darm._Shared.Models;


namespace OncoBox2.Features.Darm._Shared.Models
{

    public class CaseProblem
    {
        public ProblemType ProblemType { get; set; }
        public string FieldNames { get; set; } = "";
        public string XmlValues { get; set; } = "";
        public string Comments { get; set; } = "";
    }
}

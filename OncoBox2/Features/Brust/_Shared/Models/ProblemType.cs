/*
 * Kinds of problem that can be recorded for a case.
 */
namespace OncoBox2.Features.Brust._Shared.Models
{
    public enum ProblemType
    {
        Deficit,

        Warning,

        NotUsable,

        Info,
    }
}

/*
 * Plain data holder for one finding on a case: its type, affected field names, raw XML values and
 * comment text.
 */
namespace OncoBox2.Features.Prostata._Shared.Models;

public class CaseProblem
{
  public ProblemType ProblemType { get; set; }
  public string FieldNames { get; set; } = "";
  public string XmlValues { get; set; } = "";
  public string Comments { get; set; } = "";
}

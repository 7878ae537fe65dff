/*
 * Contract for evaluators that fill a case overview from an XML patient case and expose a
 * priority.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services;

public interface ICaseEvaluator
{
    void Evaluate(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase);
    int Priority { get; }
}

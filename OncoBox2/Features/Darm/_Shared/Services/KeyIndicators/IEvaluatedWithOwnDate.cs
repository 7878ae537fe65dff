/*
 * Lets an indicator evaluate over its own date range, using one filter flag per case.
 */
namespace OncoBox2.Features.Darm._Shared.Services.KeyIndicators
{
    public interface IEvaluatedWithOwnDate
    {
        void Evaluate(bool[] caseMatchesFilter, DateTime startDate, DateTime endDate);

    }
}

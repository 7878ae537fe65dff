/*
 * Binds the generic indicator base to the breast case model, so each breast indicator receives a
 * read-only list of case overviews.
 */
using OncoBox2.Features._Shared.Indicators;
using OncoBox2.Features.Brust._Shared.Models;

namespace OncoBox2.Features.Brust._Shared.Services.KeyIndicators;

public abstract class KeyIndicatorBase : AbstractKeyIndicatorBase<CaseOverview>
{
    public KeyIndicatorBase(IReadOnlyList<CaseOverview> cases) : base(cases)
    {
    }
}

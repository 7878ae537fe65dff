/*
 * Fixes the generic key-indicator base to CaseOverview cases, passing the case list through.
 */
using OncoBox2.Features._Shared.Indicators;
using OncoBox2.Features.Lunge._Shared.Models;

namespace OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;

public abstract class KeyIndicatorBase : AbstractKeyIndicatorBase<CaseOverview>
{
	public KeyIndicatorBase(IReadOnlyList<CaseOverview> cases) : base(cases)
	{	}
}

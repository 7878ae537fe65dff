using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services.KeyIndicators;

namespace OncoBox2.Features.Darm._Shared.Services.EQIndicators
{
    /// <summary>
    /// An EQ indicator is a key indicator counted for one scope; EQIndicatorService evaluates it
    /// only over the cases MatchesScope lets through.
    /// </summary>
    public abstract class EQIndicatorBase : KeyIndicatorBase
    {
        public abstract EQIndicatorScope Scope { get; }

        protected EQIndicatorBase(IReadOnlyList<CaseOverview> cases) : base(cases)
        {
        }

        public static bool MatchesScope(CaseOverview caseOverview, EQIndicatorScope scope)
        {
            return scope switch
            {
                EQIndicatorScope.Kolon => caseOverview.IsKolon,
                EQIndicatorScope.Rektum => caseOverview.IsRektum,
                _ => true
            };
        }
    }
}

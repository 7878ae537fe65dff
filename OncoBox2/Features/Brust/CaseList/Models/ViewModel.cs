using System.ComponentModel;
using OncoBox2.Features.Brust._Shared.Models;

namespace OncoBox2.Features.Brust.CaseList.Models;

/// <summary>
/// The case list: every loaded case, one row each.
/// </summary>
public record ViewModel
{
    public BindingList<CaseOverview> Cases { get; set; } = [];
}

/*
 * Holds the shared case source, which is assigned from outside, and one shared storage instance.
 */
using OncoBox2.Features._Shared.AddOnDoku.Services;

namespace OncoBox2.Features._Shared.AddOnDoku;

public static class AddOnDokuApp
{
    public static IAddOnCaseSource CaseSource { get; set; }

    public static readonly AddOnStorage Storage = new();
}

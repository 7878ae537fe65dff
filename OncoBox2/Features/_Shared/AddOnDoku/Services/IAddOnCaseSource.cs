/*
 * Supplies every add-on case as a read-only list of essential case information.
 */
using System.Collections.Generic;
using OncoBox2.Features._Shared.AddOnDoku.Models;

namespace OncoBox2.Features._Shared.AddOnDoku.Services;

/// <summary>
/// Provides AddOn cases.
/// </summary>
public interface IAddOnCaseSource
{
    IReadOnlyList<AddOnEssentialCaseInfo> GetAllCases();
}

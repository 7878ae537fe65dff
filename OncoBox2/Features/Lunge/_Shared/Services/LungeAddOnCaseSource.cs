/*
 * Exposes the lung cases to the shared add-on documentation as a copied list. Only cases flagged
 * usable and relevant are kept, ordered by case id, and each is reduced to its ids, birth year,
 * gender and category name. The diagnosis date is formatted as dd.MM.yyyy, or given as an empty
 * string when unknown.
 */
using System.Collections.Generic;
using System.Linq;
using OncoBox2.Features._Shared.AddOnDoku.Models;
using OncoBox2.Features._Shared.AddOnDoku.Services;
using OncoBox2.Features.Lunge._Shared.Models;

namespace OncoBox2.Features.Lunge._Shared.Services;

internal sealed class LungeAddOnCaseSource : IAddOnCaseSource
{
    private readonly DataService _dataService;

    public LungeAddOnCaseSource(DataService dataService)
    {
        _dataService = dataService;
    }

    public IReadOnlyList<AddOnEssentialCaseInfo> GetAllCases()
    {
        return _dataService.Cases
            .Where(c => c.IsUsableAndRelevant)
            .OrderBy(c => c.Id)
            .Select(c => new AddOnEssentialCaseInfo(
                CaseId: c.Id,
                PatientId: c.PatientId,
                BirthYear: c.BirthYear,
                Gender: c.Gender,
                DiagnosisDate: c.DateDiagnosis?.ToString("dd.MM.yyyy") ?? "",
                CaseCategoryName: c.CaseCategoryName))
            .ToList();
    }
}

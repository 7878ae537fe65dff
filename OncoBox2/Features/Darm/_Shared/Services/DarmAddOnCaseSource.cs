/*
 * Supplies the add-on documentation feature with its case list, built from the colon module's
 * DataService. Only cases marked usable and relevant are included, sorted by Id, with the
 * diagnosis date formatted as dd.MM.yyyy and an empty string when it is missing.
 */
using OncoBox2.Features._Shared.AddOnDoku.Models;
using OncoBox2.Features._Shared.AddOnDoku.Services;
using OncoBox2.Features.Darm._Shared.Models;

namespace OncoBox2.Features.Darm._Shared.Services
{
	internal sealed class DarmAddOnCaseSource : IAddOnCaseSource
	{
		private readonly DataService _dataService;

		public DarmAddOnCaseSource(DataService dataService)
		{
			_dataService = dataService;
		}

		public IReadOnlyList<AddOnEssentialCaseInfo> GetAllCases()
		{
			return _dataService.Cases
				.Where(c => c.IsUsableAndRelevant)
				.OrderBy(c => c.Id)
				.Select(c => new AddOnEssentialCaseInfo(
					c.Id,
					c.PatientId,
					c.BirthYear,
					c.Gender,
					c.DateDiagnosis?.ToString("dd.MM.yyyy") ?? "",
					c.CaseCategoryName
				))
				.ToList();
		}
	}
}

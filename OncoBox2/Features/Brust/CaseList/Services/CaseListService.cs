/*
 * Copies the cases the shared DataService currently holds into the case list view model.
 */
using System.ComponentModel;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Features.Brust._Shared.Services;
using OncoBox2.Features.Brust.CaseList.Models;

namespace OncoBox2.Features.Brust.CaseList.Services;

public class CaseListService
{
    private readonly DataService _dataService;

    public CaseListService(DataService dataService)
    {
        _dataService = dataService;
    }

    public void UpdateViewModel(ViewModel model)
    {
        // ToList makes a separate list, so the grid's rows do not follow later changes to
        // DataService.Cases; call this again to refresh.
        model.Cases = new BindingList<CaseOverview>(_dataService.Cases.ToList());
    }
}

using OncoBox2.Features.Brust._Shared.Services;

namespace OncoBox2.Features.Brust.MatrixEQ.Presentation.EQIndicators.Services;

/// <summary>
/// Service of the presentation view of the EQ matrix (EQIndicators); MainApp builds it on the shared
/// DataService. Its form is not in the project yet.
/// </summary>
public class EQIndicatorPresentationService
{
    private readonly DataService _dataService;

    public EQIndicatorPresentationService(DataService dataService)
    {
        _dataService = dataService;
    }
}

using OncoBox2.Features.Brust._Shared.Services;

namespace OncoBox2.Features.Brust.MatrixEQ.Presentation.EQPerformance.Services;

/// <summary>
/// Service of the presentation view of the EQ matrix (EQPerformance); MainApp builds it on the shared
/// DataService. Its form is not in the project yet.
/// </summary>
public class EQPerformanceService
{
    private readonly DataService _dataService;

    public EQPerformanceService(DataService dataService)
    {
        _dataService = dataService;
    }
}

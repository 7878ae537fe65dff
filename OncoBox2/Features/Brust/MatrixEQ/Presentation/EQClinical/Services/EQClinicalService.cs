using OncoBox2.Features.Brust._Shared.Services;

namespace OncoBox2.Features.Brust.MatrixEQ.Presentation.EQClinical.Services;

/// <summary>
/// Service of the presentation view of the EQ matrix (EQClinical); MainApp builds it on the shared
/// DataService. Its form is not in the project yet.
/// </summary>
public class EQClinicalService
{
    private readonly DataService _dataService;

    public EQClinicalService(DataService dataService)
    {
        _dataService = dataService;
    }
}

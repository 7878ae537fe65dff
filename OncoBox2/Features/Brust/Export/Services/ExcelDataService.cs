/*
 * Gathers all the data the breast-center Excel export needs, once, inside the constructor. It
 * takes the shared services from MainApp.Instance and reads the indicator year. It then builds two
 * header texts and, for each section, creates a fresh view model for that year, lets the matching
 * service fill it and keeps a list copy of the result. Callers only read the public properties
 * afterwards; nothing is reloaded later.
 */
using System.ComponentModel;
using OncoBox2.Extensions;
using OncoBox2.Features.Brust._Shared.Services;
using OncoBox2.Features.Brust.BasicData.Models;
using OncoBox2.Features.Brust.BasicData.Services;
using OncoBox2.Features.Brust.Indicators.Models;
using OncoBox2.Features.Brust.Indicators.Services;
using OncoBox2.Features.Brust.MatrixEQ.EQClinical.Models;
using OncoBox2.Features.Brust.MatrixEQ.EQClinical.Services;
using OncoBox2.Features.Brust.MatrixEQ.EQPerformance.Models;
using OncoBox2.Features.Brust.MatrixEQ.EQPerformance.Services;

namespace OncoBox2.Features.Brust.Export.Services;

internal class ExcelDataService
{
    private DataService _dataService;
    private int _indicatorYear;
    private BasicDataService _basicDataService;
    private OncoBox2.Features.Brust.BasicData.Models.ViewModel _viewModelBasicData;
    private IndicatorService _indicatorService;
    private OncoBox2.Features.Brust.Indicators.Models.ViewModel _viewModelIndicators;
    private OncoBox2.Features.Brust.MatrixEQ.EQPerformance.Models.ViewModel _viewModelEQPerformance;
    private EQPerformanceService _eqPerformanceService;
    private OncoBox2.Features.Brust.MatrixEQ.EQClinical.Models.ViewModel _viewModelEQClinical;
    private EQClinicalService _eqClinicalService;

    public string AuditYearText { get; set; }

    public string VersionWithGenerationDateText { get; set; }

    public string RegNr { get; set; }

    public string TudocSystem { get; set; }

    public OncoBox2.Features.Brust.BasicData.Models.BasicData BasicData { get; private set; }

    public List<IndicatorModel>? Indicators { get; private set; }

    public List<OncoBox2.Features.Brust.MatrixEQ.EQPerformance.Models.EQRow> MatrixEQPerformance { get; set; }

    public List<OncoBox2.Features.Brust.MatrixEQ.EQClinical.Models.EQRow> MatrixEQClinical { get; set; }
    

    public ExcelDataService()
    {
        _dataService = MainApp.Instance.DataService;
        // The indicator year is read before any of the Set/Get calls below, because each of them
        // uses it to build texts or view models; called earlier, they would see the default of
        // zero.
        _indicatorYear = _dataService.IndicatorYear;
        _basicDataService = MainApp.Instance.BasicDataService;
        _indicatorService = MainApp.Instance.IndicatorService;
        _eqPerformanceService = MainApp.Instance.EQPerformanceService;
        _eqClinicalService = MainApp.Instance.EQClinicalService;

        AuditYearText = SetAuditjahrKennzahlenjahr();
        VersionWithGenerationDateText = SetVersionAndGenerationDate();
        RegNr = _dataService.CenterInfo.RegistrationNumber;
        TudocSystem = _dataService.ImportInfoXml.NameTudokusys;
        BasicData = GetBasicData();
        Indicators = GetIndicators();
        MatrixEQPerformance = GetMatrixEQPerformance();
        MatrixEQClinical = GetMatrixEQClinical();
    }

    #region private methods

    private OncoBox2.Features.Brust.BasicData.Models.BasicData GetBasicData()
    {
        // A new view model is created on each call and handed to the service, which fills it in
        // place; the BasicData object inside it is returned as is.
        _viewModelBasicData = new OncoBox2.Features.Brust.BasicData.Models.ViewModel(_indicatorYear);
        _basicDataService.UpdateViewModel(_viewModelBasicData);
        return _viewModelBasicData.BasicData;
    }

    private List<IndicatorModel> GetIndicators()
    {
        _viewModelIndicators = new OncoBox2.Features.Brust.Indicators.Models.ViewModel(_indicatorYear);
        // The service's list is wrapped in a BindingList and stored in the view model before
        // UpdateViewModel runs, so the update works on these indicators. ToList then gives callers
        // a plain List over the same indicator objects.
        _viewModelIndicators.Indicators = new BindingList<IndicatorModel>(_indicatorService.GetIndicators());
        _indicatorService.UpdateViewModel(_viewModelIndicators);

        return _viewModelIndicators.Indicators.ToList();
    }

    private string SetAuditjahrKennzahlenjahr()
    {
        // For an indicator year N the text reads "Auditjahr N+1 / Kennzahlenjahr N", so the audit
        // year shown is one past the indicator year.
        return $"Auditjahr {_indicatorYear + 1} / Kennzahlenjahr {_indicatorYear}";
    }

    private string SetVersionAndGenerationDate()
    {
        var statusSoftware = "2.2.0";
        var date = _dataService.ImportInfoXml.DatumXML.AsFormattedDate();
        // The audit year here comes straight from the data service, not from _indicatorYear + 1.
        // The date is the XML import date, formatted with AsFormattedDate.
        return $"(Auditjahr {_dataService.AuditYear} - Version {statusSoftware}; Datum Generierung XML: {date})";
    }

    private List<OncoBox2.Features.Brust.MatrixEQ.EQPerformance.Models.EQRow> GetMatrixEQPerformance()
    {
        _viewModelEQPerformance = new OncoBox2.Features.Brust.MatrixEQ.EQPerformance.Models.ViewModel(_indicatorYear);
        _eqPerformanceService.UpdateViewModel(_viewModelEQPerformance);
        // ToList copies the rows into a new list, so later changes to the view model's collection
        // do not alter this property.
        return _viewModelEQPerformance.MatrixData.ToList();
    }
    
    private List<OncoBox2.Features.Brust.MatrixEQ.EQClinical.Models.EQRow> GetMatrixEQClinical()
    {
        _viewModelEQClinical = new OncoBox2.Features.Brust.MatrixEQ.EQClinical.Models.ViewModel(_indicatorYear);
        // Same pattern as the performance matrix, but the clinical view model exposes its rows
        // through MatrixClinicalData.
        _eqClinicalService.UpdateViewModel(_viewModelEQClinical);
        return _viewModelEQClinical.MatrixClinicalData.ToList();
    }

    #endregion
}

/*
 * Gathers, in its constructor, the header texts and the computed data that the Excel export writes
 * for one indicator year: basic data, indicators and the two EQ matrices. Each getter builds a
 * fresh view model for _indicatorYear and hands it to the matching service from MainApp.Instance
 * to fill. The view model stays in a field, while only the extracted object or list is exposed.
 * Because everything is computed up front, the properties reflect the shared services at the
 * moment the object is created, not when they are read.
 */
using System.ComponentModel;
using OncoBox2.Extensions;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Darm._Shared.Services;
using OncoBox2.Features.Darm._Shared.Services.KeyIndicators;
using OncoBox2.Features.Darm._Shared.Services.Util;
using OncoBox2.Features.Darm.BasicData.Models;
using OncoBox2.Features.Darm.BasicData.Services;
using OncoBox2.Features.Darm.Indicators.Models;
using OncoBox2.Features.Darm.Indicators.Services;
using OncoBox2.Features.Darm.MatrixEQ.EQClinical.Models;
using OncoBox2.Features.Darm.MatrixEQ.EQClinical.Services;
using OncoBox2.Features.Darm.MatrixEQ.EQPerformance.Models;
using OncoBox2.Features.Darm.MatrixEQ.EQPerformance.Services;

namespace OncoBox2.Features.Darm.Export.Services;

internal class ExcelDataService
{
    #region fields

    private readonly _Shared.Services.DataService _dataService;
    /// <summary>
    /// Read once from the data service. Every view model below is built for this year, and the
    /// audit text shows both this year and the next one.
    /// </summary>
    private readonly int _indicatorYear;
    private readonly BasicDataService _basicDataService;
    private OncoBox2.Features.Darm.BasicData.Models.ViewModel _viewModelBasicData;
    private readonly IndicatorService _indicatorService;
    private OncoBox2.Features.Darm.Indicators.Models.ViewModel _viewModelIndicators;
    private readonly EQPerformanceService _eqPerformanceService;
    private OncoBox2.Features.Darm.MatrixEQ.EQPerformance.Models.ViewModel _viewModelEQPerformance;
    private readonly EQClinicalService _eqClinicalService;
    private OncoBox2.Features.Darm.MatrixEQ.EQClinical.Models.ViewModel _viewModelEQClinical;
    #endregion // private fields

    #region properties

    public string AuditYearText { get; set; }

    public string VersionWithGenerationDateText { get; set; }

    public string RegNr { get; set; }

    public string TudocSystem { get; set; }

    public BasicData.Models.BasicData BasicData { get; private set; }

    public List<IndicatorModel> Indicators { get; private set; }

    public List<OncoBox2.Features.Darm.MatrixEQ.EQPerformance.Models.EQRow> MatrixEQPerformance { get; set; }

    public List<OncoBox2.Features.Darm.MatrixEQ.EQClinical.Models.EQRow> MatrixEQClinical { get; set; }

    #endregion // properties

    #region constructors

    /// <summary>
    /// Order matters here: _dataService and _indicatorYear must be set before the text and data
    /// getters run, because each of them reads one or both.
    /// </summary>
    public ExcelDataService()
    {
        _dataService = MainApp.Instance.DataService;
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

    #endregion // constructors

    #region methods

    /// <summary>
    /// The view model is created for the indicator year and filled by the basic data service. Only
    /// its BasicData object is returned, and the view model is kept in _viewModelBasicData.
    /// </summary>
    private OncoBox2.Features.Darm.BasicData.Models.BasicData GetBasicData()
    {
        _viewModelBasicData = new OncoBox2.Features.Darm.BasicData.Models.ViewModel(_indicatorYear);
        _basicDataService.UpdateViewModel(_viewModelBasicData);
        return _viewModelBasicData.BasicData;
    }

    /// <summary>
    /// Sorting by the numeric prefix first keeps keys in natural order: "2a" parses to 2 and "10"
    /// to 10, so "2a" comes before "10", where a plain string sort would put "10" first. ThenBy
    /// then orders "2a" before "2b". Every key must start with a digit, or int.Parse fails on the
    /// empty prefix.
    /// </summary>
    private List<IndicatorModel> GetIndicators()
    {
        _viewModelIndicators = new OncoBox2.Features.Darm.Indicators.Models.ViewModel(_indicatorYear);
        // The indicators are loaded from the service and wrapped in a BindingList, so the view
        // model already holds them when UpdateViewModel is called.
        _viewModelIndicators.Indicators = new BindingList<IndicatorModel>(_indicatorService.GetIndicators());
        _indicatorService.UpdateViewModel(_viewModelIndicators);
        // The result is copied into a plain List, so callers see a snapshot rather than the bound
        // view-model list. It is in key order (1, 2a, 2b, 3, ...), the row order of the workbook:
        // the reflection order of the service puts Kn09-14, declared in one file, last.
        return _viewModelIndicators.Indicators
            .OrderBy(m => int.Parse(new string(m.Key.TakeWhile(char.IsDigit).ToArray())))
            .ThenBy(m => m.Key)
            .ToList<IndicatorModel>();
    }

    /// <summary>
    /// With an indicator year Y this returns "Auditjahr Y+1 / Kennzahlenjahr Y".
    /// </summary>
    private string SetAuditjahrKennzahlenjahr()
    {
        return $"Auditjahr {_indicatorYear + 1} / Kennzahlenjahr {_indicatorYear}";
    }

    /// <summary>
    /// The audit year comes from _dataService.AuditYear rather than from _indicatorYear + 1. The
    /// date is the XML generation date from the import info, formatted by AsFormattedDate.
    /// </summary>
    private string SetVersionAndGenerationDate()
    {
        string version = "2.2.0";
        string xmlGenerationDate = _dataService.ImportInfoXml.DatumXML.AsFormattedDate();
        return $"(Auditjahr {_dataService.AuditYear} - Version {version}; Datum Generierung XML: {xmlGenerationDate})";
    }

    private List<OncoBox2.Features.Darm.MatrixEQ.EQPerformance.Models.EQRow> GetMatrixEQPerformance()
    {
        _viewModelEQPerformance = new OncoBox2.Features.Darm.MatrixEQ.EQPerformance.Models.ViewModel(_indicatorYear);
        _eqPerformanceService.UpdateViewModel(_viewModelEQPerformance);
        // ToList builds a new list, so later changes to the view model's collection do not alter
        // this one. The rows themselves are the same objects.
        return _viewModelEQPerformance.MatrixDataGesamt.ToList();
    }

    private List<OncoBox2.Features.Darm.MatrixEQ.EQClinical.Models.EQRow> GetMatrixEQClinical()
    {
        _viewModelEQClinical = new OncoBox2.Features.Darm.MatrixEQ.EQClinical.Models.ViewModel(_indicatorYear);
        _eqClinicalService.UpdateViewModel(_viewModelEQClinical);
        // Same pattern as the performance matrix, but it reads the clinical view model's overall
        // rows.
        return _viewModelEQClinical.MatrixClinicalDataGesamt.ToList();
    }

    #endregion // methods
}

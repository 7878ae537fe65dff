/*
 * Gathers the values the breast-centre workbook export needs from the application-wide services on
 * MainApp.Instance and exposes them as properties. The constructor does all the work: it reads the
 * indicator year first, then builds the header texts and the registration and documentation-system
 * values, then loads basic data and indicators. After construction the properties are only read,
 * by ExcelService, which keeps one instance per service object.
 */
using System.ComponentModel;
using System.Data;
using OncoBox2.Extensions;
using OncoBox2.Features.Brust._Shared.Services;
using OncoBox2.Features.Brust.BasicData.Models;
using OncoBox2.Features.Brust.BasicData.Services;
using OncoBox2.Features.Brust.Indicators.Models;
using OncoBox2.Features.Brust.Indicators.Services;
using OncoBox2.Xml.Editor.BrustXml;
using ViewModel = OncoBox2.Features.Brust.BasicData.Models.ViewModel;

namespace OncoBox2.Features.Brust.Export.Services;

internal class ExcelDataService
{
    private readonly DataService _dataService;
    /// <summary>
    /// Cached from the data service at construction and used both for the header text and to build
    /// the indicator view model, so it must be set before either is computed.
    /// </summary>
    private readonly int _indicatorYear;
    private readonly BasicDataService _basicDataService;
    private ViewModel _viewModelBasicData;
    private readonly IndicatorService _indicatorService;
    private OncoBox2.Features.Brust.Indicators.Models.ViewModel _viewModelIndicators;

    public string? AuditYearText { get; set; }
    public string? VersionWithGenerationDateText { get; set; }
    public string? RegNr { get; set; }
    public string? TudocSystem { get; set; }
    public DataTable? BasicData { get; private set; }
    public List<IndicatorModel>? Indicators { get; private set; }

    public ExcelDataService()
    {
        this._dataService = MainApp.Instance.DataService;
        this._indicatorYear = this._dataService.IndicatorYear;
        this._basicDataService = MainApp.Instance.BasicDataService;
        this._indicatorService = MainApp.Instance.IndicatorService;

        // These calls rely on _dataService and _indicatorYear already being assigned above.
        this.AuditYearText = this.SetAuditjahrKennzahlenjahr();
        this.VersionWithGenerationDateText = this.SetVersionAndGenerationDate();
        this.RegNr = this._dataService.CenterInfo.RegistrationNumber;
        this.TudocSystem = this._dataService.ImportInfoXml.NameTudokusys;

        this.BasicData = this.GetBasicData();
        this.Indicators = this.GetIndicators();
    }

    private DataTable? GetBasicData()
    {
        return null;
    }

    private List<IndicatorModel> GetIndicators()
    {
        // A fresh view model is built for the indicator year on each call and kept in the field,
        // so a later UpdateViewModel works on the same list that is returned.
        this._viewModelIndicators = new OncoBox2.Features.Brust.Indicators.Models.ViewModel(this._indicatorYear);
        this._viewModelIndicators.Indicators = new BindingList<IndicatorModel>(this._indicatorService.GetIndicators());
        
        // The service updates the indicators inside the view model; ToList then copies them into a
        // plain list for the export.
        this._indicatorService.UpdateViewModel(this._viewModelIndicators);

        return this._viewModelIndicators.Indicators.ToList();
    }
    
    /// <summary>
    /// Example: with indicator year 2023 this gives "Auditjahr 2024 / Kennzahlenjahr 2023", since
    /// the audit year is taken as the indicator year plus one.
    /// </summary>
    private string SetAuditjahrKennzahlenjahr()
    {
        return $"Auditjahr {this._indicatorYear + 1} / Kennzahlenjahr {this._indicatorYear}";
    }
    
    private string SetVersionAndGenerationDate()
    {
        string version = "2.1.0"; // LetÂ´s assume it does not change and we can hardcode it here.
        string dateOfXmlGeneration = this._dataService.ImportInfoXml.DatumXML.AsFormattedDate();
        
        // The audit year here comes from the data service, not from _indicatorYear plus one, so
        // this text and AuditYearText can show different audit years if the two values disagree.
        return $"(Auditjahr {this._dataService.AuditYear} - Version {version}; Datum Generierung XML: {dateOfXmlGeneration})";
    }
}

/*
 * Supplies the indicator rows for the presentation and keeps per-file state that is dropped
 * whenever the DataService begins a new file. GetIndicators builds every row from fixed keys,
 * texts, counts and percentages, so the rows depend neither on loaded data nor on the ViewModel
 * filter. The two bool arrays and the sub-indicator dictionary are set back to null in the
 * BeginNewFile handler, so code that reads them after a file change must expect null.
 */
using OncoBox2.Features.Lunge._Shared.Enums;
using OncoBox2.Features.Lunge._Shared.Licensing;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators.SubIndicators;
using OncoBox2.Features.Lunge.BasicData.Models;
using OncoBox2.Features.Lunge.MatrixEQ.Presentation._Shared;
using OncoBox2.Features.Lunge.MatrixEQ.Presentation.EQIndicators.Models;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace OncoBox2.Features.Lunge.MatrixEQ.Presentation.EQIndicators.Services;

public class EQIndicatorPresentationService
{
    #region splicing

    readonly DataService _dataService;

    public EQIndicatorPresentationService(DataService dataService)
    {
        _dataService = dataService;

        // Subscribed once in the constructor. The lambda clears all three fields so that nothing
        // computed for the previous file is carried into the next one.
        _dataService.BeginNewFile += (s, e) =>
        {
            _caseMatches = null!;
            _opexMatches = null!;
            _subIndicatorHash = null!;
        };
    }

    #endregion

    #region interface impl with Services

    /// <summary>
    /// Both arrays start as null and return to null on every BeginNewFile.
    /// </summary>
    bool[] _caseMatches = null!, _opexMatches = null!;

    public void UpdateViewModel(ViewModel model)
    {
      
    }

    #endregion

    
    #region access

    /// <summary>
    /// Each call returns a new List, so a caller may change or rebind it without affecting later
    /// calls. The counts are passed as text: row 1 gives 3041 of 3957, which is 76.85%, and row 5
    /// gives 61 of 188, which is 32.45%.
    /// </summary>
    public IList<EQIndicatorModel> GetIndicators()
    {
        IList<EQIndicatorModel> items = new List<EQIndicatorModel>()
        {
            new EQIndicatorModel(
                "1",
                "Follow-Up Quote nach 1 Jahr",
                "Derzeit keine Vorgabe",  "3041",  "3957",  "76.85%"),
            
            new EQIndicatorModel(
                "2",
                "Follow-Up Quote nach 3 Jahren",
                "Derzeit keine Vorgabe",  "1590",  "2205",  "72.11%"),
            
            new EQIndicatorModel(
                "3",
                "Disease-Free Survival nach 1 Jahr - Primärfälle Stadium I und II",
                "Derzeit keine Vorgabe",  "1658",  "1710",  "96.96%"),
            
            new EQIndicatorModel(
                "4",
                "Disease-Free Survival nach 1 Jahr - Primärfälle Stadium III",
                "Derzeit keine Vorgabe",  "353",  "488",  "72.34%"),
            
            new EQIndicatorModel(
                "5",
                "Disease-Free Survival nach 1 Jahr - Primärfälle Stadium IV",
                "Derzeit keine Vorgabe",  "61",  "188",  "32.45%"),
            
            new EQIndicatorModel(
                "6",
                "Disease-Free Survival nach 3 Jahren - Primärfälle Stadium I und II",
                "Derzeit keine Vorgabe",  "286",  "546",  "52.38%"),
            
            new EQIndicatorModel(
                "7",
                "Overall Survival nach 1 Jahr - Nicht-Primärfälle",
                "Derzeit keine Vorgabe",  "387",  "521",  "74.28%"),
        };

        return items;
    }
    
    #endregion

    #region Utilities

    /// <summary>
    /// Holds a list of sub-indicators for each string key. It is null until assigned and is set
    /// back to null when a new file begins.
    /// </summary>
    Dictionary<string, List<KeySubindicatorBase>> _subIndicatorHash = null!;

    #endregion
}

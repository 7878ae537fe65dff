namespace OncoBox2.Features.Brust.MatrixEQ._Shared.Models;

/// <summary>
/// The filter the three EQ screens (performance, clinical, indicators) share; UcEQFilter edits it.
/// </summary>
public interface IEQFilterSettings
{
    DateTime FromDate { get; set; }
    DateTime ToDate { get; set; }
    bool UsePrimaryCase { get; set; }
    bool UseNonPrimaryCase { get; set; }
    bool UseUICC_I { get; set; }
    bool UseUICC_II { get; set; }
    bool UseUICC_III { get; set; }
    bool UseUICC_IV { get; set; }
    bool UseUICC_Other { get; set; }
    bool UsePreExistingCancerYes { get; set; }
    bool UsePreExistingCancerNo { get; set; }
    int AgeFrom { get; set; }
    int AgeTo { get; set; }
    bool OnlyDocumentationDone { get; set; }

    void Reset(int indicatorYear);
}

/*
 * Holds one study row with its partner, study name and four optional inclusion counts whose
 * suffixes name table columns 3 to 6.
 */
namespace OncoBox2.Features.Lunge.Indicators.Models;

public class StudyKN07Model
{
    public StudyKN07Model(int index)
    {
        Index = index;
        PartnerName = "";
        NameOfStudy = "";
    }

    public int Index { get; private set; }

    public string PartnerName { get; set; }

    public string NameOfStudy { get; set; }

    public int? IncludedAtOwnLocation_col3 { get; set; }

    public int? IncludedAtOtherLocation_col4 { get; set; }

    public int? IncludedFromOtherCenter_col5 { get; set; }

    public int? IncludedAtOtherCenter_col6 { get; set; }
}

/*
 * Holds one editable row of study participation data, with a fixed index set at construction and
 * free-text partner and study names.
 */
namespace OncoBox2.Features.Brust.Indicators.Models;

public class StudyKN11Model
{
    public StudyKN11Model(int index)
    {
        Index = index;
        PartnerName = "";
        NameOfStudy = "";
    }

    public int Index { get; private set; }
    public string PartnerName { get; set; }
    public string NameOfStudy { get; set; }
    /// <summary>
    /// The counts are nullable, so a value that was never entered stays distinct from zero.
    /// </summary>
    public int? CountCenterPatients { get; set; }
    public int? PatientsEnrolledAtOwnCenter { get; set; }
    public int? PatientsEnrolledAfterReferral { get; set; }
    public int? PatientsEnrolledAtOtherCenter { get; set; }
}

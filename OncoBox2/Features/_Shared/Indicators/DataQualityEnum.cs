/*
 * Grades an indicator's data quality, including incomplete, below-target and implausible results.
 */
namespace OncoBox2.Features._Shared.Indicators
{
    public enum DataQualityEnum
    {
        Unknown,
        OK,
        Incomplete,
        TargetNotReached,
        OKButUnplausible
    }
}

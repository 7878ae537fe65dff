/*
 * Holds two fixed lists of OPS procedure code strings and a third list that joins them, all as
 * static fields shared by every caller.
 */
namespace OncoBox2.Features.Prostata._Shared.Constants;

public static class OPSCodes
{
  public static readonly List<string> RPEList = new()
  {
    // RPE-OPS-Codes
    "5-604", "5-604.0", "5-604.01", "5-604.02", "5-604.1", "5-604.11", "5-604.12", "5-604.2", "5-604.21",
    "5-604.22", "5-604.3", "5-604.31", "5-604.32", "5-604.4", "5-604.41", "5-604.42", "5-604.5", "5-604.51", "5-604.52", "5-604.x", "5-604.y"
  };

  public static readonly List<string> RZEList = new()
  {
    // RZE-OPS-Codes
    "5-576", "5-576.0", "5-576.00", "5-576.01", "5-576.02", "5-576.0x", "5-576.1", "5-576.10", "5-576.11",
    "5-576.12", "5-576.1x", "5-576.2", "5-576.20", "5-576.21", "5-576.22", "5-576.2x", "5-576.3", "5-576.30", "5-576.31", "5-576.32", "5-576.3x", "5-576.4", "5-576.40", "5-576.41", "5-576.42", "5-576.4x", "5-576.5", "5-576.50",
    "5-576.51", "5-576.52", "5-576.5x", "5-576.6", "5-576.60", "5-576.61", "5-576.62", "5-576.6x", "5-576.7", "5-576.70", "5-576.71", "5-576.72", "5-576.7x", "5-576.8", "5-576.80", "5-576.81", "5-576.82", "5-576.8x", "5-576.x", "5-576.x0", "5-576.x1", "5-576.x2", "5-576.xx", "5-576.y"
  };

  /// <summary>
  /// Static field initializers run in the order they appear, so both source lists already exist
  /// here. RPE codes come first, then RZE codes. Placing this field above them would pass null to
  /// Concat.
  /// </summary>
  public static readonly List<string> RPEOrRZEList = RPEList.Concat(RZEList).ToList();
}

/*
 * Holds OPS procedure codes as static string lists: an X-list set for BET and Mastektomie, a
 * non-X-list set for Lympknotenentnahmen, and merged lists built from them.
 */
namespace OncoBox2.Features.Brust._Shared.Constants
{
    /// <summary>
    /// See https://www.dimdi.de/dynamic/de/klassifikationen/icd/ops/. The ops-1 folder shows the OPS for 2021, the shared folder shows the OPS for the current year.
    /// </summary>
    public static class OPSCodes
    {
        public static List<string> NonXListLympknotenentnahmen = ["5-401", "5-401.11", "5-401.13", "5-402", "5-402.10", "5-402.11", "5-402.12", "5-402.13", "5-404", "5-404.00", "5-404.01", "5-404.02", "5-404.03", "5-406", "5-406.10", "5-406.11", "5-406.12", "5-406.13", "5-407", "5-407.00", "5-407.01", "5-407.02", "5-407.03"];

        /// <summary>
        /// "5-870.a0" appears twice here, but the Union calls below keep only its first occurrence.
        /// </summary>
        public static List<string> XListBET = ["5-870", "5-870.90", "5-870.91", "5-870.a0", "5-870.a0", "5-870.a1", "5-870.a2", "5-870.a3", "5-870.a4", "5-870.a5", "5-870.a6", "5-870.a7", "5-870.ax"];
        public static List<string> XListMastektomie = ["5-872", "5-872.0", "5-872.1", "5-872.x", "5-872.y", "5-874", "5-874.0", "5-874.1", "5-874.2", "5-874.4", "5-874.5", "5-874.6", "5-874.7", "5-874.8", "5-874.x", "5-874.y", "5-877", "5-877.0", "5-877.10", "5-877.11", "5-877.12", "5-877.1x", "5-877.20", "5-877.21", "5-877.22", "5-877.2x", "5-877.x", "5-877.y"];
        /// <summary>
        /// Static initializers run in textual order, so both source lists must stay declared above
        /// this line. Union keeps the first occurrence of each code, with BET codes first. The
        /// result is a separate list, so later edits to the source lists do not reach it.
        /// </summary>
        public static List<string> XListAll = [.. XListBET.Union(XListMastektomie)];

        /// <summary>
        /// Merges the X-list codes with the Lympknotenentnahmen codes into one list without
        /// duplicates.
        /// </summary>
        public static List<string> All = [.. XListAll.Union(NonXListLympknotenentnahmen)];
    }
}

/*
 * Holds a small per-case summary as a mutable record: tumor categories before and after surgery,
 * plus yes/no flags, all starting at None or false so two untouched instances compare equal.
 */
namespace OncoBox2.Features.Brust._Shared.Models {
    public record CaseBasicData {
        /// <summary>
        /// NichtZuzuordnen is a separate member from None, so a category set to it is told apart
        /// from one left at the default.
        /// </summary>
        public enum TumorCategory {
            None,
            Tis,
            T1,
            T2,
            T3,
            T4,
            NPlus,
            M1,
            NichtZuzuordnen,
        };

        public TumorCategory PreopTumorCategory { get; set; } = TumorCategory.None;
        public TumorCategory PostopTumorCategory { get; set; } = TumorCategory.None;
        public bool IsAtLeastOneTumorboardGroup { get; set; } = false;
        public bool IsAtLeastOneSystemicTherapieGroup { get; set; } = false;
        public bool IsWithOPBET { get; set; } = false;
        public bool IsWithOPMastektomie { get; set; } = false;
        public bool IsRezidivCase { get; set; } = false;
        public bool IsCenterCase { get; set; } = false;
    }
}

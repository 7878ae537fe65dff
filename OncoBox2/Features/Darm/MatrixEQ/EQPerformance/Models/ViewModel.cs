/*
 * Groups the case and patient counts, a FilterSettings built from the indicator year, and three
 * EQRow lists (Kolon, Rektum, Gesamt), which start empty.
 */
using System.ComponentModel;

namespace OncoBox2.Features.Darm.MatrixEQ.EQPerformance.Models
{
    public record ViewModel
    {
        public int TotalCases { get; set; }
        public int MatchingCases { get; set; }
        public int MatchingPatients { get; set; }

        public FilterSettings Filter { get; set; }

        public BindingList<EQRow> MatrixDataKolon { get; set; }

        public BindingList<EQRow> MatrixDataRektum { get; set; }

        public BindingList<EQRow> MatrixDataGesamt { get; set; }

        /// <summary>
        /// The year goes straight to FilterSettings, so the filter begins with that year's default
        /// window.
        /// </summary>
        public ViewModel(int indicatorYear)
        {
            Filter = new FilterSettings(indicatorYear);

            MatrixDataKolon = [];
            MatrixDataRektum = [];
            MatrixDataGesamt = [];
        }
    }
}

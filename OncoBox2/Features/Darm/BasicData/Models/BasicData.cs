/*
 * Holds the results of one evaluation pass: three table sources for the Kolon, Rektum and combined
 * scopes, the operative-expertise case lists for each scope, and the surgical procedure counts.
 */
using OncoBox2.Features.Darm._Shared.Models;
using System.ComponentModel;

namespace OncoBox2.Features.Darm.BasicData.Models
{
    public class BasicData
    {
        public BindingList<BDUpperRow> BasicKolonUpperDataBindingList { get; set; }
        public BindingList<BDUpperRow> BasicRektumUpperDataBindingList { get; set; }
        public BindingList<BDUpperRow> BasicKolonAndRektumUpperDataBindingList { get; set; }

        public List<CaseOverview> OperativeExpertiseKolonCases { get; set; } = new List<CaseOverview>();
        public List<CaseOverview> OperativeExpertiseRektumCases { get; set; } = new List<CaseOverview>();
        public List<CaseOverview> OperativeExpertiseKolonAndRektumCases { get; set; } = new List<CaseOverview>();

        public int? NumberSurgicalProceduresKolon { get; set; }
        public int? NumberSurgicalProceduresRektum { get; set; }
        /// <summary>
        /// Treats a missing count as zero, so 12 Kolon and null Rektum give 12; the result is never
        /// null despite its nullable type.
        /// </summary>
        public int? NumberSurgicalProceduresKolonAndRektum =>
            (NumberSurgicalProceduresKolon ?? 0) + (NumberSurgicalProceduresRektum ?? 0);
    }
}

/*
 * Groups the rebuilt table rows with the surgical expertise entries that passed filtering.
 */
using System.ComponentModel;

namespace OncoBox2.Features.Lunge.BasicData.Models;

public class BasicData
{
    public BindingList<BDUpperRow> BasicUpperDataBindingList { get; set; } = new();
    public List<SurgicalExpertiseModel> SurgicalExpertises { get; set; } = new();
}

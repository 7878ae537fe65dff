/*
 * Copies an operative expertise entry's OP_ID and its OP_Datum, formatted through AsFormattedDate,
 * for display.
 */
using OncoBox2.Extensions;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge.BasicData.Models;

public record SurgicalExpertiseModel
{
    public SurgicalExpertiseModel(OncoBoxLungeOperative_Expertise surExp)
    {
        OP_ID = surExp.OP_ID;
        OP_Date = surExp.OP_Datum.AsFormattedDate();
    }

    public string OP_ID { get; set; }
    public string OP_Date { get; set; }
}

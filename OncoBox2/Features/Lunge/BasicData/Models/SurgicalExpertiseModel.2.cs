/*
 * Turns an operative expertise record into a grid row holding its ID and its operation date as
 * formatted text.
 */
using OncoBox2.Core;
using OncoBox2.Extensions;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge.BasicData.Models;

public record SurgicalExpertiseModel
{
    public string OP_ID { get; set; }
    public string OP_Date { get; set; }

    public SurgicalExpertiseModel(OncoBoxLungeOperative_Expertise surExp)
    {
        OP_ID = surExp.OP_ID;
        OP_Date = surExp.OP_Datum.AsFormattedDate();
    }
}

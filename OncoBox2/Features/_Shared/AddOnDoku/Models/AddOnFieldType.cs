/*
 * Lists the kinds of value an add-on documentation field can hold.
 */
namespace OncoBox2.Features._Shared.AddOnDoku.Models;

public enum AddOnFieldType
{
    FreeText,
    Decimal,
    Date,
    SingleSelection,
    MultiSelection
}

/*
 * Three indicator scopes: Kolon, Rektum, and Gesamt, the combined total.
 */
namespace OncoBox2.Features.Darm._Shared.Services.EQIndicators
{
    public enum EQIndicatorScope
    {
        Kolon,
        Rektum,
        Gesamt
    }
}

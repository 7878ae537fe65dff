using OncoBox2.Core;
namespace OncoBox2.Features._Shared.LoginWindow.Services;
/// <summary>
/// Описывает корректные параметры входа пользователя в приложение.
/// </summary>
/// <param name="ImportModeIndex">
/// Выбранный режим загрузки файла.
/// </param>
/// <param name="AuditYear">
/// Отчетный год аудита, выбранный пользователем.
/// </param>
/// <param name="Center">
/// Данные диагностического центра пользователя.
/// </param>
/// <param name="TdsFileName">
/// Имя входного файла формата .tds.
/// </param>
/// <param name="SecondaryFileName">
/// Имя вторичного входного файла формата .tds.
/// </param>
public sealed record LoginActivationRequest(
    int ImportModeIndex,
    int AuditYear,
    CenterInfo Center,
    string TdsFileName,
    string SecondaryFileName
) { }

namespace OncoBox2.Features._Shared.AddOnDoku.Models;

/// <summary>Essential case info for Add-on documentation.</summary>
/// <param name="CaseId">Case ID (e.g. 2026_250)</param>
/// <param name="PatientId">Patient ID</param>
/// <param name="BirthYear">Geburtsjahr</param>
/// <param name="Gender">Geschlecht</param>
/// <param name="DiagnosisDate">Diagnosedatum</param>
/// <param name="CaseCategoryName">StellungFall / CaseCategory display name</param>
public record AddOnEssentialCaseInfo(
    string CaseId,
    string PatientId,
    string BirthYear,
    string Gender,
    string DiagnosisDate,
    string CaseCategoryName
) {

    /// <summary>Display line for combo / header</summary>
    public string DisplayLabel => $"{CaseId}  |  {PatientId}";
}

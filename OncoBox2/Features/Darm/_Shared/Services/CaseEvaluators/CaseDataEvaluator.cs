/*
 * Fills the display fields of a colorectal case's CompleteData from the case's parsed XML record,
 * the patient's master data and values the case overview already holds. Evaluate runs a fixed
 * sequence of Fill steps. Each step reads one area of the XML (diagnosis, histology, tumour boards
 * and therapies, psychosocial, studies, comorbidities, follow-up, documentation) and writes
 * strings or dates onto the shared CompleteData object. Coded XML values are turned into text
 * through Translator with the field's value set, while some labels are picked directly from the
 * language captured at construction. Lists are mostly joined with "; ", and missing data gives ""
 * or "---" depending on the field.
 */
using OncoBox2.Core;
using OncoBox2.Extensions;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services.Util;
using OncoBox2.Xml;
using OncoBox2.Xml.Darm;
using Fields = OncoBox2.Xml.Darm.Fields;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators;

/// <summary>
/// Its only field is the readonly language, so it keeps no per-case state between Evaluate calls,
/// and every literal label it writes follows that language.
/// </summary>
public class CaseDataEvaluator : ICaseEvaluator
{
    /// <summary>
    /// The language is read once here and stored, so a later change of the current language does
    /// not affect labels from this instance; text produced by Translator does not depend on this
    /// field.
    /// </summary>
    public CaseDataEvaluator()
    {
        _currentLanguage = LanguageHelper.GetCurrentLanguage();
    }
    private readonly Language _currentLanguage;

    /// <summary>
    /// Reports int.MaxValue, the largest value an int can hold, as this evaluator's priority.
    /// </summary>
    public int Priority => int.MaxValue;

    /// <summary>
    /// Writes only into caseOverview.CompleteData. Order matters inside some steps: FillDiagnose
    /// sets CaseDate before formatting it, FillHistologie derives the case-profile text from the
    /// molecular pathology string it has just built, and FillTumourboard assembles combined fields
    /// from parts set earlier in the same method. FillDocumentationQualityAssessment counts
    /// caseOverview.Problems as they stand when it runs.
    /// </summary>
    public void Evaluate(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        FillStammdaten(caseOverview);
        FillDiagnose(caseOverview, xmlCase);
        FillHistologie(caseOverview, xmlCase);
        FillTumourboard(caseOverview, xmlCase);
        FillPsychosozial(caseOverview, xmlCase);
        FillStudien(caseOverview, xmlCase);
        FillComorbidities(caseOverview, xmlCase);
        FillFollowUp(caseOverview, xmlCase);
        FillDocumentationQualityAssessment(caseOverview, xmlCase);
    }

    /// <summary>
    /// Uses only the case overview and the patient's master data, not the case XML. The case count
    /// is the number of cases attached to the patient, not just this one.
    /// </summary>
    private void FillStammdaten(CaseOverview caseOverview)
    {
        var caseData = caseOverview.CompleteData;
        var stammdaten = caseOverview.Patient.OriginalXmlData.Stammdaten;

        caseData.D8_OncoBox_ID = caseOverview.PatientId;
        caseData.D9_Fall_ID = caseOverview.Id;
        // BirthYear is nullable; when it is absent the field becomes "" rather than null.
        caseData.D10_Geburtsjahr = caseOverview.Patient.BirthYear != null ? caseOverview.Patient.BirthYear.Value.ToString() : "";
        caseData.D11_Geschlecht = Translator.TranslateValue(stammdaten.Geschlecht, new Fields.Patient.Stammdaten.Geschlecht.Geschlecht_values());
        // The same Sterbedatum also feeds H44 in FillFollowUp, which shows "---" when it does not
        // convert, while this field passes the raw value straight to AsFormattedDate.
        caseData.D12_Sterbedatum = stammdaten.Sterbedatum.AsFormattedDate();
        caseData.D13_AnzahlFaelle = caseOverview.Patient.Cases.Count.ToString();
    }

    /// <summary>
    /// Builds the diagnosis block. Pre-therapeutic and post-operative T, N and M are each
    /// translated on their own and then joined with their prefix fields into one TNM string, and
    /// both UICC stages are taken from values the case overview already holds.
    /// </summary>
    private void FillDiagnose(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        var caseData = caseOverview.CompleteData;
        var xmlDiag = xmlCase.Diagnose;

        // Zertifizierung is first converted to its XML enum text; a null result is replaced by ""
        // before translation.
        caseData.D15_Zentrumsfall_Primaerfall = Translator.TranslateValue(xmlDiag.Zertifizierung.XmlEnumToString() ?? "", new Fields.Patient.Fall.Diagnose.Zertifizierung.Zertifizierung_values());
        // CaseDate is stored as a date and then formatted, so D16 always shows the same value that
        // other code reads from CaseDate.
        caseData.CaseDate = CaseDateUtil.GetCaseDate(caseOverview);
        caseData.D16_Falldatum_Zaehldatum = caseData.CaseDate.AsFormattedDate();

        // The age is written only when Alter parses as a whole number; otherwise D17 keeps
        // whatever value it had before this call.
        if (int.TryParse(xmlDiag.Alter, out var ageAtDiag))
            caseData.D17_AlterbeiDiagnose = ageAtDiag.ToString();

        caseData.D18_SynchronePrimaertumore = Translator.TranslateValue(xmlDiag.Mehrfachdiagnose, new Fields.Patient.Fall.Diagnose.Mehrfachdiagnose.Mehrfachdiagnose_values());
        caseData.D19_Krebsvorerkrankung = Translator.TranslateValue(xmlCase.Anamnese.Krebsvorerkrankungen, new Fields.Patient.Fall.Anamnese.Krebsvorerkrankungen.Krebsvorerkrankungen_values());
        caseData.D20_Fallkategorie = Translator.TranslateValue(caseOverview.CaseCategory.ToString(), new DarmCaseCategory_values());
        caseData.D21_ICD_10_Code = Translator.TranslateValueAndShow(xmlDiag.ICD_10, new Fields.Patient.Fall.Diagnose.ICD_10.ICD_10_values());
        caseData.D22_ICD_11_Code = Translator.TranslateValueAndShow(xmlDiag.ICD_11, new Fields.Patient.Fall.Diagnose.ICD_11.ICD_11_values());
        // Location and risk classification get a fixed "not relevant" label in the current
        // language, whatever the XML holds.
        caseData.D23_Lokalisation = _currentLanguage == Language.German ? "Nicht relevant" : "Not relevant";
        caseData.D24_Risikoklassifizierung = _currentLanguage == Language.German ? "Nicht relevant" : "Not relevant";
        caseData.D25T_Praeth_T = Translator.TranslateValue(xmlDiag.Praeth_T, new Fields.Patient.Fall.Diagnose.Praeth_T.Praeth_T_values());
        caseData.D25N_Praeth_N = Translator.TranslateValue(xmlDiag.Praeth_N, new Fields.Patient.Fall.Diagnose.Praeth_N.Praeth_N_values());
        caseData.D25M_Praeth_M = Translator.TranslateValue(xmlDiag.Praeth_M, new Fields.Patient.Fall.Diagnose.Praeth_M.Praeth_M_values());
        // Each prefix field is concatenated in front of its translated value, so a prefix "c" and
        // a translated T of "T2" give "cT2"; string concatenation treats null parts as empty.
        caseData.D25_Praeth_TNM = GetTNMFormatted(xmlDiag.Praeth_T_c_p + caseData.D25T_Praeth_T, xmlDiag.Praeth_N_c_p + caseData.D25N_Praeth_N, xmlDiag.Praeth_M_c_p + caseData.D25M_Praeth_M);
        caseData.D26_Praeth_UICC = caseOverview.UICCPraeth.Name;
        caseData.D27T_Postop_T = Translator.TranslateValue(xmlDiag.Postop_T, new Fields.Patient.Fall.Diagnose.Postop_T.Postop_T_values());
        caseData.D27N_Postop_N = Translator.TranslateValue(xmlDiag.Postop_N, new Fields.Patient.Fall.Diagnose.Postop_N.Postop_N_values());
        caseData.D27M_Postop_M = Translator.TranslateValue(xmlDiag.Postop_M, new Fields.Patient.Fall.Diagnose.Postop_M.Postop_M_values());
        // The post-operative T part also gets y_Symbol and a space in front. When y_Symbol and the
        // other T parts are all empty, the result is a single space, which GetTNMFormatted still
        // treats as blank.
        caseData.D27_Postop_TNM = GetTNMFormatted(xmlDiag.y_Symbol + " " + xmlDiag.Postop_T_c_p + caseData.D27T_Postop_T, xmlDiag.Postop_N_c_p + caseData.D27N_Postop_N, xmlDiag.Postop_M_c_p + caseData.D27M_Postop_M);
        caseData.D28_Postop_UICC = caseOverview.UICCPostop.Name;
        // One translated location per distant-metastasis entry, in XML order, joined with "; ";
        // duplicates are kept and an empty array gives "".
        caseData.D29_LokalisationFernmetastasen = string.Join("; ", xmlCase.Fernmetastase.Select(x => Translator.TranslateValue(x.Fernmetastase_Lokalisation, new Fields.Patient.Fall.Fernmetastase.Fernmetastase_Lokalisation.Fernmetastase_Lokalisation_values())));
        caseData.D30_Gesamtbeurteilung_Residualstatus = Translator.TranslateValue(xmlDiag.Gesamtbeurteilung_Residualstatus, new Fields.Patient.Fall.Diagnose.Gesamtbeurteilung_Residualstatus.Gesamtbeurteilung_Residualstatus_values());
        caseData.D31_Gesamtbeurteilung_Tumorstatus = Translator.TranslateValue(xmlDiag.Gesamtbeurteilung_Tumorstatus, new Fields.Patient.Fall.Diagnose.Gesamtbeurteilung_Tumorstatus.Gesamtbeurteilung_Tumorstatus_values());
    }

    /// <summary>
    /// Produces "T; N; M" as soon as any one part has non-whitespace content and keeps empty parts
    /// as empty slots, so T "cT2" with N and M empty gives "cT2; ; ". It returns "" only when all
    /// three parts are null or whitespace.
    /// </summary>
    private static string GetTNMFormatted(string T, string N, string M)
    {
        return !string.IsNullOrWhiteSpace(T) || !string.IsNullOrWhiteSpace(N) || !string.IsNullOrWhiteSpace(M) ? $"{T}; {N}; {M}" : "";
    }

    /// <summary>
    /// The histology count includes every entry, dated or not, while the tumour type and molecular
    /// results are chosen as described in their helpers.
    /// </summary>
    private void FillHistologie(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        var caseData = caseOverview.CompleteData;
        var xmlHist = xmlCase.Histologie;

        caseData.D33_AnzahlHistologien = xmlHist.Length.ToString();
        caseData.D34_Tumortyp = GetD32_Tumortyp(xmlHist);
        caseData.D35_Molekularpathologie = GetD35_Molekularpathologie(xmlHist);
        // The case-profile variant is the same text with each "; " separator replaced by a line
        // break, so it has to be computed after D35 is set.
        caseData.D35_MolekularpathologieCaseProfile = caseData.D35_Molekularpathologie.Replace("; ", Environment.NewLine);
    }

    /// <summary>
    /// Returns the tumour type text of the latest histology that has one, or "" when no entry has a
    /// tumour type.
    /// </summary>
    private string GetD32_Tumortyp(OncoBoxDarmPatientFallHistologie[] xmlHist)
    {
        // Only entries with a non-blank Tumortyp are kept; they are sorted by histology date and
        // the last one is taken. LINQ sorts a null date before any real date, so an undated entry
        // is chosen only when no dated entry qualifies. Among equal dates the later array entry
        // wins, because the sort is stable.
        var latestHistology = xmlHist.Where(x => !string.IsNullOrWhiteSpace(x.Tumortyp)).OrderBy(h => h.Tumor_Histologiedatum.FromXmlDate()).LastOrDefault();
        if (latestHistology == null)
            return string.Empty;

        var tumortypText = "";
        if (!string.IsNullOrWhiteSpace(latestHistology.Tumortyp))
            tumortypText = latestHistology.Tumortyp ?? "";
        return tumortypText;
    }

    /// <summary>
    /// Maps each histology's MMR, MSI, MLH1 methylation, BRAF, KRAS and NRAS codes to fixed labels
    /// in the current language; codes not listed add nothing. Each marker's checks compare one
    /// field against different codes, so a single histology adds at most one label per marker.
    /// </summary>
    private string GetD35_Molekularpathologie(OncoBoxDarmPatientFallHistologie[] xmlHist)
    {
        var molPath = new List<string>();

        foreach (var hist in xmlHist)
        {
            if (hist.Ergebnis_MMR_Proteine == "UB")
                molPath.Add(_currentLanguage == Language.German ? "MMR - unauffällig" : "MMR - inconspicuous");
            if (hist.Ergebnis_MMR_Proteine == "NE")
                molPath.Add(_currentLanguage == Language.German ? "MMR - nicht eindeutig" : "MMR - inconclusive");
            if (hist.Ergebnis_MMR_Proteine == "AA")
                molPath.Add(_currentLanguage == Language.German ? "MMR - anderes Ausfallmuster" : "MMR - other failure pattern");
            if (hist.Ergebnis_MMR_Proteine == "AU")
                molPath.Add(_currentLanguage == Language.German ? "MMR - Ausfall MLH1/PMS2" : "MMR - MLH1/PMS2 failure");
            if (hist.Ergebnis_MSI_Analyse == "MSI-H")
                molPath.Add(_currentLanguage == Language.German ? "MSI-High" : "MSI High");
            if (hist.Ergebnis_MSI_Analyse == "MSI-L")
                molPath.Add(_currentLanguage == Language.German ? "MSI-Low/MSS" : "MSI Low/MSS");
            if (hist.MLH1_Promotormethylierung == "J")
                molPath.Add(_currentLanguage == Language.German ? "MLH1-Promotormethylierung positiv" : "MLH1 promoter methylation positive");
            if (hist.MLH1_Promotormethylierung == "N")
                molPath.Add(_currentLanguage == Language.German ? "MLH1-Promotormethylierung negativ" : "MLH1 promoter methylation negative");
            if (hist.BRAF == "W")
                molPath.Add(_currentLanguage == Language.German ? "BRAF (Wildtyp)" : "BRAF (wild type)");
            if (hist.BRAF == "M")
                molPath.Add(_currentLanguage == Language.German ? "BRAF (Mutation)" : "BRAF (mutation)");
            if (hist.KRAS == "W")
                molPath.Add(_currentLanguage == Language.German ? "KRAS (Wildtyp)" : "KRAS (wild type)");
            if (hist.KRAS == "M")
                molPath.Add(_currentLanguage == Language.German ? "KRAS (Mutation)" : "KRAS (mutation)");
            if (hist.NRAS == "W")
                molPath.Add(_currentLanguage == Language.German ? "NRAS (Wildtyp)" : "NRAS (wild type)");
            if (hist.NRAS == "M")
                molPath.Add(_currentLanguage == Language.German ? "NRAS (Mutation)" : "NRAS (mutation)");
        }

        // Distinct drops repeats across histologies and keeps the order of first appearance: two
        // histologies that both report KRAS "M" give a single "KRAS (mutation)". With no matching
        // codes the result is "".
        return string.Join("; ", molPath.Distinct());
    }

    /// <summary>
    /// Fills counts and first dates for tumour boards, operations and therapies. Entries whose date
    /// does not convert through FromXmlDate are left out both when counting and when choosing the
    /// earliest entry.
    /// </summary>
    private void FillTumourboard(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        var caseData = caseOverview.CompleteData;
        var xmlTumourBoard = xmlCase.Tumorkonferenz;
        var xmlOps = xmlCase.Operation;
        var xmlDiag = xmlCase.Diagnose;
        var xmlRayT = xmlCase.Strahlentherapie;
        var xmlSysT = xmlCase.Systemtherapie;

        caseData.H8_AnzahlTumorkonferenzen = GetH8_AnzahlTumorkonferenzen(xmlTumourBoard);
        // Operations without a usable OP date are not counted, so H9 can be lower than the array
        // length.
        caseData.H9_AnzahlOperationen = xmlOps.Count(o => o.OP_Datum.FromXmlDate().HasValue).ToString();
        caseData.H10_AnzahlStrahlentherapien = xmlRayT.Count(t => t.Strahlentherapie_Beginn.FromXmlDate().HasValue).ToString();
        caseData.H11_AnzahlChemotherapien = GetH11_AnzahlChemotherapien(xmlSysT);
        // The diagnosis date is kept as a nullable date as well as formatted text.
        caseData.DateDiagnosis = xmlDiag.Diagnosedatum.FromXmlDate();
        caseData.H13_Diagnosedatum = caseData.DateDiagnosis.AsFormattedDate();
        caseData.H14_Praeth_Tumorkonferenz = GetH14_Praeth_Tumorkonferenz(xmlTumourBoard);
        caseData.H15_Postop_Tumorkonferenz = GetH15_Postop_Tumorkonferenz(xmlTumourBoard);
        // The formatted date of the earliest dated operation, or null when none has a date;
        // GetH16C_OPS_Code picks the same operation with the same filter and ordering.
        caseData.H16D_OP_Datum = xmlOps.Where(o => o.OP_Datum.FromXmlDate().HasValue).OrderBy(xt => xt.OP_Datum.FromXmlDate()).FirstOrDefault()?.OP_Datum.AsFormattedDate();
        caseData.H16C_OPS_Code = GetH16C_OPS_Code(xmlOps);
        // Must come after the two assignments above, because it reads H16D and H16C back from
        // caseData.
        caseData.H16_OP_Datum_OPS_Code = GetH16_OP_Datum_OPS_Code(caseData);
        // Start and end are each the earliest value among their own dated entries and are chosen
        // separately, so with several radiotherapies the end can come from a different record than
        // the start.
        caseData.H17B_BeginnStrahlentherapie = xmlRayT.Where(o => o.Strahlentherapie_Beginn.FromXmlDate().HasValue).OrderBy(x => x.Strahlentherapie_Beginn.FromXmlDate()).FirstOrDefault()?.Strahlentherapie_Beginn.FromXmlDate();
        caseData.H17E_EndeStrahlentherapie = xmlRayT.Where(o => o.Strahlentherapie_Ende.FromXmlDate().HasValue).OrderBy(x => x.Strahlentherapie_Ende.FromXmlDate()).FirstOrDefault()?.Strahlentherapie_Ende.FromXmlDate();
        caseData.H17_Strahlentherapie = GetDateStartEndPeriodFormatted(caseData.H17B_BeginnStrahlentherapie, caseData.H17E_EndeStrahlentherapie);
        // The chemotherapy, targeted, immune/antibody, hormone and stem-cell periods each take
        // start and end from one record: the earliest-starting therapy whose type is in that
        // category's code list. Combination codes such as "CIZ" appear in several lists, so one
        // record can fill H18, H19 and H20 at the same time.
        caseData.H18B_BeginnChemotherapie = GetH18_Chemotherapie(xmlSysT)?.Systemtherapie_Beginn.FromXmlDate();
        caseData.H18E_EndeChemotherapie = GetH18_Chemotherapie(xmlSysT)?.Systemtherapie_Ende.FromXmlDate();
        caseData.H18_Chemotherapie = GetDateStartEndPeriodFormatted(caseData.H18B_BeginnChemotherapie, caseData.H18E_EndeChemotherapie);
        caseData.H19N_BeginnZielgerichteteSubstanzen = GetH19_ZielgerichteteSubstanzen(xmlSysT)?.Systemtherapie_Beginn.FromXmlDate();
        caseData.H19E_EndeZielgerichteteSubstanzen = GetH19_ZielgerichteteSubstanzen(xmlSysT)?.Systemtherapie_Ende.FromXmlDate();
        caseData.H19_ZielgerichteteSubstanzen = GetDateStartEndPeriodFormatted(caseData.H19N_BeginnZielgerichteteSubstanzen, caseData.H19E_EndeZielgerichteteSubstanzen);
        caseData.H20B_BeginnImmun__Antikoerpertherapie = GetH20_Immun__Antikoerpertherapie(xmlSysT)?.Systemtherapie_Beginn.FromXmlDate();
        caseData.H20E_EndeImmun__Antikoerpertherapie = GetH20_Immun__Antikoerpertherapie(xmlSysT)?.Systemtherapie_Ende.FromXmlDate();
        caseData.H20_Immun__Antikoerpertherapie = GetDateStartEndPeriodFormatted(caseData.H20B_BeginnImmun__Antikoerpertherapie, caseData.H20E_EndeImmun__Antikoerpertherapie);
        caseData.H21B_BeginnHormontherapie = GetH21_Hormontherapie(xmlSysT)?.Systemtherapie_Beginn.FromXmlDate();
        caseData.H21E_EndeHormontherapie = GetH21_Hormontherapie(xmlSysT)?.Systemtherapie_Ende.FromXmlDate();
        caseData.H21_Hormontherapie = GetDateStartEndPeriodFormatted(caseData.H21B_BeginnHormontherapie, caseData.H21E_EndeHormontherapie);
        caseData.H22B_BeginnStammzelltransplantation = GetH22_Stammzelltransplantation(xmlSysT)?.Systemtherapie_Beginn.FromXmlDate();
        caseData.H22E_EndeStammzelltransplantation = GetH22_Stammzelltransplantation(xmlSysT)?.Systemtherapie_Ende.FromXmlDate();
        caseData.H22_Stammzelltransplantation = GetDateStartEndPeriodFormatted(caseData.H22B_BeginnStammzelltransplantation, caseData.H22E_EndeStammzelltransplantation);
        caseData.H23_Nicht_interventionelleTherapien = GetH23_Nicht_interventionelleTherapien(xmlSysT);
    }

    /// <summary>
    /// Combines the first operation's date D and OPS codes C: both present gives "D (C)", only the
    /// date gives "D (---)", only the codes gives "--- (C)", and neither gives "".
    /// </summary>
    private static string GetH16_OP_Datum_OPS_Code(CaseData data)
    {
        if (!string.IsNullOrWhiteSpace(data.H16D_OP_Datum) && !string.IsNullOrWhiteSpace(data.H16C_OPS_Code))
            return data.H16D_OP_Datum + " (" + data.H16C_OPS_Code + ")";

        if (!string.IsNullOrWhiteSpace(data.H16D_OP_Datum) && string.IsNullOrWhiteSpace(data.H16C_OPS_Code))
            return data.H16D_OP_Datum + " (---)";

        if (string.IsNullOrWhiteSpace(data.H16D_OP_Datum) && !string.IsNullOrWhiteSpace(data.H16C_OPS_Code))
            return "--- (" + data.H16C_OPS_Code + ")";

        return "";
    }

    /// <summary>
    /// Returns "" only when both dates are null. If just one is present, the " - " separator still
    /// appears, and the missing side is whatever AsFormattedDate produces for a null date.
    /// </summary>
    private static string GetDateStartEndPeriodFormatted(DateTime? dateStart, DateTime? dateEnd)
    {
        return dateStart == null && dateEnd == null ? "" : dateStart.AsFormattedDate() + " - " + dateEnd.AsFormattedDate();
    }

    /// <summary>
    /// Counts only conferences whose date converts; entries without a usable date are ignored.
    /// </summary>
    private string GetH8_AnzahlTumorkonferenzen(OncoBoxDarmPatientFallTumorkonferenz[] xmlTumourBoard)
    {
        return xmlTumourBoard.Count(th => th.Tumorkonferenz_Datum.FromXmlDate().HasValue).ToString();
    }

    /// <summary>
    /// Counts dated systemic therapies with a chemotherapy-bearing code. The code set matches
    /// GetH18_Chemotherapie, and the count and the H18 period agree only while both lists stay the
    /// same.
    /// </summary>
    private string GetH11_AnzahlChemotherapien(OncoBoxDarmPatientFallSystemtherapie[] xmlSystemtherapie)
    {
        var neededTherapies = new List<string>() { "CH", "CI", "CZ", "CIZ" };
        return xmlSystemtherapie.Count(th => neededTherapies.Contains(th.Systemtherapie_Therapieart) && th.Systemtherapie_Beginn.FromXmlDate().HasValue).ToString();
    }

    /// <summary>
    /// Earliest dated conference of type "praeth", formatted; null when there is none.
    /// </summary>
    private string? GetH14_Praeth_Tumorkonferenz(OncoBoxDarmPatientFallTumorkonferenz[] xmlTumourBoard)
    {
        return xmlTumourBoard.Where(t => t.Tumorkonferenz_Typ == "praeth" && t.Tumorkonferenz_Datum.FromXmlDate().HasValue).OrderBy(xt => xt.Tumorkonferenz_Datum.FromXmlDate()).FirstOrDefault()?.Tumorkonferenz_Datum.AsFormattedDate();
    }

    /// <summary>
    /// Earliest dated conference of type "postop" or "postth", so whichever of the two took place
    /// first is reported.
    /// </summary>
    private string? GetH15_Postop_Tumorkonferenz(OncoBoxDarmPatientFallTumorkonferenz[] xmlTumourBoard)
    {
        return xmlTumourBoard.Where(t => (t.Tumorkonferenz_Typ == "postop" || t.Tumorkonferenz_Typ == "postth") && t.Tumorkonferenz_Datum.FromXmlDate().HasValue)
                                     .OrderBy(xt => xt.Tumorkonferenz_Datum.FromXmlDate()).FirstOrDefault()?.Tumorkonferenz_Datum.AsFormattedDate();
    }

    /// <summary>
    /// Returns "" when no operation has a usable date, which includes an empty array because All is
    /// true for an empty sequence. Otherwise it joins all OPS codes of the earliest dated operation
    /// with "; ".
    /// </summary>
    private string GetH16C_OPS_Code(OncoBoxDarmPatientFallOperation[] xmlOperation)
    {
        if (xmlOperation.All(o => !o.OP_Datum.FromXmlDate().HasValue))
            return "";

        var operation = xmlOperation
            .Where(o => o.OP_Datum.FromXmlDate().HasValue)
            .OrderBy(xt => xt.OP_Datum.FromXmlDate())
            .FirstOrDefault();

        if (operation == null)
            return "";

        return string.Join("; ", operation.OPS);
    }

    /// <summary>
    /// The category code lists overlap: CZ counts as chemotherapy and targeted, CI as chemotherapy
    /// and immune, IZ as targeted and immune, and CIZ as all three.
    /// </summary>
    private OncoBoxDarmPatientFallSystemtherapie? GetH18_Chemotherapie(OncoBoxDarmPatientFallSystemtherapie[] xmlSystemtherapie)
    {
        var neededTherapies = new List<string>() { "CH", "CI", "CZ", "CIZ" };
        return GetTheFirstSystemTherapy(xmlSystemtherapie, neededTherapies);
    }

    private OncoBoxDarmPatientFallSystemtherapie? GetH19_ZielgerichteteSubstanzen(OncoBoxDarmPatientFallSystemtherapie[] xmlSystemtherapie)
    {
        var neededTherapies = new List<string>() { "ZS", "CZ", "CIZ", "IZ" };
        return GetTheFirstSystemTherapy(xmlSystemtherapie, neededTherapies);
    }

    private OncoBoxDarmPatientFallSystemtherapie? GetH20_Immun__Antikoerpertherapie(OncoBoxDarmPatientFallSystemtherapie[] xmlSystemtherapie)
    {
        var neededTherapies = new List<string>() { "IM", "CI", "CIZ", "IZ" };
        return GetTheFirstSystemTherapy(xmlSystemtherapie, neededTherapies);
    }

    private OncoBoxDarmPatientFallSystemtherapie? GetH21_Hormontherapie(OncoBoxDarmPatientFallSystemtherapie[] xmlSystemtherapie)
    {
        var neededTherapies = new List<string>() { "HO" };
        return GetTheFirstSystemTherapy(xmlSystemtherapie, neededTherapies);
    }

    private OncoBoxDarmPatientFallSystemtherapie? GetH22_Stammzelltransplantation(OncoBoxDarmPatientFallSystemtherapie[] xmlSystemtherapie)
    {
        var neededTherapies = new List<string>() { "SZ" };
        return GetTheFirstSystemTherapy(xmlSystemtherapie, neededTherapies);
    }

    /// <summary>
    /// Keeps therapies whose type is in the given list and whose start date converts, sorts them by
    /// start date and returns the first, or null when none match. On equal start dates the earlier
    /// array entry wins, because OrderBy is stable.
    /// </summary>
    private static OncoBoxDarmPatientFallSystemtherapie? GetTheFirstSystemTherapy(OncoBoxDarmPatientFallSystemtherapie[] xmlSystemtherapie, List<string> neededTherapies)
    {
        return xmlSystemtherapie.Where(th => neededTherapies.Contains(th.Systemtherapie_Therapieart)
                                                  && th.Systemtherapie_Beginn.FromXmlDate().HasValue)
                                     .OrderBy(x => x.Systemtherapie_Beginn.FromXmlDate())
                                     .FirstOrDefault();
    }

    /// <summary>
    /// Ignores dates entirely: every entry with one of the five listed codes counts, and the
    /// translated texts are de-duplicated in order of first appearance before being joined with ";
    /// ".
    /// </summary>
    private string GetH23_Nicht_interventionelleTherapien(OncoBoxDarmPatientFallSystemtherapie[] xmlSystemtherapie)
    {
        var allTherapies = xmlSystemtherapie.Where(t => t.Systemtherapie_Therapieart == "AS" // AS = "Active Surveillance"
                                                        || t.Systemtherapie_Therapieart == "WS"  // WS = "Watch & Wait"
                                                        || t.Systemtherapie_Therapieart == "WW"  // WW = "Watchful waiting"
                                                        || t.Systemtherapie_Therapieart == "WA"  // WA = "Watch & Act"
                                                        || t.Systemtherapie_Therapieart == "BSC"); // BSC = "Best Supportive Care"
        return string.Join("; ", allTherapies.Select(x => Translator.TranslateValue(x.Systemtherapie_Therapieart, new Fields.Patient.Fall.Systemtherapie.Systemtherapie_Therapieart.Systemtherapie_Therapieart_values())).Distinct());
    }

    private void FillPsychosozial(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        var caseData = caseOverview.CompleteData;
        var psycho = xmlCase.Psychosozial;

        caseData.H25_Distressscreening = Translator.TranslateValue(xmlCase.Psychosozial.DistressScreening, new Fields.Patient.Fall.Psychosozial.DistressScreening.DistressScreening_values());
        caseData.H26_BeratungSozialdienst = GetH26_BeratungSozialdienst(psycho);
    }

    /// <summary>
    /// Sozialdienstkontakt can hold either a date or a code. When it converts to a date, the
    /// formatted date is shown; otherwise the value is translated through the contact value set. A
    /// null or empty result becomes "".
    /// </summary>
    private string GetH26_BeratungSozialdienst(OncoBoxDarmPatientFallPsychosozial psycho)
    {
        var value = psycho.Sozialdienstkontakt.FromXmlDate().HasValue ? psycho.Sozialdienstkontakt.AsFormattedDate() : Translator.TranslateValue(psycho.Sozialdienstkontakt, new Fields.Patient.Fall.Psychosozial.Sozialdienstkontakt.Sozialdienstkontakt_values());
        return string.IsNullOrEmpty(value) ? "" : value;
    }

    /// <summary>
    /// Each study entry can add up to two items: the translated selective name when it is "EDI" or
    /// "EDI-R", and the free-text Studienname when it is not blank. Each item is followed by the
    /// formatted inclusion date in parentheses. Entries that match neither add nothing, and nothing
    /// is de-duplicated.
    /// </summary>
    private void FillStudien(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        var caseData = caseOverview.CompleteData;
        var xmlStudies = xmlCase.Studie;

        var studyNames = new List<string>();
        foreach (OncoBoxDarmPatientFallStudie studie in xmlStudies)
        {
            var formattedDate = studie.Studienteilnahme.AsFormattedDate();
            if (studie.Studienname_Selektiv == "EDI" || studie.Studienname_Selektiv == "EDI-R")
            {
                var edi = Translator.TranslateValue(studie.Studienname_Selektiv, new Fields.Patient.Fall.Studie.Studienname_Selektiv.Studienname_Selektiv_values());
                studyNames.Add(edi + " (" + formattedDate + ")");
            }
            if (!string.IsNullOrWhiteSpace(studie.Studienname))
            {
                studyNames.Add(studie.Studienname + " (" + formattedDate + ")");
            }
        }
        caseData.H28_Studienname_Einschluss = string.Join("; ", studyNames);
    }

    /// <summary>
    /// Every comorbidity code goes through TranslateValueAndShow and is joined with "; " in XML
    /// order; an empty list gives "".
    /// </summary>
    private void FillComorbidities(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        var caseData = caseOverview.CompleteData;
        var xmlAnam = xmlCase.Anamnese;
        caseData.G32_Komorbiditaeten = string.Join("; ", xmlAnam.KomorbiditaetenVorDiagnose.Select(s => Translator.TranslateValueAndShow(s, new Fields.Patient.Fall.Anamnese.KomorbiditaetenVorDiagnose.KomorbiditaetenVorDiagnose_values())));
    }

    /// <summary>
    /// Builds four follow-up groups. D fields describe the state at diagnosis from its tumour
    /// manifestation, E fields the first active follow-up about one year after diagnosis, G fields
    /// the latest active follow-up, and H fields the first recorded recurrence or second tumour
    /// with its date. Follow-ups are read from caseOverview.OriginalXmlData, not from the xmlCase
    /// argument.
    /// </summary>
    private void FillFollowUp(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        var caseData = caseOverview.CompleteData;
        var xmlBasicData = caseOverview.Patient.OriginalXmlData.Stammdaten;
        var xmlDiag = xmlCase.Diagnose;
        var xmlFollowUp = caseOverview.OriginalXmlData.Follow_Up;

        // The diagnosis date is converted once and used both for D38 and as the anchor of the
        // one-year window for every E field; when it does not convert, all E fields stay empty.
        var diagnosedatum = xmlDiag.Diagnosedatum.FromXmlDate();
        caseData.D38_Praeth_Datum = diagnosedatum.AsFormattedDate();
        caseData.D40_Primaertumor_Lokalrezidiv = GetTumourmanifestation(xmlDiag, tumormanifestation_mehrfachtypWert.Item0);
        caseData.D41_Reg_Lymphknoten = GetTumourmanifestation(xmlDiag, tumormanifestation_mehrfachtypWert.Item1);
        caseData.D42_Fernmetastasen = GetTumourmanifestation(xmlDiag, tumormanifestation_mehrfachtypWert.Item2);
        // Second tumour and death at diagnosis, and H38 below, are fixed "---" values not taken
        // from the XML.
        caseData.D43_Praeth_Zweittumor = "---";
        caseData.D44_Praeth_Tod = "---";

        // Each E and G getter looks the follow-up up again with the same selection, so the six
        // values in a group always describe the same follow-up record.
        caseData.E38_DatumPostth_Status = GetE38_DatumPostth_Status(xmlFollowUp, diagnosedatum).AsFormattedDate();
        caseData.E40_Lokal_postth = GetE40_Lokal_postth(xmlFollowUp, diagnosedatum);
        caseData.E41_Lymphknoten_postth = GetE41_Lymphknoten_postth(xmlFollowUp, diagnosedatum);
        caseData.E42_Fernmetastasen_postth = GetE42_Fernmetastasen_postth(xmlFollowUp, diagnosedatum);
        caseData.E43_Zweittumor_postth = GetE43_Zweittumor_postth(xmlFollowUp, diagnosedatum);
        caseData.E44_Postth_Tod = GetE44_Postth_Tod(xmlFollowUp, diagnosedatum);

        caseData.G38_DatumletztesFollow_Up = GetG38_DatumletztesFollow_Up(xmlFollowUp).AsFormattedDate();
        caseData.G40_Lokal_letztesFU = GetG40_Lokal_letztesFU(xmlFollowUp);
        caseData.G41_Lymphknoten_letztesFU = GetG41_Lymphknoten_letztesFU(xmlFollowUp);
        caseData.G42_Fernmetastasen_letztesFU = GetG42_Fernmetastasen_letztesFU(xmlFollowUp);
        caseData.G43_Zweittumor_letztesFU = GetG43_Zweittumor_letztesFU(xmlFollowUp);
        caseData.G44_LetztesFUTod = GetG44_LetztesFUTod(xmlFollowUp);

        caseData.H38_EreignisDatum = "---";
        // H40 to H43 each search all follow-ups, active or passive, for the earliest dated entry
        // with the given status, so they can point to different visits.
        caseData.H40_Lokalrezidiv = GetH40_Lokalrezidiv(xmlFollowUp);
        caseData.H41_Lymphknotenrezidiv = GetH41_Lymphknotenrezidiv(xmlFollowUp);
        caseData.H42_NeueFernmetastase_Fernmetastasenrezidiv = GetH42_NeueFernmetastase_Fernmetastasenrezidiv(xmlFollowUp);
        caseData.H43_Zweittumor = GetH43_Zweittumor(xmlFollowUp);
        // H44 is taken from the death date in the patient's master data, not from a follow-up's
        // vital status.
        caseData.H44_LetztesFUTod = GetH44_LetztesFUTod(xmlBasicData);
    }

    /// <summary>
    /// Gives "Yes" when any of the diagnosis' tumour manifestation values equals the requested enum
    /// item, and "No" otherwise, including when there are none; Item0, Item1 and Item2 feed the
    /// local, lymph-node and distant-metastasis fields.
    /// </summary>
    private string GetTumourmanifestation(OncoBoxDarmPatientFallDiagnose xmlDiag, tumormanifestation_mehrfachtypWert tmValue)
    {
        if (xmlDiag.Tumormanifestation.Any(tm => tm == tmValue))
            return (_currentLanguage == Language.German ? "Ja" : "Yes");

        return _currentLanguage == Language.German ? "Nein" : "No";
    }

    /// <summary>
    /// Distant-metastasis status "R" gets its own fixed label; every other value goes through the
    /// Tumorstatus translation also used for the local and lymph-node fields.
    /// </summary>
    private string TranslateFernmetastasenStatus(string value)
    {
        if (value == "R")
            return _currentLanguage == Language.German ? "Neue Fernmetastase/Rezidiv" : "New distant metastasis/recurrence";
        return Translator.TranslateValue(value, new Tumorstatus_values());
    }

    /// <summary>
    /// null when no active follow-up falls inside the one-year window.
    /// </summary>
    private DateTime? GetE38_DatumPostth_Status(OncoBoxDarmPatientFallFollow_Up[] xmlFollowUp, DateTime? dateDiagnose)
    {
        var currentFollowUp = GetFirstActiveFollowUp(xmlFollowUp, dateDiagnose);
        return currentFollowUp?.Untersuchungsdatum_Verlauf.FromXmlDate();
    }

    /// <summary>
    /// This and the next four getters return "" when the window holds no active follow-up;
    /// otherwise each translates one status field of that follow-up.
    /// </summary>
    private string GetE40_Lokal_postth(OncoBoxDarmPatientFallFollow_Up[] xmlFollowUp, DateTime? dateDiagnose)
    {
        var currentFollowUp = GetFirstActiveFollowUp(xmlFollowUp, dateDiagnose);
        return currentFollowUp == null ? string.Empty : Translator.TranslateValue(currentFollowUp.Verlauf_Lokaler_Tumorstatus, new Tumorstatus_values());
    }

    private string GetE41_Lymphknoten_postth(OncoBoxDarmPatientFallFollow_Up[] xmlFollowUp, DateTime? dateDiagnose)
    {
        var currentFollowUp = GetFirstActiveFollowUp(xmlFollowUp, dateDiagnose);
        return currentFollowUp == null ? string.Empty : Translator.TranslateValue(currentFollowUp.Verlauf_Tumorstatus_Lymphknoten, new Tumorstatus_values());
    }

    private string GetE42_Fernmetastasen_postth(OncoBoxDarmPatientFallFollow_Up[] xmlFollowUp, DateTime? dateDiagnose)
    {
        var currentFollowUp = GetFirstActiveFollowUp(xmlFollowUp, dateDiagnose);
        return currentFollowUp == null ? string.Empty : TranslateFernmetastasenStatus(currentFollowUp.Verlauf_Tumorstatus_Fernmetastasen);
    }

    private string GetE43_Zweittumor_postth(OncoBoxDarmPatientFallFollow_Up[] xmlFollowUp, DateTime? dateDiagnose)
    {
        var currentFollowUp = GetFirstActiveFollowUp(xmlFollowUp, dateDiagnose);
        return currentFollowUp == null ? string.Empty : Translator.TranslateValue(currentFollowUp.Zweittumor, new Fields.Patient.Fall.Follow_Up.Zweittumor.Zweittumor_values());
    }

    private string GetE44_Postth_Tod(OncoBoxDarmPatientFallFollow_Up[] xmlFollowUp, DateTime? dateDiagnose)
    {
        var currentFollowUp = GetFirstActiveFollowUp(xmlFollowUp, dateDiagnose);
        return currentFollowUp == null ? string.Empty : Translator.TranslateValue(currentFollowUp.Vitalstatus, new Fields.Patient.Fall.Follow_Up.Vitalstatus.Vitalstatus_values());
    }

    /// <summary>
    /// Date of the latest active follow-up with a usable date, however long after diagnosis it
    /// lies.
    /// </summary>
    private DateTime? GetG38_DatumletztesFollow_Up(OncoBoxDarmPatientFallFollow_Up[] xmlFollowUp)
    {
        var lastFollowUp = GetLastActiveFollowUp(xmlFollowUp);
        return lastFollowUp?.Untersuchungsdatum_Verlauf.FromXmlDate();
    }

    /// <summary>
    /// This and the following G getters return "" when there is no active dated follow-up at all.
    /// </summary>
    private string GetG40_Lokal_letztesFU(OncoBoxDarmPatientFallFollow_Up[] xmlFollowUp)
    {
        var lastFollowUp = GetLastActiveFollowUp(xmlFollowUp);
        return lastFollowUp == null ? string.Empty : Translator.TranslateValue(lastFollowUp.Verlauf_Lokaler_Tumorstatus, new Tumorstatus_values());
    }

    private string GetG41_Lymphknoten_letztesFU(OncoBoxDarmPatientFallFollow_Up[] xmlFollowUp)
    {
        var lastFollowUp = GetLastActiveFollowUp(xmlFollowUp);
        return lastFollowUp == null ? string.Empty : Translator.TranslateValue(lastFollowUp.Verlauf_Tumorstatus_Lymphknoten, new Tumorstatus_values());
    }

    private string GetG42_Fernmetastasen_letztesFU(OncoBoxDarmPatientFallFollow_Up[] xmlFollowUp)
    {
        var lastFollowUp = GetLastActiveFollowUp(xmlFollowUp);
        return lastFollowUp == null ? string.Empty : TranslateFernmetastasenStatus(lastFollowUp.Verlauf_Tumorstatus_Fernmetastasen);
    }

    private string GetG43_Zweittumor_letztesFU(OncoBoxDarmPatientFallFollow_Up[] xmlFollowUp)
    {
        var lastFollowUp = GetLastActiveFollowUp(xmlFollowUp);
        return lastFollowUp == null ? string.Empty : Translator.TranslateValue(lastFollowUp.Zweittumor, new Fields.Patient.Fall.Follow_Up.Zweittumor.Zweittumor_values());
    }

    private string GetG44_LetztesFUTod(OncoBoxDarmPatientFallFollow_Up[] xmlFollowUp)
    {
        var lastFollowUp = GetLastActiveFollowUp(xmlFollowUp);
        return lastFollowUp == null ? string.Empty : Translator.TranslateValue(lastFollowUp.Vitalstatus, new Fields.Patient.Fall.Follow_Up.Vitalstatus.Vitalstatus_values());
    }

    /// <summary>
    /// Earliest follow-up with local status "R" and a usable date;
    /// GetRezidivAndUntersuchungsdatum_VerlaufDate turns it into the recurrence label with the
    /// date, or "---".
    /// </summary>
    private string GetH40_Lokalrezidiv(OncoBoxDarmPatientFallFollow_Up[] xmlFollowUp)
    {
        var firstRecurrence = xmlFollowUp.Where(fup => fup.Verlauf_Lokaler_Tumorstatus == "R" && fup.Untersuchungsdatum_Verlauf.FromXmlDate().HasValue).OrderBy(fup => fup.Untersuchungsdatum_Verlauf.FromXmlDate()).FirstOrDefault();
        return GetRezidivAndUntersuchungsdatum_VerlaufDate(firstRecurrence);
    }

    private string GetH41_Lymphknotenrezidiv(OncoBoxDarmPatientFallFollow_Up[] xmlFollowUp)
    {
        var firstRecurrence = xmlFollowUp.Where(fup => fup.Verlauf_Tumorstatus_Lymphknoten == "R" && fup.Untersuchungsdatum_Verlauf.FromXmlDate().HasValue).OrderBy(fup => fup.Untersuchungsdatum_Verlauf.FromXmlDate()).FirstOrDefault();
        return GetRezidivAndUntersuchungsdatum_VerlaufDate(firstRecurrence);
    }

    /// <summary>
    /// Same search on the distant-metastasis status, but with its own "new distant
    /// metastasis/recurrence" label around the date.
    /// </summary>
    private string GetH42_NeueFernmetastase_Fernmetastasenrezidiv(OncoBoxDarmPatientFallFollow_Up[] xmlFollowUp)
    {
        var firstRecurrence = xmlFollowUp.Where(fup => fup.Verlauf_Tumorstatus_Fernmetastasen == "R" && fup.Untersuchungsdatum_Verlauf.FromXmlDate().HasValue).OrderBy(fup => fup.Untersuchungsdatum_Verlauf.FromXmlDate()).FirstOrDefault();
        if (firstRecurrence == null)
            return "---";

        var formattedDate = firstRecurrence.Untersuchungsdatum_Verlauf.AsFormattedDate();
        return _currentLanguage == Language.German
            ? "Neue Fernmetastase/Rezidiv (" + formattedDate + ")"
            : "New distant metastasis/recurrence (" + formattedDate + ")";
    }

    /// <summary>
    /// Uses the first dated follow-up with Zweittumor "J" and shows it as "Yes (date)"; "---" when
    /// there is none.
    /// </summary>
    private string GetH43_Zweittumor(OncoBoxDarmPatientFallFollow_Up[] xmlFollowUp)
    {
        var firstSecondaryTumor = xmlFollowUp.Where(fup => fup.Zweittumor == "J" && fup.Untersuchungsdatum_Verlauf.FromXmlDate().HasValue).OrderBy(fup => fup.Untersuchungsdatum_Verlauf.FromXmlDate()).FirstOrDefault();
        if (firstSecondaryTumor == null)
            return "---";

        var formatedDate = firstSecondaryTumor.Untersuchungsdatum_Verlauf.AsFormattedDate();
        return _currentLanguage == Language.German ? "Ja (" + formatedDate + ")" : "Yes (" + formatedDate + ")";
    }

    /// <summary>
    /// "---" when the death date is missing or does not convert, otherwise the formatted date.
    /// </summary>
    private string GetH44_LetztesFUTod(OncoBoxDarmPatientStammdaten xmlBasicData)
    {
        var deathDate = xmlBasicData.Sterbedatum.FromXmlDate();
        return deathDate == null ? "---" : deathDate.AsFormattedDate();
    }

    /// <summary>
    /// Used for both local and lymph-node recurrence: "---" when nothing matched, otherwise the
    /// localized recurrence label with the visit date in parentheses.
    /// </summary>
    private string GetRezidivAndUntersuchungsdatum_VerlaufDate(OncoBoxDarmPatientFallFollow_Up? fup)
    {
        if (fup == null)
            return "---";

        var formatedDate = fup.Untersuchungsdatum_Verlauf.AsFormattedDate();
        return _currentLanguage == Language.German ? "Rezidiv (" + formatedDate + ")" : "Recurrence (" + formatedDate + ")";
    }

    /// <summary>
    /// Returns the earliest active ("A") follow-up whose visit date lies in the window. Without a
    /// diagnosis date there is no window, so the result is null.
    /// </summary>
    private OncoBoxDarmPatientFallFollow_Up? GetFirstActiveFollowUp(OncoBoxDarmPatientFallFollow_Up[] xmlFollowUp, DateTime? diagnoseDatum)
    {
        if (diagnoseDatum == null)
            return null;

        // The follow-up window spans 90 days before and after the date one year after the diagnosis date.
        var startDate = diagnoseDatum.Value.AddYears(1).AddDays(-90);
        var endDate = diagnoseDatum.Value.AddYears(1).AddDays(90);

        // Both window bounds are inclusive, so for a diagnosis date D any visit from D + 1 year −
        // 90 days through D + 1 year + 90 days qualifies, 181 days in all. Passive entries and
        // those without a usable date are dropped first.
        return xmlFollowUp
            .Where(fup => fup.Follow_Up_Aktiv_Passiv == "A" && fup.Untersuchungsdatum_Verlauf.FromXmlDate().HasValue)
            .Where(fup => startDate <= fup.Untersuchungsdatum_Verlauf.FromXmlDate() && fup.Untersuchungsdatum_Verlauf.FromXmlDate() <= endDate)
            .OrderBy(fup => fup.Untersuchungsdatum_Verlauf.FromXmlDate())
            .FirstOrDefault();
    }

    /// <summary>
    /// Latest active follow-up with a usable date, with no window. Among visits on the same date
    /// the later array entry wins, because OrderBy is stable and LastOrDefault takes the end.
    /// </summary>
    private OncoBoxDarmPatientFallFollow_Up? GetLastActiveFollowUp(OncoBoxDarmPatientFallFollow_Up[] xmlFollowUp)
    {
        return xmlFollowUp
            .Where(fup => fup.Follow_Up_Aktiv_Passiv == "A" && fup.Untersuchungsdatum_Verlauf.FromXmlDate().HasValue)
            .OrderBy(fup => fup.Untersuchungsdatum_Verlauf.FromXmlDate())
            .LastOrDefault();
    }

    /// <summary>
    /// D49 and D50 count deficits and warnings in caseOverview.Problems as they stand at this
    /// point, and D51 translates the case documentation code.
    /// </summary>
    private void FillDocumentationQualityAssessment(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
    {
        var caseData = caseOverview.CompleteData;

        caseData.D48_Verwertbarkeit = GetD48_Verwertbarkeit(caseOverview);
        caseData.D49_AnzahlDefizite = caseOverview.Problems.Count(c => c.ProblemType == ProblemType.Deficit).ToString();
        caseData.D50_AnzahlHinweise = caseOverview.Problems.Count(c => c.ProblemType == ProblemType.Warning).ToString();
        caseData.D51_Falldokumentation = Translator.TranslateValue(xmlCase.Fallinformation.Falldokumentation, new Fields.Patient.Fall.Fallinformation.Falldokumentation.Falldokumentation_values());
    }

    /// <summary>
    /// The three flags are checked in turn, and each later match overwrites the earlier one. If
    /// several are true, "without relevance" beats "not usable", which beats "usable"; with none
    /// set the result is "".
    /// </summary>
    private string GetD48_Verwertbarkeit(CaseOverview caseOverview)
    {
        var verwertbarkeit = "";

        if (caseOverview.IsUsableAndRelevant)
            verwertbarkeit = _currentLanguage == Language.German ? "Verwertbar" : "Usable";
        if (caseOverview.IsNotUsable)
            verwertbarkeit = _currentLanguage == Language.German ? "Nicht verwertbar" : "Not usable";
        if (caseOverview.IsNotRelevant)
            verwertbarkeit = _currentLanguage == Language.German ? "ohne Relevanz" : "Without relevance";

        return verwertbarkeit;
    }
}

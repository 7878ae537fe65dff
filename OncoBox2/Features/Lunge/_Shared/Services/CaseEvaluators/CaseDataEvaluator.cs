/*
 * Builds the flat, display-ready CompleteData record of one lung case from its XML case data, its
 * patient master data and the overview's own state. Evaluate runs nine Fill steps in a fixed
 * order. Each step reads its part of the XML, turns coded values into text through Translator with
 * the matching *_values set, and turns XML dates into DateTime? with FromXmlDate or into text with
 * AsFormattedDate. The results are written into caseOverview.CompleteData; multi-valued fields are
 * joined with "; ", and absent data show up as "", null or "---" depending on the field. Fixed
 * texts follow the language read once at construction, and the last step copies problem counts and
 * usability flags from the overview as they stand when Evaluate runs.
 */
using OncoBox2.Core;
using OncoBox2.Extensions;
using OncoBox2.Features._Shared.Util;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.Util;
using OncoBox2.Xml;
using OncoBox2.Xml.Lunge;
using OncoBox2.Xml.Lunge.Fields.Patient.Fall.Anamnese.KomorbiditaetenVorDiagnose;
using OncoBox2.Xml.Lunge.Fields.Patient.Fall.Histologie.BRAF_V600_Ergebnis;
using OncoBox2.Xml.Lunge.Fields.Patient.Fall.Histologie.EGFR_Exon18_Ergebnis;
using OncoBox2.Xml.Lunge.Fields.Patient.Fall.Histologie.EGFR_Exon19_Ergebnis;
using OncoBox2.Xml.Lunge.Fields.Patient.Fall.Histologie.EGFR_Exon20_Ergebnis;
using OncoBox2.Xml.Lunge.Fields.Patient.Fall.Histologie.EGFR_Exon21_Ergebnis;
using OncoBox2.Xml.Lunge.Fields.Patient.Fall.Systemtherapie.Systemtherapie_Therapieart;
using OncoBox2.Xml.Lunge.Fields.Patient.Stammdaten.Geschlecht;
namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators;

/// <summary>
/// Holds no per-case state. Each Evaluate call writes only into the CompleteData of the overview it
/// is given, overwriting the fields it sets there.
/// </summary>
public class CaseDataEvaluator : ICaseEvaluator
{
    /// <summary>
    /// Read once in the constructor, so switching the language after construction does not change
    /// the German or English texts this instance writes.
    /// </summary>
    private readonly Language _currentLanguage;
    public CaseDataEvaluator()
    {
        _currentLanguage = LanguageHelper.GetCurrentLanguage();
    }

    public int Priority => int.MaxValue;

    /// <summary>
    /// The steps write disjoint sets of fields. FillDiagnose and FillTumourboard also store the
    /// dates CaseDate and DateDiagnosis next to their display strings. FillStammdaten needs no XML
    /// case because it reads the patient attached to caseOverview. FillFollowUp takes its
    /// follow-ups from caseOverview.OriginalXmlData rather than from xmlCase.
    /// </summary>
    public void Evaluate(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        FillStammdaten(caseOverview);
        FillDiagnose(caseOverview, xmlCase);
        FillHistologie(caseOverview, xmlCase);
        FillTumourboard(caseOverview, xmlCase);
        FillPsychosozial(caseOverview, xmlCase);
        FillStudien(caseOverview, xmlCase);
        FillComorbidities(caseOverview, xmlCase);
        FillFollowUp(caseOverview, xmlCase);
        // Runs last and counts caseOverview.Problems at that moment, so problems added to the
        // overview after this call are not reflected in D49 and D50.
        FillDocumentationQualityAssessment(caseOverview, xmlCase);
    }

    /// <summary>
    /// Copies patient-level master data. D13 counts every case of the patient, not just the one
    /// being evaluated.
    /// </summary>
    private void FillStammdaten(CaseOverview caseOverview)
    {
        var data = caseOverview.CompleteData;
        var basic = caseOverview.Patient.OriginalXmlData.Stammdaten;

        data.D8_OncoBox_ID = caseOverview.PatientId;
        data.D9_Fall_ID = caseOverview.Id;
        // A missing BirthYear gives "" rather than null.
        data.D10_Geburtsjahr = caseOverview.Patient.BirthYear?.ToString() ?? "";
        data.D11_Geschlecht =
            Translator.TranslateValue(basic.Geschlecht, new Geschlecht_values());
        // Formatted straight from the XML string. The same field feeds H44 in FillFollowUp, which
        // shows "---" instead when it does not parse as a date.
        data.D12_Sterbedatum = basic.Sterbedatum.AsFormattedDate();
        data.D13_AnzahlFaelle = caseOverview.Patient.Cases.Count.ToString();
    }

    /// <summary>
    /// Fills diagnosis, staging and metastasis fields from the Diagnose, Anamnese and Fernmetastase
    /// parts of the XML case.
    /// </summary>
    private void FillDiagnose(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        var data = caseOverview.CompleteData;
        var diagnose = xmlCase.Diagnose;

        // A null result from XmlEnumToString is replaced by "" before translation.
        data.D15_Zentrumsfall_Primaerfall = Translator.TranslateValue(diagnose.Zertifizierung.XmlEnumToString() ?? "",
            new OncoBox2.Xml.Lunge.Fields.Patient.Fall.Diagnose.Zertifizierung.Zertifizierung_values());
        // CaseDate is kept as a date, and D16 shows the same value formatted.
        data.CaseDate = CaseDateUtil.GetCaseDate(caseOverview);
        data.D16_Falldatum_Zaehldatum = data.CaseDate.AsFormattedDate();

        int caseAge;
        // D17 is written only when Alter parses as an int; otherwise the field keeps whatever
        // value it had before. int.TryParse accepts surrounding whitespace and a sign, so " 67 "
        // becomes "67", while "67.5" or "" leaves D17 untouched.
        if (int.TryParse(diagnose.Alter, out caseAge))
        {
            data.D17_AlterbeiDiagnose = caseAge.ToString();
        }

        data.D18_SynchronePrimaertumore = Translator.TranslateValue(diagnose.Mehrfachdiagnose,
            new OncoBox2.Xml.Lunge.Fields.Patient.Fall.Diagnose.Mehrfachdiagnose.Mehrfachdiagnose_values()
        );
        data.D19_Krebsvorerkrankung =
            Translator.TranslateValue(xmlCase.Anamnese.Krebsvorerkrankungen,
            new OncoBox2.Xml.Lunge.Fields.Patient.Fall.Anamnese.Krebsvorerkrankungen.Krebsvorerkrankungen_values()
        );
        // The case category is looked up by its enum member name.
        data.D20_Fallkategorie = Translator.TranslateValue(caseOverview.CaseCategory.ToString(), new LungeCaseCategory_values());
        data.D21_ICD_10_Code = Translator.TranslateValueAndShow(diagnose.ICD_10, new OncoBox2.Xml.Lunge.Fields.Patient.Fall.Diagnose.ICD_10.ICD_10_values());
        // Each ICD-11 entry is translated on its own with its code shown, and the results are
        // joined with "; ". An empty ICD_11 list gives "".
        data.D22_ICD_11_Code = string.Join("; ", diagnose.ICD_11.Select(s => Translator.TranslateValueAndShow(s, new OncoBox2.Xml.Lunge.Fields.Patient.Fall.Diagnose.ICD_11.ICD_11_values())));
        data.D23_Lokalisation = Translator.TranslateValue(diagnose.Seitenlokalisation,
            new OncoBox2.Xml.Lunge.Fields.Patient.Fall.Diagnose.Seitenlokalisation.Seitenlokalisation_values()
        );
        // Fixed text that does not depend on the XML.
        data.D24_Risikoklassifizierung = _currentLanguage == Language.German ? "Nicht relevant für Lunge" : "Not relevant for lung";
        data.D25T_Praeth_T = Translator.TranslateValue(diagnose.Praeth_T, new OncoBox2.Xml.Lunge.Fields.Patient.Fall.Diagnose.Praeth_T.Praeth_T_values());
        data.D25N_Praeth_N = Translator.TranslateValue(diagnose.Praeth_N, new OncoBox2.Xml.Lunge.Fields.Patient.Fall.Diagnose.Praeth_N.Praeth_N_values());
        data.D25M_Praeth_M = Translator.TranslateValue(diagnose.Praeth_M, new OncoBox2.Xml.Lunge.Fields.Patient.Fall.Diagnose.Praeth_M.Praeth_M_values());
        // The summary is built from the already translated T, N and M texts, so the three
        // assignments above must run first.
        data.D25_Praeth_TNM = GetTNMFormatted(data.D25T_Praeth_T, data.D25N_Praeth_N, data.D25M_Praeth_M);
        data.D26_Praeth_UICC = Translator.TranslateValue(diagnose.Praeth_Stadium, new OncoBox2.Xml.Lunge.Fields.Patient.Fall.Diagnose.Praeth_Stadium.Praeth_Stadium_values());
        data.D27T_Postop_T = Translator.TranslateValue(diagnose.Postop_T, new OncoBox2.Xml.Lunge.Fields.Patient.Fall.Diagnose.Postop_T.Postop_T_values());
        data.D27N_Postop_N = Translator.TranslateValue(diagnose.Postop_N, new OncoBox2.Xml.Lunge.Fields.Patient.Fall.Diagnose.Postop_N.Postop_N_values());
        data.D27M_Postop_M = Translator.TranslateValue(diagnose.Postop_M, new OncoBox2.Xml.Lunge.Fields.Patient.Fall.Diagnose.Postop_M.Postop_M_values());

        data.D27_Postop_TNM = GetTNMFormatted(data.D27T_Postop_T, data.D27N_Postop_N, data.D27M_Postop_M);
        data.D28_Postop_UICC = Translator.TranslateValue(diagnose.Postop_Stadium, new OncoBox2.Xml.Lunge.Fields.Patient.Fall.Diagnose.Postop_Stadium.Postop_Stadium_values());
        // Gives one entry per Fernmetastase record, in XML order. Repeated localisations are not
        // merged.
        data.D29_LokalisationFernmetastasen = string.Join("; ", xmlCase.Fernmetastase.Select(x => Translator.TranslateValue(x.Fernmetastase_Lokalisation,
            new OncoBox2.Xml.Lunge.Fields.Patient.Fall.Fernmetastase.Fernmetastase_Lokalisation.Fernmetastase_Lokalisation_values()
        )));
        data.D30_Gesamtbeurteilung_Residualstatus = Translator.TranslateValue(diagnose.Gesamtbeurteilung_Residualstatus, new OncoBox2.Xml.Lunge.Fields.Patient.Fall.Diagnose.Gesamtbeurteilung_Residualstatus.Gesamtbeurteilung_Residualstatus_values());
        data.D31_Gesamtbeurteilung_Tumorstatus = Translator.TranslateValue(diagnose.Gesamtbeurteilung_Tumorstatus,
            new OncoBox2.Xml.Lunge.Fields.Patient.Fall.Diagnose.Gesamtbeurteilung_Tumorstatus.Gesamtbeurteilung_Tumorstatus_values()
        );
    }

    /// <summary>
    /// Returns "" only when all three parts are blank. Otherwise both separators are always kept,
    /// so T "T2", N "" and M "M0" become "T2; ; M0".
    /// </summary>
    private static string GetTNMFormatted(string T, string N, string M)
    {
        if(string.IsNullOrWhiteSpace(T) && string.IsNullOrWhiteSpace(N) && string.IsNullOrWhiteSpace(M))
        {
            return "";
        }

        return $"{T}; {N}; {M}";
    }

    /// <summary>
    /// Fills the histology count, the tumour type and the molecular pathology summary, with a
    /// line-broken copy for the case profile.
    /// </summary>
    private void FillHistologie(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        var data = caseOverview.CompleteData;

        var xmlHist = xmlCase.Histologie;

        // Counts every Histologie record, including ones without a tumour type or date.
        data.D33_AnzahlHistologien = xmlHist.Length.ToString();
        data.D34_Tumortyp = GetD32_Tumortyp(xmlHist);
        data.D35_Molekularpathologie = GetD33_Molekularpathologie(xmlHist);
        // This variant puts each "; "-separated item on its own line. Any "; " inside a translated
        // value is split as well.
        data.D35_MolekularpathologieCaseProfile = data.D35_Molekularpathologie.Replace("; ", Environment.NewLine);
    }

    /// <summary>
    /// Picks the latest dated histology among those with a non-blank tumour type, then labels its
    /// code by the first of four code lists that contains it. OrderBy puts records whose date does
    /// not parse (null) before dated ones and keeps input order on ties. So LastOrDefault yields
    /// the latest dated record, or the last one in the array when none is dated.
    /// </summary>
    private string GetD32_Tumortyp(OncoBoxLungePatientFallHistologie[] xmlHist)
    {
        var relevantHisto = xmlHist
            .Where(x => !string.IsNullOrWhiteSpace(x.Tumortyp))
            .OrderBy(h => h.Tumor_Histologiedatum.FromXmlDate())
            .LastOrDefault();

        // If no histology has a non-blank Tumortyp, the tumour type is empty.
        if (relevantHisto == null)
        {
            return string.Empty;
        }

        // The four code lists are parsed on every call. Membership is an exact string match of
        // Tumortyp against the parsed entries, so a code written any other way falls into no list.
        var unspecificHistoTypes = Icd03ValueParser.ExtractValues(@"8000/6 | 8010/6 | ").ToArray(); // nicht spezifiziert oder nicht klassifizierbar
        var smallCellHistoTypes = Icd03ValueParser.ExtractValues(@"8041/3 | 8041/6 | 8042/3 | 8042/6 | 8043/3 | 8043/6 | 8044/3 | 8044/6 | 8045/3 | 8045/6 | ").ToArray(); // kleinzellig
        var nonSmallCellHistoTypes = Icd03ValueParser.ExtractValues(@"8012/3 |
        8012/6 |
        8013/3 |
        8013/6 |
        8020/3 |
        8020/6 |
        8022/3 |
        8022/6 |
        8023/3 |
        8023/6 |
        8030/3 |
        8030/6 |
        8031/3 |
        8031/6 |
        8032/3 |
        8032/6 |
        8046/3 |
        8046/6 |
        8070/2 |
        8070/3 |
        8070/6 |
        8071/3 |
        8071/6 |
        8072/3 |
        8072/6 |
        8073/3 |
        8073/6 |
        8074/3 |
        8074/6 |
        8075/3 |
        8075/6 |
        8082/3 |
        8082/6 |
        8083/3 |
        8083/6 |
        8140/2 |
        8140/3 |
        8140/6 |
        8144/3 |
        8144/6 |
        8200/3 |
        8200/6 |
        8230/3 |
        8230/6 |        
        8250/2 |
        8250/3 |
        8250/6 |
        8253/2 |
        8253/3 |
        8253/6 |
        8254/3 |
        8254/6 |
        8256/3 |
        8256/6 |
        8257/3 |
        8257/6 |
        8260/3 |
        8260/6 |
        8265/3 |
        8265/6 |
        8310/3 |
        8310/6 |
        8333/3 |
        8333/6 |
        8430/3 |
        8430/6 |
        8480/3 |
        8480/6 |
        8550/3 |
        8550/6 |
        8551/3 |
        8551/6 |
        8560/3 |
        8560/6 |
        8562/3 |
        8562/6 |
        8972/3 |
        8972/6 |
        8980/3 |
        8980/6 | ").ToArray(); // nicht-kleinzellig
        var carcinoidHistoTypes = Icd03ValueParser.ExtractValues(@"
        8240/3 |
        8240/6 |
        8246/3 |
        8246/6 |
        8249/3 |
        8249/6 | ").ToArray(); // Karzinoid

        var tumorType = "";
        // The lists are tried in the order shown and the first hit wins. The label wraps the raw
        // code; for example, a code found in the second list gives "Small cell (<code>)" in
        // English.
        if (unspecificHistoTypes.Contains(relevantHisto.Tumortyp))
        {
            tumorType = _currentLanguage == Language.German ? "unspezifisch (" + relevantHisto.Tumortyp + ")" : "non-specific (" + relevantHisto.Tumortyp + ")";
        }
        else if (smallCellHistoTypes.Contains(relevantHisto.Tumortyp))
        {
            tumorType = _currentLanguage == Language.German ? "Kleinzellig (" + relevantHisto.Tumortyp + ")" : "Small cell (" + relevantHisto.Tumortyp + ")";
        }
        else if (nonSmallCellHistoTypes.Contains(relevantHisto.Tumortyp))
        {
            tumorType = _currentLanguage == Language.German ? "Nicht-kleinzellig (" + relevantHisto.Tumortyp + ")" : "Non-small cell (" + relevantHisto.Tumortyp + ")";
        }
        else if (carcinoidHistoTypes.Contains(relevantHisto.Tumortyp))
        {
            tumorType = _currentLanguage == Language.German ? "Karzinoid (" + relevantHisto.Tumortyp + ")" : "Carcinoid (" + relevantHisto.Tumortyp + ")";
        }

        // A code found in none of the lists gives "", even though a relevant histology exists.
        return tumorType;
    }

    /// <summary>
    /// Walks all histologies in array order, collects one text per reported marker, then removes
    /// duplicates. Most markers are added only when their Untersuchung flag equals "J". The EGFR
    /// del 19 and L858R entries depend only on their own fields, not on the exon examination flags.
    /// </summary>
    private string GetD33_Molekularpathologie(OncoBoxLungePatientFallHistologie[] xmlHist)
    {
        var molekularpathologie = new List<string>();

        foreach (var hist in xmlHist)
        {
            // PD-L1 also needs a non-blank percentage. The value is inserted as written, so "50"
            // gives "PD-L1 (50%)".
            if (hist.PD_L1_Untersuchung == "J" && !string.IsNullOrWhiteSpace(hist.PD_L1_Positive_Tumorzellen))
            {
                molekularpathologie.Add("PD-L1 (" + hist.PD_L1_Positive_Tumorzellen + "%)");
            }

            if (hist.EGFR_Exon18_Untersuchung == "J")
            {
                var mp = "EGFR Exon 18 (" + Translator.TranslateValue(hist.EGFR_Exon18_Ergebnis,
                    new EGFR_Exon18_Ergebnis_values()
                ) + ")";
                molekularpathologie.Add(mp);
            }

            if (hist.EGFR_Exon19_Untersuchung == "J")
            {
                var mp = "EGFR Exon 19 (" + Translator.TranslateValue(hist.EGFR_Exon19_Ergebnis,
                    new EGFR_Exon19_Ergebnis_values()
                ) + ")";
                molekularpathologie.Add(mp);
            }

            if (hist.EGFR_Exon19_del19 == "J")
            {
                molekularpathologie.Add(_currentLanguage == Language.German ? "EGFR del 19 Mutation" : "EGFR del 19 mutation");
            }

            if (hist.EGFR_Exon20_Untersuchung == "J")
            {
                var mp = "EGFR Exon 20 (" + Translator.TranslateValue(hist.EGFR_Exon20_Ergebnis,
                    new EGFR_Exon20_Ergebnis_values()
                ) + ")";
                molekularpathologie.Add(mp);
            }

            if (hist.EGFR_Exon21_Untersuchung == "J")
            {
                var mp = "EGFR Exon 21 (" + Translator.TranslateValue(hist.EGFR_Exon21_Ergebnis,
                    new EGFR_Exon21_Ergebnis_values()
                ) + ")";
                molekularpathologie.Add(mp);
            }

            if (hist.EGFR_Exon21_L858R == "J")
            {
                molekularpathologie.Add(_currentLanguage == Language.German ? "EGFR L858R Mutation" : "EGFR L858R mutation");
            }

            // For ALK, ROS1, NTRK1_3 and RET, the two checks that follow are complementary. When
            // the examination flag is "J", a "P" in any method result adds the positive text and
            // otherwise the not-positive text, so exactly one of the two is added per histology.
            if (hist.ALK_Untersuchung == "J")
            {
                if (hist.ALK_IHC_Ergebnis == "P" || hist.ALK_ISH_Ergebnis == "P" || hist.ALK_FISH_Ergebnis == "P" || hist.ALK_NGS_Ergebnis == "P")
                {
                    molekularpathologie.Add(_currentLanguage == Language.German ? "ALK (positiv)" : "ALK (positive)");
                }
            }

            if (hist.ALK_Untersuchung == "J" && hist.ALK_IHC_Ergebnis != "P" && hist.ALK_ISH_Ergebnis != "P" && hist.ALK_FISH_Ergebnis != "P" && hist.ALK_NGS_Ergebnis != "P")
            {
                molekularpathologie.Add(_currentLanguage == Language.German ? "ALK (nicht positiv)" : "ALK (not positive)");
            }

            if (hist.ROS1_Untersuchung == "J")
            {
                if (hist.ROS1_IHC_Ergebnis == "P" || hist.ROS1_ISH_Ergebnis == "P" || hist.ROS1_FISH_Ergebnis == "P" || hist.ROS1_NGS_Ergebnis == "P")
                {
                    molekularpathologie.Add(_currentLanguage == Language.German ? "ROS1 (positiv)" : "ROS1 (positive)");
                }
            }

            if (hist.ROS1_Untersuchung == "J" && hist.ROS1_IHC_Ergebnis != "P" && hist.ROS1_ISH_Ergebnis != "P" && hist.ROS1_FISH_Ergebnis != "P" && hist.ROS1_NGS_Ergebnis != "P")
            {
                molekularpathologie.Add(_currentLanguage == Language.German ? "ROS1 (nicht positiv)" : "ROS1 (not positive)");
            }

            if (hist.BRAF_V600_Untersuchung == "J")
            {
                var mp = "BRAF V600 (" + Translator.TranslateValue(hist.BRAF_V600_Ergebnis,
                    new BRAF_V600_Ergebnis_values()
                ) + ")";
                molekularpathologie.Add(mp);
            }

            if (hist.NTRK1_3_Untersuchung == "J")
            {
                if (hist.NTRK1_3_IHC_Ergebnis == "P" || hist.NTRK1_3_RT_PCR_Ergebnis == "P" || hist.NTRK1_3_FISH_Ergebnis == "P" || hist.NTRK1_3_NGS_Ergebnis == "P")
                {
                    molekularpathologie.Add(_currentLanguage == Language.German ? "NTRK1_3 (positiv)" : "NTRK1_3 (positive)");
                }
            }

            if (hist.NTRK1_3_Untersuchung == "J" && hist.NTRK1_3_IHC_Ergebnis != "P" && hist.NTRK1_3_RT_PCR_Ergebnis != "P" && hist.NTRK1_3_FISH_Ergebnis != "P" && hist.NTRK1_3_NGS_Ergebnis != "P")
            {
                molekularpathologie.Add(_currentLanguage == Language.German ? "NTRK1_3 (nicht positiv)" : "NTRK1_3 (not positive)");
            }

            if (hist.RET_Untersuchung == "J")
            {
                if (hist.RET_RT_PCR_Ergebnis == "P" || hist.RET_FISH_Ergebnis == "P" || hist.RET_NGS_Ergebnis == "P")
                {
                    molekularpathologie.Add(_currentLanguage == Language.German ? "RET (positiv)" : "RET (positive)");
                }
            }

            if (hist.RET_Untersuchung == "J" && hist.RET_RT_PCR_Ergebnis != "P" && hist.RET_FISH_Ergebnis != "P" && hist.RET_NGS_Ergebnis != "P")
            {
                molekularpathologie.Add(_currentLanguage == Language.German ? "RET (nicht positiv)" : "RET (not positive)");
            }
        }

        // Distinct merges only identical texts. One histology with ALK positive and another with
        // ALK not positive yield both entries, while two positive ones yield a single "ALK
        // (positive)".
        return string.Join("; ", molekularpathologie.Distinct());
    }

    /// <summary>
    /// Fills treatment counts and the first dates of conferences, surgery, radiotherapy and each
    /// systemic therapy group. Every count and every first date ignores records whose date does not
    /// parse.
    /// </summary>
    private void FillTumourboard(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        var data = caseOverview.CompleteData;
        OncoBoxLungePatientFallTumorkonferenz[] xmlTumourBoard = xmlCase.Tumorkonferenz;
        OncoBoxLungePatientFallOperation[] xmlOperation = xmlCase.Operation;
        var xmlDiagnose = xmlCase.Diagnose;
        OncoBoxLungePatientFallStrahlentherapie[] xmlRadiotherapy = xmlCase.Strahlentherapie;
        OncoBoxLungePatientFallSystemtherapie[] xmlSystemtherapie = xmlCase.Systemtherapie;

        // H1 not used
        // H2 not used
        // H3 not used
        // H4 not used
        // H5 not used
        // H6 not used
        // H7 not used
        data.H8_AnzahlTumorkonferenzen = GetH8_AnzahlTumorkonferenzen(xmlTumourBoard);
        // Operations without a parseable OP_Datum are not counted.
        data.H9_AnzahlOperationen = xmlOperation.Count(o => o.OP_Datum.FromXmlDate() != null).ToString();
        data.H10_AnzahlStrahlentherapien = xmlRadiotherapy.Count(o => o.Strahlentherapie_Beginn.FromXmlDate() != null).ToString();
        data.H11_AnzahlChemotherapien = GetH11_AnzahlChemotherapien(xmlSystemtherapie);
        data.DateDiagnosis = xmlDiagnose.Diagnosedatum.FromXmlDate();
        data.H13_Diagnosedatum = data.DateDiagnosis.AsFormattedDate();
        data.H14_Praeth_Tumorkonferenz = GetH14_Praeth_Tumorkonferenz(xmlTumourBoard);
        data.H15_Postop_Tumorkonferenz = GetH15_Postop_Tumorkonferenz(xmlTumourBoard);
        // Earliest operation date as text. It is null when no operation has a date, which
        // GetH16_OP_Datum_OPS_Code treats as blank.
        data.H16D_OP_Datum = xmlOperation.Where(o => o.OP_Datum.FromXmlDate() != null).OrderBy(xt => xt.OP_Datum.FromXmlDate()).FirstOrDefault()?.OP_Datum.AsFormattedDate();
        data.H16C_OPS_Code = GetH16C_OPS_Code(xmlOperation);
        // H16D and H16C must both be assigned before this reads them back from data.
        data.H16_OP_Datum_OPS_Code = GetH16_OP_Datum_OPS_Code(data);
        // Begin and end are chosen independently, so they may come from different radiotherapy
        // records. For example, one course running from month 1 to month 3 and another only in
        // month 2 give begin month 1 and end month 2.
        data.H17B_BeginnStrahlentherapie = xmlRadiotherapy.Where(o => o.Strahlentherapie_Beginn.FromXmlDate() != null).OrderBy(x => x.Strahlentherapie_Beginn.FromXmlDate()).FirstOrDefault()?.Strahlentherapie_Beginn.FromXmlDate();
        data.H17E_EndeStrahlentherapie = xmlRadiotherapy.Where(o => o.Strahlentherapie_Ende.FromXmlDate() != null).OrderBy(x => x.Strahlentherapie_Ende.FromXmlDate()).FirstOrDefault()?.Strahlentherapie_Ende.FromXmlDate();
        data.H17_Strahlentherapie = GetDateStartEndPeriodFormatted(data.H17B_BeginnStrahlentherapie, data.H17E_EndeStrahlentherapie);
        // Begin and end come from the same record: the chemotherapy-coded one with the earliest
        // begin. That record's end may be missing. The lookup runs twice and returns the same
        // record both times.
        data.H18B_BeginnChemotherapie = GetH18_Chemotherapie(xmlSystemtherapie)?.Systemtherapie_Beginn.FromXmlDate();
        data.H18E_EndeChemotherapie = GetH18_Chemotherapie(xmlSystemtherapie)?.Systemtherapie_Ende.FromXmlDate();
        data.H18_Chemotherapie = GetDateStartEndPeriodFormatted(data.H18B_BeginnChemotherapie, data.H18E_EndeChemotherapie);
        // The therapy code lists overlap, so one record can supply several periods at once. For
        // example, a record coded "CIZ" is in the chemotherapy, targeted-substance and
        // immune/antibody lists.
        data.H19N_BeginnZielgerichteteSubstanzen = GetH19_ZielgerichteteSubstanzen(xmlSystemtherapie)?.Systemtherapie_Beginn.FromXmlDate();
        data.H19E_EndeZielgerichteteSubstanzen = GetH19_ZielgerichteteSubstanzen(xmlSystemtherapie)?.Systemtherapie_Ende.FromXmlDate();
        data.H19_ZielgerichteteSubstanzen = GetDateStartEndPeriodFormatted(data.H19N_BeginnZielgerichteteSubstanzen, data.H19E_EndeZielgerichteteSubstanzen);
        data.H20B_BeginnImmun__Antikoerpertherapie = GetH20_Immun__Antikoerpertherapie(xmlSystemtherapie)?.Systemtherapie_Beginn.FromXmlDate();
        data.H20E_EndeImmun__Antikoerpertherapie = GetH20_Immun__Antikoerpertherapie(xmlSystemtherapie)?.Systemtherapie_Ende.FromXmlDate();
        data.H20_Immun__Antikoerpertherapie = GetDateStartEndPeriodFormatted(data.H20B_BeginnImmun__Antikoerpertherapie, data.H20E_EndeImmun__Antikoerpertherapie);
        data.H21B_BeginnHormontherapie = GetH21_Hormontherapie(xmlSystemtherapie)?.Systemtherapie_Beginn.FromXmlDate();
        data.H21E_EndeHormontherapie = GetH21_Hormontherapie(xmlSystemtherapie)?.Systemtherapie_Ende.FromXmlDate();
        data.H21_Hormontherapie = GetDateStartEndPeriodFormatted(data.H21B_BeginnHormontherapie, data.H21E_EndeHormontherapie);
        data.H22B_BeginnStammzelltransplantation = GetH22_Stammzelltransplantation(xmlSystemtherapie)?.Systemtherapie_Beginn.FromXmlDate();
        data.H22E_EndeStammzelltransplantation = GetH22_Stammzelltransplantation(xmlSystemtherapie)?.Systemtherapie_Ende.FromXmlDate();
        data.H22_Stammzelltransplantation = GetDateStartEndPeriodFormatted(data.H22B_BeginnStammzelltransplantation, data.H22E_EndeStammzelltransplantation);
        // Not filtered by date, unlike the fields above.
        data.H23_Nicht_interventionelleTherapien = GetH23_Nicht_interventionelleTherapien(xmlSystemtherapie);
    }

    /// <summary>
    /// Combines the earliest operation date with its OPS codes, using "---" for whichever part is
    /// blank. Date d and codes c give "d (c)", only a date gives "d (---)", only codes give "---
    /// (c)", and neither gives "".
    /// </summary>
    private static string GetH16_OP_Datum_OPS_Code(CaseData data)
    {
        if (!string.IsNullOrWhiteSpace(data.H16D_OP_Datum) && !string.IsNullOrWhiteSpace(data.H16C_OPS_Code))
        {
            return data.H16D_OP_Datum + " (" + data.H16C_OPS_Code + ")";
        }

        if (!string.IsNullOrWhiteSpace(data.H16D_OP_Datum) && string.IsNullOrWhiteSpace(data.H16C_OPS_Code))
        {
            return data.H16D_OP_Datum + " (---)";
        }

        if (string.IsNullOrWhiteSpace(data.H16D_OP_Datum) && !string.IsNullOrWhiteSpace(data.H16C_OPS_Code))
        {
            return "--- (" + data.H16C_OPS_Code + ")";
        }

        return "";
    }

    /// <summary>
    /// Yields "" only when both dates are null. With just one date, the missing side is whatever
    /// AsFormattedDate returns for null, still joined with " - ".
    /// </summary>
    private static string GetDateStartEndPeriodFormatted(DateTime? dateStart, DateTime? dateEnd)
    {
        if (dateStart == null && dateEnd == null)
        {
            return "";
        }
        return dateStart.AsFormattedDate() + " - " + dateEnd.AsFormattedDate();

    }

    /// <summary>
    /// Counts only conferences with a parseable date.
    /// </summary>
    private string GetH8_AnzahlTumorkonferenzen(OncoBoxLungePatientFallTumorkonferenz[] xmlTumourBoard)
    {
        return xmlTumourBoard.Count(th => th.Tumorkonferenz_Datum.FromXmlDate() != null).ToString();
    }

    /// <summary>
    /// Uses the same code list as GetH18_Chemotherapie and also needs a begin date. So H11 counts
    /// exactly the records from which H18 picks its first one.
    /// </summary>
    private string GetH11_AnzahlChemotherapien(OncoBoxLungePatientFallSystemtherapie[] xmlSystemtherapie)
    {
        var neededTherapies = new List<string> { "CH", "CI", "CZ", "CIZ" };

        return xmlSystemtherapie.Count(th => neededTherapies.Contains(th.Systemtherapie_Therapieart) && th.Systemtherapie_Beginn.FromXmlDate() != null).ToString();
    }

    /// <summary>
    /// Earliest dated conference of type "praeth". Returns null, not "", when there is none.
    /// </summary>
    private string GetH14_Praeth_Tumorkonferenz(OncoBoxLungePatientFallTumorkonferenz[] xmlTumourBoard)
    {
        var thPraeth = xmlTumourBoard
            .Where(t => t.Tumorkonferenz_Typ == "praeth" && t.Tumorkonferenz_Datum.FromXmlDate() != null)
            .OrderBy(xt => xt.Tumorkonferenz_Datum.FromXmlDate())
            .FirstOrDefault();

        if (thPraeth == null)
        {
            return null;
        }

        return thPraeth.Tumorkonferenz_Datum.AsFormattedDate();
    }

    /// <summary>
    /// Both "postop" and "postth" conferences qualify. The earliest dated one wins, and the result
    /// is null when there is none.
    /// </summary>
    private string GetH15_Postop_Tumorkonferenz(OncoBoxLungePatientFallTumorkonferenz[] xmlTumourBoard)
    {
        var thPostop = xmlTumourBoard
            .Where(t => (t.Tumorkonferenz_Typ == "postop" || t.Tumorkonferenz_Typ == "postth") && t.Tumorkonferenz_Datum.FromXmlDate() != null)
            .OrderBy(xt => xt.Tumorkonferenz_Datum.FromXmlDate())
            .FirstOrDefault();

        if (thPostop == null)
        {
            return null;
        }

        return thPostop.Tumorkonferenz_Datum.AsFormattedDate();
    }

    /// <summary>
    /// Returns the OPS codes of the dated operation with the earliest OP_Datum. This is the same
    /// record H16D takes its date from, because both use the same filter and the same stable
    /// ordering. An empty array passes All and gives "".
    /// </summary>
    private string GetH16C_OPS_Code(OncoBoxLungePatientFallOperation[] xmlOperation)
    {
        if (xmlOperation.All(o => o.OP_Datum.FromXmlDate() == null))
        {
            return "";
        }

        var op = xmlOperation
            .Where(o => o.OP_Datum.FromXmlDate() != null)
            .OrderBy(xt => xt.OP_Datum.FromXmlDate())
            .FirstOrDefault();

        if (op == null)
        {
            return "";
        }

        // Several codes of one operation are joined with "; ".
        return string.Join("; ", op.OPS);
    }

    /// <summary>
    /// The codes "CI", "CZ" and "CIZ" in this list also appear in other groups below.
    /// </summary>
    private OncoBoxLungePatientFallSystemtherapie GetH18_Chemotherapie(OncoBoxLungePatientFallSystemtherapie[] xmlSystemtherapie)
    {
        var neededTherapies = new List<string> { "CH", "CI", "CZ", "CIZ" };

        return GetTheFirstSystemTherapy(xmlSystemtherapie, neededTherapies);
    }

    private OncoBoxLungePatientFallSystemtherapie GetH19_ZielgerichteteSubstanzen(OncoBoxLungePatientFallSystemtherapie[] xmlSystemtherapie)
    {
        var neededTherapies = new List<string> { "ZS", "CZ", "CIZ", "IZ" };

        return GetTheFirstSystemTherapy(xmlSystemtherapie, neededTherapies);
    }

    private OncoBoxLungePatientFallSystemtherapie GetH20_Immun__Antikoerpertherapie(OncoBoxLungePatientFallSystemtherapie[] xmlSystemtherapie)
    {
        var neededTherapies = new List<string> { "IM", "CI", "CIZ", "IZ" };

        return GetTheFirstSystemTherapy(xmlSystemtherapie, neededTherapies);
    }

    private OncoBoxLungePatientFallSystemtherapie GetH21_Hormontherapie(OncoBoxLungePatientFallSystemtherapie[] xmlSystemtherapie)
    {
        var neededTherapies = new List<string> { "HO" };

        return GetTheFirstSystemTherapy(xmlSystemtherapie, neededTherapies);
    }

    private OncoBoxLungePatientFallSystemtherapie GetH22_Stammzelltransplantation(OncoBoxLungePatientFallSystemtherapie[] xmlSystemtherapie)
    {
        var neededTherapies = new List<string> { "SZ" };

        return GetTheFirstSystemTherapy(xmlSystemtherapie, neededTherapies);
    }

    /// <summary>
    /// Picks the therapy whose type is in the list and whose Systemtherapie_Beginn is the earliest
    /// parseable one. Records without a begin date are never chosen, even if they carry an end
    /// date. Returns null when nothing matches.
    /// </summary>
    private static OncoBoxLungePatientFallSystemtherapie GetTheFirstSystemTherapy(OncoBoxLungePatientFallSystemtherapie[] xmlSystemtherapie, List<string> neededTherapies)
    {
        return xmlSystemtherapie
            .Where(th => neededTherapies.Contains(th.Systemtherapie_Therapieart) && th.Systemtherapie_Beginn.FromXmlDate() != null)
            .OrderBy(x => x.Systemtherapie_Beginn.FromXmlDate())
            .FirstOrDefault();
    }

    /// <summary>
    /// Lists every record typed "AS", "WS" or "WW" in XML order, translated, with no date check and
    /// no duplicate removal.
    /// </summary>
    private string GetH23_Nicht_interventionelleTherapien(OncoBoxLungePatientFallSystemtherapie[] xmlSystemtherapie)
    {
        var data = xmlSystemtherapie.Where(t => t.Systemtherapie_Therapieart is "AS" or "WS" or "WW");
        return string.Join("; ", data.Select(x =>
            Translator.TranslateValue(x.Systemtherapie_Therapieart,
                new OncoBox2.Xml.Lunge.Fields.Patient.Fall.Systemtherapie.Systemtherapie_Therapieart.Systemtherapie_Therapieart_values()
            )
        ));
    }

    private void FillPsychosozial(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        var data = caseOverview.CompleteData;
        var psycho = xmlCase.Psychosozial;

        data.H25_Distressscreening = Translator.TranslateValue(xmlCase.Psychosozial.DistressScreening, new OncoBox2.Xml.Lunge.Fields.Patient.Fall.Psychosozial.DistressScreening.DistressScreening_values());
        data.H26_BeratungSozialdienst = GetH26_BeratungSozialdienst(psycho);
    }

    /// <summary>
    /// The contact field may hold a date or a code. If it parses as a date it is shown formatted;
    /// otherwise it is translated as a code. A null or empty result becomes "".
    /// </summary>
    private string GetH26_BeratungSozialdienst(OncoBoxLungePatientFallPsychosozial psycho)
    {
        var result = psycho.Sozialdienstkontakt.FromXmlDate() != null
            ? psycho.Sozialdienstkontakt.AsFormattedDate()
            : Translator.TranslateValue(psycho.Sozialdienstkontakt, new OncoBox2.Xml.Lunge.Fields.Patient.Fall.Psychosozial.Sozialdienstkontakt.Sozialdienstkontakt_values());

        return string.IsNullOrEmpty(result) ? "" : result;
    }

    /// <summary>
    /// Each study gives "name (date)". For Studienname_Selektiv "S", the free-text Studienname is
    /// used; otherwise the translated selection is used. Studies whose selection translates to
    /// blank are left out.
    /// </summary>
    private void FillStudien(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        var data = caseOverview.CompleteData;

        OncoBoxLungePatientFallStudie[] xmlStudy = xmlCase.Studie;

        var results = new List<string>();
        foreach (var study in xmlStudy)
        {
            string studyChoice = Translator.TranslateValue(study.Studienname_Selektiv,
                new OncoBox2.Xml.Lunge.Fields.Patient.Fall.Studie.Studienname_Selektiv.Studienname_Selektiv_values()
            );


            // Formatted even when missing, so an entry can carry whatever AsFormattedDate yields
            // for an absent date.
            string studyAddedDate = study.Studienteilnahme.AsFormattedDate();
            if (study.Studienname_Selektiv == "S")
            {
                results.Add(study.Studienname + " (" + studyAddedDate + ")");
            }
            else if (!string.IsNullOrWhiteSpace(studyChoice))
            {
                results.Add(studyChoice + " (" + studyAddedDate + ")");
            }
        }

        data.H28_Studienname_Einschluss = string.Join("; ", results);
    }

    /// <summary>
    /// Comorbidities are translated one by one with their code shown, then joined with "; ".
    /// </summary>
    private void FillComorbidities(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        var data = caseOverview.CompleteData;

        var anamnese = xmlCase.Anamnese;

        data.G32_Komorbiditaeten = string.Join("; ", anamnese.KomorbiditaetenVorDiagnose.Select(s =>
           Translator.TranslateValueAndShow(s,
               new OncoBox2.Xml.Lunge.Fields.Patient.Fall.Anamnese.KomorbiditaetenVorDiagnose.KomorbiditaetenVorDiagnose_values()
        )));
    }

    /// <summary>
    /// Fills the status at diagnosis, at the one-year follow-up and at the last follow-up, plus the
    /// first recurrence events. The E fields all come from the record found by
    /// GetFirstActiveFollowUp, and the G fields from the one found by GetLastActiveFollowUp. Each
    /// getter repeats its lookup, which returns the same record every time.
    /// </summary>
    private void FillFollowUp(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        var data = caseOverview.CompleteData;
        var xmlBasicData = caseOverview.Patient.OriginalXmlData.Stammdaten;
        var xmlDiagnose = xmlCase.Diagnose;
        // Follow-ups are taken from the overview's original XML, not from xmlCase.
        var xmlFollowUp = caseOverview.OriginalXmlData.Follow_Up;
        // Anchors the one-year window. When this date does not parse, all E fields come out empty
        // or null.
        var diagnoseDatum = xmlDiagnose.Diagnosedatum.FromXmlDate();

        data.D38_Praeth_Datum = diagnoseDatum.AsFormattedDate();
        data.D40_Primaertumor_Lokalrezidiv = GetTumourmanifestation(xmlDiagnose, tumormanifestation_mehrfachtypWert.PL);
        data.D41_Reg_Lymphknoten = GetTumourmanifestation(xmlDiagnose, tumormanifestation_mehrfachtypWert.R);
        data.D42_Fernmetastasen = GetTumourmanifestation(xmlDiagnose, tumormanifestation_mehrfachtypWert.FM);
        // D43 and D44 here, and H38 below, are fixed "---" placeholders that are not derived from
        // the XML.
        data.D43_Praeth_Zweittumor = "---";
        data.D44_Praeth_Tod = "---";
        data.E38_DatumPostth_Status = GetE38_DatumPostth_Status(xmlFollowUp, diagnoseDatum).AsFormattedDate();
        data.E40_Lokal_postth = GetE40_Lokal_postth(xmlFollowUp, diagnoseDatum);
        data.E41_Lymphknoten_postth = GetE41_Lymphknoten_postth(xmlFollowUp, diagnoseDatum);
        data.E42_Fernmetastasen_postth = GetE42_Fernmetastasen_postth(xmlFollowUp, diagnoseDatum);
        data.E43_Zweittumor_postth = GetE43_Zweittumor_postth(xmlFollowUp, diagnoseDatum);
        data.E44_Postth_Tod = GetE44_Postth_Tod(xmlFollowUp, diagnoseDatum);
        data.G38_DatumletztesFollow_Up = GetG38_DatumletztesFollow_Up(xmlFollowUp).AsFormattedDate();
        data.G40_Lokal_letztesFU = GetG40_Lokal_letztesFU(xmlFollowUp);
        data.G41_Lymphknoten_letztesFU = GetG41_Lymphknoten_letztesFU(xmlFollowUp);
        data.G42_Fernmetastasen_letztesFU = GetG42_Fernmetastasen_letztesFU(xmlFollowUp);
        data.G43_Zweittumor_letztesFU = GetG43_Zweittumor_letztesFU(xmlFollowUp);
        data.G44_LetztesFUTod = GetG44_LetztesFUTod(xmlFollowUp);
        data.H38_EreignisDatum = "---";
        data.H40_Lokalrezidiv = GetH40_Lokalrezidiv(xmlFollowUp);
        data.H41_Lymphknotenrezidiv = GetH41_Lymphknotenrezidiv(xmlFollowUp);
        data.H42_NeueFernmetastase_Fernmetastasenrezidiv = GetH42_NeueFernmetastase_Fernmetastasenrezidiv(xmlFollowUp);
        data.H43_Zweittumor = GetH43_Zweittumor(xmlFollowUp);
        // The death date comes from the patient master data, not from the follow-ups.
        data.H44_LetztesFUTod = GetH44_LetztesFUTod(xmlBasicData);
    }

    /// <summary>
    /// Gives Yes (Ja) if any Tumormanifestation entry equals the given value, otherwise No (Nein).
    /// An empty list gives No.
    /// </summary>
    private string GetTumourmanifestation(OncoBoxLungePatientFallDiagnose xmlDiag, tumormanifestation_mehrfachtypWert tmValue)
    {
        if (xmlDiag.Tumormanifestation.Any(tm => tm == tmValue))
        {
            return _currentLanguage == Language.German ? "Ja" : "Yes";
        }

        return _currentLanguage == Language.German ? "Nein" : "No";
    }

    /// <summary>
    /// Returns null both when the diagnosis date is missing and when no active follow-up falls into
    /// the window.
    /// </summary>
    private DateTime? GetE38_DatumPostth_Status(OncoBoxLungePatientFallFollow_Up[] xmlFollowUp, DateTime? dateDiagnose)
    {
        var fup = GetFirstActiveFollowUp(xmlFollowUp, dateDiagnose);
        if (fup == null)
        {
            return null;
        }

        return fup.Untersuchungsdatum_Verlauf.FromXmlDate();
    }

    /// <summary>
    /// The E40 to E44 getters share this pattern: an empty string when no follow-up is found,
    /// otherwise one translated field of that follow-up.
    /// </summary>
    private string GetE40_Lokal_postth(OncoBoxLungePatientFallFollow_Up[] xmlFollowUp, DateTime? dateDiagnose)
    {
        var fup = GetFirstActiveFollowUp(xmlFollowUp, dateDiagnose);
        if (fup == null)
        {
            return string.Empty;
        }

        return Translator.TranslateValue(fup.Verlauf_Lokaler_Tumorstatus, new OncoBox2.Xml.Lunge.Tumorstatus_values());
    }

    private string GetE41_Lymphknoten_postth(OncoBoxLungePatientFallFollow_Up[] xmlFollowUp, DateTime? dateDiagnose)
    {
        var fup = GetFirstActiveFollowUp(xmlFollowUp, dateDiagnose);
        if (fup == null)
        {
            return string.Empty;
        }

        return Translator.TranslateValue(fup.Verlauf_Tumorstatus_Lymphknoten, new OncoBox2.Xml.Lunge.Tumorstatus_values());
    }

    private string GetE42_Fernmetastasen_postth(OncoBoxLungePatientFallFollow_Up[] xmlFollowUp, DateTime? dateDiagnose)
    {
        var fup = GetFirstActiveFollowUp(xmlFollowUp, dateDiagnose);
        if (fup == null)
        {
            return string.Empty;
        }

        return Translator.TranslateValue(fup.Verlauf_Tumorstatus_Fernmetastasen, new OncoBox2.Xml.Lunge.Tumorstatus_values());
    }

    private string GetE43_Zweittumor_postth(OncoBoxLungePatientFallFollow_Up[] xmlFollowUp, DateTime? dateDiagnose)
    {
        var fup = GetFirstActiveFollowUp(xmlFollowUp, dateDiagnose);
        if (fup == null)
        {
            return string.Empty;
        }

        return Translator.TranslateValue(fup.Zweittumor, new OncoBox2.Xml.Lunge.Fields.Patient.Fall.Follow_Up.Zweittumor.Zweittumor_values());
    }

    private string GetE44_Postth_Tod(OncoBoxLungePatientFallFollow_Up[] xmlFollowUp, DateTime? dateDiagnose)
    {
        var fup = GetFirstActiveFollowUp(xmlFollowUp, dateDiagnose);
        if (fup == null)
        {
            return string.Empty;
        }

        return Translator.TranslateValue(fup.Vitalstatus, new OncoBox2.Xml.Lunge.Fields.Patient.Fall.Follow_Up.Vitalstatus.Vitalstatus_values());
    }

    /// <summary>
    /// The G38 to G44 getters mirror the E getters but use the latest active follow-up, regardless
    /// of the diagnosis date.
    /// </summary>
    private DateTime? GetG38_DatumletztesFollow_Up(OncoBoxLungePatientFallFollow_Up[] xmlFollowUp)
    {
        var fup = GetLastActiveFollowUp(xmlFollowUp);
        if (fup == null)
        {
            return null;
        }

        return fup.Untersuchungsdatum_Verlauf.FromXmlDate();
    }

    private string GetG40_Lokal_letztesFU(OncoBoxLungePatientFallFollow_Up[] xmlFollowUp)
    {
        var fup = GetLastActiveFollowUp(xmlFollowUp);
        if (fup == null)
        {
            return string.Empty;
        }

        return Translator.TranslateValue(fup.Verlauf_Lokaler_Tumorstatus, new OncoBox2.Xml.Lunge.Tumorstatus_values());
    }

    private string GetG41_Lymphknoten_letztesFU(OncoBoxLungePatientFallFollow_Up[] xmlFollowUp)
    {
        var fup = GetLastActiveFollowUp(xmlFollowUp);
        if (fup == null)
        {
            return string.Empty;
        }

        return Translator.TranslateValue(fup.Verlauf_Tumorstatus_Lymphknoten, new OncoBox2.Xml.Lunge.Tumorstatus_values());
    }

    private string GetG42_Fernmetastasen_letztesFU(OncoBoxLungePatientFallFollow_Up[] xmlFollowUp)
    {
        var fup = GetLastActiveFollowUp(xmlFollowUp);
        if (fup == null)
        {
            return string.Empty;
        }

        return Translator.TranslateValue(fup.Verlauf_Tumorstatus_Fernmetastasen, new OncoBox2.Xml.Lunge.Tumorstatus_values());
    }

    private string GetG43_Zweittumor_letztesFU(OncoBoxLungePatientFallFollow_Up[] xmlFollowUp)
    {
        var fup = GetLastActiveFollowUp(xmlFollowUp);
        if (fup == null)
        {
            return string.Empty;
        }

        return Translator.TranslateValue(fup.Zweittumor, new OncoBox2.Xml.Lunge.Fields.Patient.Fall.Follow_Up.Zweittumor.Zweittumor_values());
    }

    private string GetG44_LetztesFUTod(OncoBoxLungePatientFallFollow_Up[] xmlFollowUp)
    {
        var fup = GetLastActiveFollowUp(xmlFollowUp);
        if (fup == null)
        {
            return string.Empty;
        }

        return Translator.TranslateValue(fup.Vitalstatus, new OncoBox2.Xml.Lunge.Fields.Patient.Fall.Follow_Up.Vitalstatus.Vitalstatus_values());
    }

    /// <summary>
    /// Takes the earliest dated follow-up whose local status is "R", active or passive alike (no
    /// "A" filter), over any date range. GetRezidivAndUntersuchungsdatum_VerlaufDate turns it into
    /// "Recurrence (date)" or "---". H41 and H42 do the same for lymph node and distant status.
    /// </summary>
    private string GetH40_Lokalrezidiv(OncoBoxLungePatientFallFollow_Up[] xmlFollowUp)
    {
        var fup = xmlFollowUp
            .Where(fup => fup.Verlauf_Lokaler_Tumorstatus == "R" && fup.Untersuchungsdatum_Verlauf.FromXmlDate() is not null)
            .OrderBy(fup => fup.Untersuchungsdatum_Verlauf.FromXmlDate())
            .FirstOrDefault();

        return GetRezidivAndUntersuchungsdatum_VerlaufDate(fup);
    }

    private string GetH41_Lymphknotenrezidiv(OncoBoxLungePatientFallFollow_Up[] xmlFollowUp)
    {
        var fup = xmlFollowUp
            .Where(fup => fup.Verlauf_Tumorstatus_Lymphknoten == "R" && fup.Untersuchungsdatum_Verlauf.FromXmlDate() is not null)
            .OrderBy(fup => fup.Untersuchungsdatum_Verlauf.FromXmlDate())
            .FirstOrDefault();

        return GetRezidivAndUntersuchungsdatum_VerlaufDate(fup);
    }

    private string GetH42_NeueFernmetastase_Fernmetastasenrezidiv(OncoBoxLungePatientFallFollow_Up[] xmlFollowUp)
    {
        var fup = xmlFollowUp
            .Where(fup => fup.Verlauf_Tumorstatus_Fernmetastasen == "R" && fup.Untersuchungsdatum_Verlauf.FromXmlDate() is not null)
            .OrderBy(fup => fup.Untersuchungsdatum_Verlauf.FromXmlDate())
            .FirstOrDefault();

        return GetRezidivAndUntersuchungsdatum_VerlaufDate(fup);
    }

    /// <summary>
    /// Same search for Zweittumor "J", giving "Yes (date)" or "Ja (date)", or "---" when there is
    /// none.
    /// </summary>
    private string GetH43_Zweittumor(OncoBoxLungePatientFallFollow_Up[] xmlFollowUp)
    {
        var fup = xmlFollowUp
            .Where(fup => fup.Zweittumor == "J" && fup.Untersuchungsdatum_Verlauf.FromXmlDate() is not null)
            .OrderBy(fup => fup.Untersuchungsdatum_Verlauf.FromXmlDate())
            .FirstOrDefault();

        if (fup == null)
        {
            return "---";
        }
        var fupdate = fup.Untersuchungsdatum_Verlauf.AsFormattedDate();
        return _currentLanguage == Language.German ? "Ja (" + fupdate + ")" : "Yes (" + fupdate + ")";
    }

    /// <summary>
    /// Gives "---" when Sterbedatum is missing or does not parse.
    /// </summary>
    private string GetH44_LetztesFUTod(OncoBoxLungePatientStammdaten xmlBasicData)
    {
        var date = xmlBasicData.Sterbedatum.FromXmlDate();
        if (date == null)
        {
            return "---";
        }

        return date.AsFormattedDate();
    }

    /// <summary>
    /// Shared formatter for H40 to H42. A null follow-up gives "---".
    /// </summary>
    private string GetRezidivAndUntersuchungsdatum_VerlaufDate(OncoBoxLungePatientFallFollow_Up fup)
    {
        if (fup == null)
        {
            return "---";
        }

        var date = fup.Untersuchungsdatum_Verlauf.AsFormattedDate();
        var result = _currentLanguage == Language.German ? "Rezidiv (" + date + ")" : "Recurrence (" + date + ")";

        return result;
    }
    /// <summary>
    /// Finds the earliest active ("A") follow-up dated within 90 days either side of the first
    /// anniversary of diagnosis, with both bounds inclusive. When that year has 365 days, the
    /// window runs from day 275 to day 455 after diagnosis: a follow-up at day 300 is taken, one at
    /// day 200 or 500 is not. Returns null when the diagnosis date is null.
    /// </summary>
    private OncoBoxLungePatientFallFollow_Up GetFirstActiveFollowUp(OncoBoxLungePatientFallFollow_Up[] xmlFollowUp, DateTime? diagnoseDatum)
    {
        if (diagnoseDatum == null)
        {
            return null;
        }

        // Q3.FUP.1yr.03-06-09
        // - Erfassung Jahresfollow-up (±90 Tage), Follow-Up Status
        var startDate = diagnoseDatum.Value.AddYears(1).AddDays(-90);
        // AddYears(1) is applied before the 90-day offset, so both bounds are measured from the
        // calendar anniversary, leap years included.
        var endDate = diagnoseDatum.Value.AddYears(1).AddDays(90);

        // Records with unparseable dates are dropped before the range check, so the nullable
        // comparisons only see real dates.
        return xmlFollowUp.Where(fup => fup.Follow_Up_Aktiv_Passiv == "A" && fup.Untersuchungsdatum_Verlauf.FromXmlDate() != null).Where(fup => startDate <= fup.Untersuchungsdatum_Verlauf.FromXmlDate() && fup.Untersuchungsdatum_Verlauf.FromXmlDate() <= endDate).OrderBy(fup => fup.Untersuchungsdatum_Verlauf.FromXmlDate()).FirstOrDefault();
    }

    /// <summary>
    /// Latest dated active follow-up. Ties resolve to the last one in XML order, and the result is
    /// null when there is none.
    /// </summary>
    private OncoBoxLungePatientFallFollow_Up GetLastActiveFollowUp(OncoBoxLungePatientFallFollow_Up[] xmlFollowUp)
    {
        return xmlFollowUp.Where(fup => fup.Follow_Up_Aktiv_Passiv == "A" && fup.Untersuchungsdatum_Verlauf.FromXmlDate() != null)
            .OrderBy(fup => fup.Untersuchungsdatum_Verlauf.FromXmlDate()).LastOrDefault();
    }

    /// <summary>
    /// Copies the usability verdict, the problem counts and the translated documentation status
    /// into CompleteData.
    /// </summary>
    private void FillDocumentationQualityAssessment(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
    {
        var data = caseOverview.CompleteData;

        data.D48_Verwertbarkeit = GetD48_Verwertbarkeit(caseOverview);
        // Counts problems by type at the time this runs. Problems of other types are counted in
        // neither field.
        data.D49_AnzahlDefizite = caseOverview.Problems.Count(c => c.ProblemType == ProblemType.Deficit).ToString();
        data.D50_AnzahlHinweise = caseOverview.Problems.Count(c => c.ProblemType == ProblemType.Warning).ToString();
        data.D51_Falldokumentation = Translator.TranslateValue(xmlCase.Fallinformation.Falldokumentation,
            new OncoBox2.Xml.Lunge.Fields.Patient.Fall.Fallinformation.Falldokumentation.Falldokumentation_values()
        );
    }

    /// <summary>
    /// The three checks are independent, and a later one overrides an earlier one. So IsNotRelevant
    /// wins over IsNotUsable, which wins over IsUsableAndRelevant; with none set, the result is "".
    /// </summary>
    private string GetD48_Verwertbarkeit(CaseOverview caseOverview)
    {
        var result = "";
        if (caseOverview.IsUsableAndRelevant)
        {
            result = _currentLanguage == Language.German ? "Verwertbar" : "Usable";
        }

        if (caseOverview.IsNotUsable)
        {
            result = _currentLanguage == Language.German ? "Nicht verwertbar" : "Not usable";
        }

        if (caseOverview.IsNotRelevant)
        {
            result = _currentLanguage == Language.German ? "ohne Relevanz" : "Without relevance";
        }

        return result;
    }
}

/*
 * Carries one lung case as a flat bag of settable properties with no logic of its own. Most values
 * are strings initialized to "", so an unfilled value reads as an empty string, not null. The two
 * tumor conference flags and H16D_OP_Datum have no initializer and start as null. The therapy
 * begin and end dates, CaseDate and DateDiagnosis are nullable DateTime values. Split values and
 * their combined forms, findings at different points, counts and section texts are all independent
 * properties, and nothing here derives one from another or checks any format, so whoever fills the
 * class must keep related values consistent.
 */
using OncoBox2.Xml.Lunge;
using OncoBox2.Xml.Lunge.Fields.Patient.Fall.Diagnose;
using System;
using static OncoBox2.Xml.Lunge.OncoBoxLungePatientFallDiagnose;

namespace OncoBox2.Features.Lunge._Shared.Models
{
	/// <summary>
	/// Every member is an auto-property with a public setter, so any caller can change any value at
	/// any time.
	/// </summary>
	public class CaseData
    {
		#region Add: From Legacy

		#region D8_OncoBox_ID                                       Oncobox-ID                                      _8_OncoBoxID                                                                      String
		/// <summary>
		/// Identifiers are plain strings that start as ""; no format or uniqueness is checked here.
		/// </summary>
		public string D8_OncoBox_ID { get; set; } = "";
		#endregion

		#region D9_Fall_ID                                          Fall-ID                                         _9_Fallnummer                                                 				  String
		/// <summary>
		/// Set independently of D8_OncoBox_ID; the class does not check that either one is
		/// non-empty or that the pair is unique.
		/// </summary>
		public string D9_Fall_ID { get; set; } = "";
		#endregion

		#region D10_Geburtsjahr                                     geboren am                                      _10_Geburtsdatum_Patient_DatumAnonym                          				  Anonymisiert
		/// <summary>
		/// Kept as an unparsed string, like D12_Sterbedatum below, rather than as a DateTime.
		/// </summary>
		public string D10_Geburtsjahr { get; set; } = "";
		#endregion

		#region D11_Geschlecht                                      Geschlecht                                      _11_Geschlecht_Patient_Uebergreifend                          				  Text
		public string D11_Geschlecht { get; set; } = "";
		#endregion

		#region D12_Sterbedatum                                     verstorben am                                   _39_Datum_des_Todes_Patient                                                       Anonymisiert
		public string D12_Sterbedatum { get; set; } = "";
		#endregion

		#region H14_Tumorkonferenz                                  PrÃ¤therapeutische Tumorkonferenz                _14_Praeth_Tumorkonferenz                                     				  Ja/Nein
		/// <summary>
		/// Has no initializer, so this property and the next two start as null while their
		/// neighbours start as ""; code that reads a fresh instance must handle both.
		/// </summary>
		public string H14_Praeth_Tumorkonferenz { get; set; }
		#endregion

		#region H15_Tumorkonferenz                                  Posttherapeutische Tumorkonferenz               _15_Postop_Tumorkonferenz                                     				  Ja/Nein
		public string H15_Postop_Tumorkonferenz { get; set; }
		#endregion

		#region H16D_OP_Datum                                       Datum der Operation                             _16_OP_Datum                                                                      Anonymisiert					HammerValue
		/// <summary>
		/// The matching OPS code sits in H16C_OPS_Code, and the combined H16_OP_Datum_OPS_Code is a
		/// third property; setting any one of them changes neither of the others.
		/// </summary>
		public string H16D_OP_Datum { get; set; }
		#endregion

		#region H17B_BeginnStrahlentherapie                         Beginn der Strahlentherapie                     _17_Strahlentherapie_Beginn                                                       Anonymisiert					x
		/// <summary>
		/// Each therapy from here down to H22 has a begin and an end as nullable DateTime, with
		/// null meaning not set; nothing enforces that both are present or that the end is not
		/// earlier than the begin.
		/// </summary>
		public DateTime? H17B_BeginnStrahlentherapie { get; set; }
		#endregion

		#region H17E_EndeStrahlentherapie                           Ende der Strahlentherapie                       _17_Strahlentherapie_Ende                                                         Anonymisiert					x
		public DateTime? H17E_EndeStrahlentherapie { get; set; }
		#endregion

		#region H18B_BeginnChemotherapie                            Beginn der Chemotherapie                        _18_Systemtherapie_Chemotherapie_Beginn                                           Anonymisiert					x
		public DateTime? H18B_BeginnChemotherapie { get; set; }
		#endregion

		#region H18E_EndeChemotherapie                              Ende der Chemotherapie                          _18_Systemtherapie_Chemotherapie_Ende                                             Anonymisiert					x
		public DateTime? H18E_EndeChemotherapie { get; set; }
		#endregion

		#region H19N_BeginnZielgerichteteSubstanzen                 Beginn der zielgerichteten Substanzen           _19_Systemtherapie_Zielgerichtete_Substanzen_Beginn                               Anonymisiert					x
		public DateTime? H19N_BeginnZielgerichteteSubstanzen { get; set; }
		#endregion

		#region H19E_EndeZielgerichteteSubstanzen                   Ende der zielgerichteten Substanzen             _19_Systemtherapie_Zielgerichtete_Substanzen_Ende                                 Anonymisiert					x
		public DateTime? H19E_EndeZielgerichteteSubstanzen { get; set; }
		#endregion

		#region H20B_BeginnImmun__Antikoerpertherapie               Beginn der Immun- / Antikoerpertherapie         _20_Systemtherapie_Immuntherapie_Antikoerpertherapie_Beginn                       Anonymisiert					x
		public DateTime? H20B_BeginnImmun__Antikoerpertherapie { get; set; }
		#endregion

		#region H20E_EndeImmun__Antikoerpertherapie                 Ende der Immun- / Antikoerpertherapie           _20_Systemtherapie_Immuntherapie_Antikoerpertherapie_Ende                         Anonymisiert					x
		public DateTime? H20E_EndeImmun__Antikoerpertherapie { get; set; }
		#endregion

		#region H21B_BeginnHormontherapie                           Beginn der Hormontherapie                       _21_Systemtherapie_Hormontherapie_Beginn                                          Anonymisiert					x
		public DateTime? H21B_BeginnHormontherapie { get; set; }
		#endregion

		#region H21E_EndeHormontherapie                             Ende der Hormontherapie                         _21_Systemtherapie_Hormontherapie_Ende                                            Anonymisiert					x
		public DateTime? H21E_EndeHormontherapie { get; set; }
		#endregion

		#region H22B_BeginnStammzelltransplantation                 Beginn der Stammzelltransplantation             _22_Systemtherapie_Stammzelltransplantation_Beginn                                Anonymisiert					x
		public DateTime? H22B_BeginnStammzelltransplantation { get; set; }
		#endregion

		#region H22E_EndeStammzelltransplantation                   Ende der Stammzelltransplantation               _22_Systemtherapie_Stammzelltransplantation_Ende                                  Anonymisiert					x
		public DateTime? H22E_EndeStammzelltransplantation { get; set; }
		#endregion
		#endregion

		#region Add: Others

		#region CaseDate											Field.Fall.FallId

		/// <summary>
		/// CaseDate is a nullable DateTime while D16_Falldatum_Zaehldatum below is a string;
		/// neither is derived from the other in this class.
		/// </summary>
		public DateTime? CaseDate { get; set; }
		#endregion

		#region DateDiagnosis
		/// <summary>
		/// Also independent of the string H13_Diagnosedatum, so a caller that sets one leaves the
		/// other at its own default.
		/// </summary>
		public DateTime? DateDiagnosis { get; set; }
		#endregion

		#region D13_AnzahlFaelle                                    Anzahl FÃ¤lle									Field.StammdatenFall
		/// <summary>
		/// Counts here and in H8 to H11 are strings, so "" can stand for an unknown count and a
		/// value such as "2" is stored as text; any sum or comparison needs the caller to parse it
		/// first.
		/// </summary>
		public string D13_AnzahlFaelle { get; set; } = "";
		#endregion

		#region D15_Zentrumsfall_Primaerfall                        Zentrumsfall / PrimÃ¤rfall                             none
		public string D15_Zentrumsfall_Primaerfall { get; set; } = "";
		#endregion

		#region D16_Falldatum_Zaehldatum                            Falldatum / ZÃ¤hldatum							Field.StammdatenFall.Zaehldatum
		public string D16_Falldatum_Zaehldatum { get; set; } = "";
		#endregion

		#region H13_Diagnosedatum                                   Diagnosedatum									Field.StammdatenFall.Diagnosedatum
		public string H13_Diagnosedatum { get; set; } = "";
		#endregion

		#region D17_AlterbeiDiagnose                                Alter bei Diagnose								none
		/// <summary>
		/// Nothing here computes the age from the birth value and the diagnosis date; it holds
		/// whatever string the caller sets.
		/// </summary>
		public string D17_AlterbeiDiagnose { get; set; } = "";
		#endregion


		#region Diagnose 

		#region D40_Primaertumor_Lokalrezidiv                       PrimÃ¤rtumor / Lokalrezidiv						Field.DiagnosePrimaertumor
		/// <summary>
		/// The later properties numbered 40 to 42 with the E, G and H prefixes are separate
		/// strings, and setting this one copies nothing into them.
		/// </summary>
		public string D40_Primaertumor_Lokalrezidiv { get; set; } = "";
		#endregion

		#region D41_Reg_Lymphknoten                                 reg. Lymphknoten								Field.DiagnoseLymphknoten
		public string D41_Reg_Lymphknoten { get; set; } = "";
		#endregion

		#region D42_Fernmetastasen                                  Fernmetastasen									Field.DiagnoseFernmetastasen
		public string D42_Fernmetastasen { get; set; } = "";
		#endregion

		#region D18_SynchronePrimaertumore                          synchrone PrimÃ¤rtumore							Field.DiagnoseSynchronerPrimaertumor
		public string D18_SynchronePrimaertumore { get; set; } = "";
		#endregion

		#region D19_Krebsvorerkrankung                              Krebsvorerkrankung								Field.DiagnoseKrebsvorerkrankung
		public string D19_Krebsvorerkrankung { get; set; } = "";
		#endregion

		#region H25_Distressscreening								Field.Patient.Tumorkonferenz.Distress_Screening
		/// <summary>
		/// Free text with no list of allowed values in this class, the same as H26 and H28 below.
		/// </summary>
		public string H25_Distressscreening { get; set; } = "";
		#endregion

		#region H26_BeratungSozialdienst							Field.Patient.Tumorkonferenz.Beratung_Sozialdienst
		public string H26_BeratungSozialdienst { get; set; } = "";
		#endregion

		#region H28_Studienname_Einschluss							Field.Patient.Studienteilnahme.Studienname_Einschluss
		public string H28_Studienname_Einschluss { get; set; } = "";
		#endregion
		#endregion

		#region G32_Komorbiditaeten                                 KomorbiditÃ¤ten									none
		public string G32_Komorbiditaeten { get; set; } = "";
		#endregion

		#region D20_Fallkategorie                                   Fallkategorie									Ok
		/// <summary>
		/// A plain string, not the LungeCaseCategory enum that evaluators such as CategoryR report,
		/// so any mapping between the two happens outside this class.
		/// </summary>
		public string D20_Fallkategorie { get; set; } = "";
		#endregion

		#region D21_ICD_10_Code                                     ICD-10-Code										Ok
		/// <summary>
		/// These are single strings, whereas the diagnosis that CategoryR reads holds ICD_11 as a
		/// collection of values; joining several codes into D22_ICD_11_Code is left to the caller.
		/// </summary>
		public string D21_ICD_10_Code { get; set; } = "";
		#endregion

		#region D22_ICD_11_Code                                     ICD-11-Code										Ok
		public string D22_ICD_11_Code { get; set; } = "";
		#endregion

		#region D23_Lokalisation                                    Lokalisation									none
		public string D23_Lokalisation { get; set; } = "";
		#endregion

		#region D24_Risikoklassifizierung                           Risikoklassifizierung							none
		public string D24_Risikoklassifizierung { get; set; } = "";
		#endregion



		#region PrÃ¤therapeutisch

		#region D25_Praeth_TNM
		#region D25T_Praeth_T                                   prÃ¤th. T	
		/// <summary>
		/// T, N and M are held one by one and again as the combined D25_Praeth_TNM further down;
		/// changing a part does not update the combination, and changing the combination does not
		/// update the parts.
		/// </summary>
		public string D25T_Praeth_T { get; set; } = "";
		#endregion
		#region D25N_Praeth_N                                   prÃ¤th. N	
		public string D25N_Praeth_N { get; set; } = "";
		#endregion
		#region D25M_Praeth_M                                   prÃ¤th. M	
		public string D25M_Praeth_M { get; set; } = "";
		#endregion
		#endregion

		#region D26_Praeth_UICC                                     prÃ¤th. UICC
		/// <summary>
		/// A string, whereas CaseBasicData.PreopTumorCategory is a typed TumorCategory; nothing
		/// here converts between them, so text that matches no category simply stays as it is.
		/// </summary>
		public string D26_Praeth_UICC { get; set; } = "";
		#endregion
		#endregion

		#region Posttherapeutisch

		#region D27_Postop_TNM
		#region D27T_Postop_T                                   pth. T	
		/// <summary>
		/// These parts mirror the pre-therapeutic ones and are likewise independent of the combined
		/// D27_Postop_TNM.
		/// </summary>
		public string D27T_Postop_T { get; set; } = "";
		#endregion
		#region D27N_Postop_N                                   pth. N	
		public string D27N_Postop_N { get; set; } = "";
		#endregion
		#region D27M_Postop_M                                   pth. M	
		public string D27M_Postop_M { get; set; } = "";
		#endregion
		#endregion

		#region D28_Postop_UICC                                     pth. UICC	
		/// <summary>
		/// Has the same relation to CaseBasicData.PostopTumorCategory that D26 has to the
		/// pre-operative category: nothing here converts between them.
		/// </summary>
		public string D28_Postop_UICC { get; set; } = "";
		#endregion

		#region D29_LokalisationFernmetastasen                      Lokalisation der Fernmetastasen					Field.AnalyseFernmetastasen
		/// <summary>
		/// Independent of D42_Fernmetastasen and of the later properties with Fernmetastasen in
		/// their name; nothing checks that they agree.
		/// </summary>
		public string D29_LokalisationFernmetastasen { get; set; } = "";
		#endregion

		#region D30_Gesamtbeurteilung_Residualstatus                Gesamtbeurteilung - Residualstatus				none
		public string D30_Gesamtbeurteilung_Residualstatus { get; set; } = "";
		#endregion

		#region D31_Gesamtbeurteilung_Tumorstatus                   Gesamtbeurteilung - Tumorstatus					none
		public string D31_Gesamtbeurteilung_Tumorstatus { get; set; } = "";
		#endregion
		#endregion



		#region Histologie

		#region D33_AnzahlHistologien                               Anzahl Histologien								none
		public string D33_AnzahlHistologien { get; set; } = "";
		#endregion

		#region D34_Tumortyp                                        Tumortyp										none
		public string D34_Tumortyp { get; set; } = "";
		#endregion
		#endregion


		#region D35_Molekularpathologie                             Molekularpathologie								none
		/// <summary>
		/// Two values share the D35 prefix and are filled independently; neither is computed from
		/// the other.
		/// </summary>
		public string D35_Molekularpathologie { get; set; } = "";
		#endregion

		#region D35_MolekularpathologieCaseProfile					Indikation fÃ¼r molekulare Stratifizierung		none
		public string D35_MolekularpathologieCaseProfile { get; set; } = "";
		#endregion



		#region TumorkonferenzTherapie

		#region H8_AnzahlTumorkonferenzen                           Anzahl Tumorkonferenzen							none
		/// <summary>
		/// The H8 to H11 counts are not derived from the therapy date pairs above, so a count of
		/// "0" can sit alongside filled therapy dates.
		/// </summary>
		public string H8_AnzahlTumorkonferenzen { get; set; } = "";
		#endregion

		#region H9_AnzahlOperationen                                Anzahl Operationen								Field.StammdatenFall.Operativ.Anzahl_operativer_Eingriffe
		public string H9_AnzahlOperationen { get; set; } = "";
		#endregion

		#region HammerValue
		/// <summary>
		/// Pairs with H16D_OP_Datum but starts as "" where that property starts as null.
		/// </summary>
		public string H16C_OPS_Code { get; set; } = "";
		#endregion

		#region H10_AnzahlStrahlentherapien                         Anzahl Strahlentherapien						Field.Patient.Tumorkonferenz.Strahlentherapie.Anzahl_Gruppen
		public string H10_AnzahlStrahlentherapien { get; set; } = "";
		#endregion

		#region H11_AnzahlChemotherapien                            Anzahl Chemotherapien							Field.Patient.Tumorkonferenz.Systemtherapie.Anzahl_Gruppen
		public string H11_AnzahlChemotherapien { get; set; } = "";
		#endregion

		#region H23_Nicht_interventionelleTherapien					Field.Patient.Tumorkonferenz.Nicht_interventionelle_Therapie
		public string H23_Nicht_interventionelleTherapien { get; set; } = "";
		#endregion
		#endregion



		#region Praetherapeutisch

		#region D38_Praeth_Datum                                    Datum											Field.StammdatenFall.BehandlungBeginnPlanbasiert
		/// <summary>
		/// The dates in this block are strings, not DateTime, so "" marks a missing date and any
		/// ordering of these dates needs parsing first.
		/// </summary>
		public string D38_Praeth_Datum { get; set; } = "";
		#endregion

		#region E38_DatumPostth_Status                              RÃ¼ckmeldung posttherapeutischer Status			> posttherapeutischer Status
		public string E38_DatumPostth_Status { get; set; } = "";
		#endregion

		#region G38_DatumletztesFollow_Up                           Datum des letzten Follow-up						> letztes Follow-up
		public string G38_DatumletztesFollow_Up { get; set; } = "";
		#endregion

		#region H38_EreignisDatum                                   Datum der Ereignis								> Ereignis
		public string H38_EreignisDatum { get; set; } = "";
		#endregion

		#region E40_Lokal_postth                                    Lokal (pth.)
		/// <summary>
		/// Rows 40 to 44 repeat each subject across D, E, G and H properties; each is its own
		/// string with no link to the others, so a value set in one is not carried into the next.
		/// </summary>
		public string E40_Lokal_postth { get; set; } = "";
		#endregion

		#region G40_Lokal_letztesFU                                 Lokal (letztes Follow-up)
		public string G40_Lokal_letztesFU { get; set; } = "";
		#endregion

		#region H40_Lokalrezidiv                                    Lokalrezidiv
		public string H40_Lokalrezidiv { get; set; } = "";
		#endregion


		#region E41_Lymphknoten_postth                              Lymphknoten (pth.)
		public string E41_Lymphknoten_postth { get; set; } = "";
		#endregion

		#region G41_Lymphknoten_letztesFU                           Lymphknoten (letztes Follow-up)
		public string G41_Lymphknoten_letztesFU { get; set; } = "";
		#endregion

		#region H41_Lymphknotenrezidiv                              Lymphknotenrezidiv
		public string H41_Lymphknotenrezidiv { get; set; } = "";
		#endregion


		#region E42_Fernmetastasen_postth                           Fernmetastasen (pth.)
		public string E42_Fernmetastasen_postth { get; set; } = "";
		#endregion

		#region G42_Fernmetastasen_letztesFU                        Fernmetastasen (letztes Follow-up)
		public string G42_Fernmetastasen_letztesFU { get; set; } = "";
		#endregion

		#region H42_NeueFernmetastase_Fernmetastasenrezidiv         Neue Fernmetastase_Fernmetastasenrezidiv
		public string H42_NeueFernmetastase_Fernmetastasenrezidiv { get; set; } = "";
		#endregion


		#region D43_Zweittumor_praeth                               Zweittumor (prÃ¤th.)
		public string D43_Praeth_Zweittumor { get; set; } = "";
		#endregion

		#region E43_Zweittumor_postth                               Zweittumor (pth.)
		public string E43_Zweittumor_postth { get; set; } = "";
		#endregion

		#region G43_Zweittumor_letztesFU                            Zweittumor (letztes Follow-up)
		public string G43_Zweittumor_letztesFU { get; set; } = "";
		#endregion

		#region H43_Zweittumor
		public string H43_Zweittumor { get; set; } = "";
		#endregion


		#region D44_Praeth_Tod                                      Tod (prÃ¤th.)
		/// <summary>
		/// This property and the other three death entries are independent, so nothing here keeps
		/// the four in agreement.
		/// </summary>
		public string D44_Praeth_Tod { get; set; } = "";
		#endregion

		#region E44_Postth_Tod                                      Tod (pth.)
		public string E44_Postth_Tod { get; set; } = "";
		#endregion

		#region G44_LetztesFUTod                                    Tod (letztes Follow-up)
		public string G44_LetztesFUTod { get; set; } = "";
		#endregion

		#region H44_LetztesFUTod                                   Tod (Follow-up/Rezidiv)
		public string H44_LetztesFUTod { get; set; } = "";
		#endregion
		#endregion

		#region Datum
		/// <summary>
		/// A date string that is not tied to any of the numbered date columns in this class.
		/// </summary>
		public string Datum { get; set; } = "";
		#endregion

		#region Existence
		/// <summary>
		/// Holds one string per subject, matching the subjects of the 40 to 44 rows by name, but
		/// not computed from those rows. The combined TNM and therapy strings that follow are
		/// likewise independent of their split parts and date pairs.
		/// </summary>
		public string PrimaertumorLokalrezidiv { get; set; } = "";
		public string Lymphknoten { get; set; } = "";
		public string Fernmetastasen { get; set; } = "";
		public string Zweittumor { get; set; } = "";
		public string Tod { get; set; } = "";
		#endregion

		// D25 - Praeth TNM
		public string D25_Praeth_TNM { get; set; } = "";

		// D27 - Postop TNM
		public string D27_Postop_TNM { get; set; } = "";

		// H16 - OP_Datum + OPS_Code
		public string H16_OP_Datum_OPS_Code { get; set; } = "";

		// H17 - Strahlentherapie
		public string H17_Strahlentherapie { get; set; } = "";

		// H18 - Chemotherapie
		public string H18_Chemotherapie { get; set; } = "";

		// H19 - ZielgerichteteSubstanzen
		public string H19_ZielgerichteteSubstanzen { get; set; } = "";

		// H20 - Immun_Antikoerpertherapie
		public string H20_Immun__Antikoerpertherapie { get; set; } = "";

		// H21 - Hormontherapie
		public string H21_Hormontherapie { get; set; } = "";

		// H22 - Stammzelltransplantation
		public string H22_Stammzelltransplantation { get; set; } = "";


		#region Not in the case's grid; used for mass validation checks

		/// <summary>
		/// The two counts are strings like the other counts, so a numeric check must parse them and
		/// decide what "" means.
		/// </summary>
		public string D48_Verwertbarkeit { get; set; } = "";

		public string D49_AnzahlDefizite { get; set; } = "";

		public string D50_AnzahlHinweise { get; set; } = "";

		public string D51_Falldokumentation					{ get; set; } = "";

		#endregion

		#region Stammdaten

		/// <summary>
		/// Holds one string per section; the class never builds these from the detailed properties,
		/// so they can drift from them unless both are set together.
		/// </summary>
		public string Stammdaten { get; set; } = "";

		#endregion

		#region posttherapeutisch

		public string Posttherapeutisch { get; set; } = "";

		#endregion

		#region LetztesFollowUp

		public string LetztesFollowUp { get; set; } = "";

		#endregion

		#region Psychosozial

		public string Psychosozial { get; set; } = "";

		#endregion

		#region Diagnose

		public string Diagnose { get; set; } = "";

		#endregion

		#region Histologie

		public string Histologie { get; set; } = "";

		#endregion

		#region TumorkonferenzTherapie

		public string TumorkonferenzTherapie { get; set; } = "";

		#endregion

		#region Ereignis

		public string Ereignis { get; set; } = "";

		#endregion

		#region BewertungDokumentationsqualitaet

		public string BewertungDokumentationsqualitaet { get; set; } = "";

		#endregion

		#region Studien
		public string Studien { get; set; } = "";
		#endregion

		#region Praetherapeutisch
		public string Praetherapeutisch { get; set; } = "";
		#endregion

		#region TNM millis
		/// <summary>
		/// An ordinary settable string that starts as ""; nothing stops a caller from changing it.
		/// </summary>
		public string Empty { get; set; } = "";
		#endregion
		#endregion
	}
}

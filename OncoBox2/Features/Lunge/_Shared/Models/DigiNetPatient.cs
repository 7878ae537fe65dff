/*
 * Wraps one patient's parsed XML master data and takes its Id from the OncoBox ID there.
 */
using OncoBox2.Xml.Lunge.DigiNet;

namespace OncoBox2.Features.Lunge._Shared.Models;


public class DigiNetPatient {

  public string Id => BasicData.OncoBoxID;

  public OncoBoxLungePatientStammdaten BasicData { get; set; }

  public DigiNetPatient(OncoBoxLungePatientStammdaten xmlPatient) {
    BasicData = xmlPatient;
  }



}

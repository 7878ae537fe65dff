#pragma warning disable 1591

using System.Xml.Serialization;

namespace OncoBox2.Xml.Lunge.DigiNet {
    // The DigiNet file: the identifying master data of the TDS patients, in the TDS layout
    // OncoBoxLunge/Patienten/Patient/Stammdaten.

    [XmlRoot("OncoBoxLunge", Namespace = "")]
    public partial class OncoBoxLunge {
        /// <summary>
        /// A null array entry produces no Patient element.
        /// </summary>
        [XmlArrayItem("Patient", IsNullable = false)]
        public OncoBoxLungePatient[] Patienten { get; set; }
    }

    [XmlRoot("Patient", Namespace = "")]
    public partial class OncoBoxLungePatient {
        public OncoBoxLungePatientStammdaten Stammdaten { get; set; }
    }

    public partial class OncoBoxLungePatientStammdaten {
        public string OncoBoxID { get; set; }
        public string Vorname { get; set; }
        public string Nachname { get; set; }

        /// <summary>
        /// Only the date part is written, as yyyy-MM-dd, and any time of day is dropped.
        /// </summary>
        [XmlElement(DataType = "date")]
        public System.DateTime Geburtsdatum { get; set; }

        public string Krankenversicherungsnummer { get; set; }
    }
}

/*
 * Builds a zip archive with one XML file per patient who has at least one usable, relevant case
 * and an entry in the DigiNet data. Each file holds two parts. The first is the patient's name,
 * birth date and insurance number, built as small XML, sealed with a libsodium sealed box for the
 * fixed recipient key, and then Base64-encoded. The second is the patient's original XML,
 * restricted to the cases marked for study "DN". ExportDigiNet runs the loop and calls
 * GetIdentifyingData and GetMedicalData for each patient, and it returns the number of files
 * written.
 */
using System.IO.Compression;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services;
using OncoBox2.Xml.Lunge;
using Sodium;

namespace OncoBox2.Features.Lunge.DigiNet.Services;

public class DigiNetXmlExportService
{
    public async Task<int> ExportDigiNet(string fileName, DataService dataService)
    {
		var diginetKey =
			Convert.FromHexString("9b108223541d51866798b6d8fa964711de24db36a25e5da592660809935ea160");
		// ZipArchiveMode.Create opens the path as a new file, so ZipFile.Open would fail if an
		// archive already exists there; that file is removed first.
		if (File.Exists(fileName))
		{
			File.Delete(fileName);
		}

		using var zip = ZipFile.Open(fileName, ZipArchiveMode.Create);

        // Keyed by patient ID, so several usable cases of one patient produce a single entry, and
        // the Patient of the last such case wins.
        var toExport = new Dictionary<string, PatientOverview>();

		foreach (var d in dataService.Cases.Where(c => c.IsUsableAndRelevant))
		{
            var id = d.PatientId;
            if (dataService.DigiNetData.ContainsKey(id))
            {
                toExport[id] = d.Patient;
            }
        }

        foreach (var id in toExport.Keys)
        {
            var patientData = GetIdentifyingData(dataService.DigiNetData[id]);
            var medicalData = GetMedicalData(toExport[id]);
            
            var enc = SealedPublicKeyBox.Create(patientData, diginetKey);

			var enc_b64 = Convert.ToBase64String(enc);
            var entry = zip.CreateEntry($"_{id}.xml", CompressionLevel.Fastest);

            using var fs = entry.Open();
            using var sw = new StreamWriter(fs, Encoding.UTF8);
            await sw.WriteAsync("<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<tns:data xmlns:tns=\"http://nngm.medicalsyn.com\">");

            await sw.WriteAsync("<identifying-data>\r\n    <encrypted-patient>");
            await sw.WriteAsync(enc_b64);
            await sw.WriteAsync("</encrypted-patient>");
            await sw.WriteAsync("</identifying-data>");
            
            await sw.WriteAsync("<medical-data>");
            // Pushes the writer's buffered text into the entry stream before raw bytes go to fs
            // directly; without this flush, the medical bytes would land ahead of the opening
            // tags.
            await sw.FlushAsync();
			await fs.WriteAsync(medicalData, 0, medicalData.Length);
			await sw.WriteAsync("</medical-data>\r\n</tns:data>");
			sw.Close();
		}

        return toExport.Count();
    }
    
    private byte[] GetMedicalData(PatientOverview patient)
    {
        // With no original XML, the result is an empty array, which leaves the medical-data
        // element empty.
        if (patient.OriginalXmlData is null)
            return [];
        
        using var stream = new MemoryStream();
		
        var xmlWriterSettings = new XmlWriterSettings
        {
            OmitXmlDeclaration = true,
            Encoding = new UTF8Encoding(false)
        };
        using var writer = XmlWriter.Create(stream, xmlWriterSettings);
        
        XmlSerializer serializer = new(patient.OriginalXmlData.GetType());
        var ns = new XmlSerializerNamespaces();
        // The empty prefix and namespace pair stops the serializer from adding xsi and xsd
        // declarations to the root element.
        ns.Add("", "");
        var neededCaseIds = patient.Cases.Where(c => c.IsUsableAndRelevant).Select(c => c.Id).ToList();
        // Keeps the master data but only the cases that have a study named "DN" and whose ID is
        // among the patient's usable, relevant cases. For example, cases A (DN, usable) and B (DN,
        // not usable) leave only A.
        var caseCopy = new OncoBoxLungePatient 
            {
                Stammdaten = patient.OriginalXmlData.Stammdaten,
                Fall = patient.OriginalXmlData.Fall
                    .Where(f => f.Studie.Any(s => s.Studienname_Selektiv == "DN") &&
                                neededCaseIds.Contains(f.Fallinformation.FallID)).ToArray()
            };
		serializer.Serialize(writer, caseCopy, ns);
        writer.Flush();
        return stream.ToArray();
    }

    private byte[] GetIdentifyingData(DigiNetPatient patient)
    {
        using var stream = new MemoryStream();
		
		var xmlWriterSettings = new XmlWriterSettings
        {
            OmitXmlDeclaration = true,
            Encoding = new UTF8Encoding(false)
        };
        using var writer = XmlWriter.Create(stream, xmlWriterSettings);

        writer.WriteStartElement("patient");
        
        writer.WriteStartElement("vorname");
		writer.WriteString(patient.BasicData.Vorname);
		writer.WriteEndElement();

        writer.WriteStartElement("nachname");
		writer.WriteString(patient.BasicData.Nachname);
		writer.WriteEndElement();

        writer.WriteStartElement("geburtstag");
		// Day, month and year are written as unpadded numbers, so 5 March 1960 gives 5, 3 and
		// 1960.
		writer.WriteString(patient.BasicData.Geburtsdatum.Day.ToString());
		writer.WriteEndElement();

        writer.WriteStartElement("geburtsmonat");
		writer.WriteString(patient.BasicData.Geburtsdatum.Month.ToString());
		writer.WriteEndElement();

        writer.WriteStartElement("geburtsjahr");
		writer.WriteString(patient.BasicData.Geburtsdatum.Year.ToString());
		writer.WriteEndElement();

        writer.WriteStartElement("versicherungsnummer");
		writer.WriteString(patient.BasicData.Krankenversicherungsnummer);
		writer.WriteEndElement();
		
        writer.WriteEndElement();
        writer.Flush();
        return stream.ToArray();
	}
}

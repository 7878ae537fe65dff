/*
 * Streams a DigiNet lung XML file with schema validation and hands each patient to the shared
 * DataService. Afterwards it reports DigiNet patient ids that match no loaded case. A small state
 * machine tracks nesting, so Patient elements are only deserialized while the reader is inside
 * Patienten, each from its own subtree with a serializer created once per file. Schema errors and
 * failed deserialization are collected as problems with the last known line and position, while
 * duplicate patient ids throw from DataService.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using OncoBox2.Features._Shared.Models;
using OncoBox2.Features._Shared.Services;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge.DigiNet;

namespace OncoBox2.Features.Lunge._Shared.Services.XmlLoading;

public class DigiNetXmlLoader : BaseXmlLoader
{
    private readonly DataService _dataService;

    public DigiNetXmlLoader()
    {
        // Uses the application-wide DataService, so patients land in the same store the TDS loader
        // fills.
        _dataService = MainApp.Instance.DataService;
    }

    protected override void ValidateAndLoadInternal(string xmlFilePath)
    {
        var schema = LoadXmlSchema(typeof(OncoBoxLungePatient));
        var settings = new XmlReaderSettings
        {
            ValidationType = ValidationType.Schema
        };
        settings.Schemas.Add(schema);
        settings.ValidationEventHandler += OnXmlValidationError;

        using var fileStream = OpenFile(xmlFilePath);
        using var reader = XmlReader.Create(fileStream, settings);
        var patient = new XmlSerializer(typeof(OncoBoxLungePatient), "");
        // 0 means before the OncoBoxLunge root, 1 inside it, and 2 inside Patienten; other
        // elements leave the state unchanged.
        var parsingState = 0;
        while (reader.Read())
        {
            // Updated for every node, so problems, including the id check after the loop, report
            // the last position read.
            if (reader is IXmlLineInfo info && info.HasLineInfo())
            {
                lineNumber = info.LineNumber;
                linePosition = info.LinePosition;
            }

            if (reader.NodeType == XmlNodeType.Element)
            {
                switch (parsingState)
                {
                    case 0:
                    {
                        if (reader.Name == "OncoBoxLunge")
                        {
                            parsingState = 1;
                            continue;
                        }

                        break;
                    }

                    case 1:
                    {
                        if (reader.Name == "Patienten")
                        {
                            parsingState = 2;
                            continue;
                        }

                        break;
                    }
                }
            }

            if (reader.NodeType == XmlNodeType.EndElement && parsingState == 2 && reader.Name == "Patienten")
            {
                parsingState = 1;
                continue;
            }

            if (parsingState == 2 && reader.NodeType == XmlNodeType.Element && reader.Name == "Patient")
            {
                // The subtree reader limits deserialization to this Patient element, and disposing
                // it lets the main loop continue after the element.
                using var subReader = reader.ReadSubtree();
                if (patient.Deserialize(subReader) is not OncoBoxLungePatient data)
                {
                    _problems.Add(new XmlValidationProblem
                    {
                        LineNumber = lineNumber,
                        LinePosition = linePosition,
                        OriginalError = null,
                        Message = "Failed to read diginet patient data, please contact RenveRen"
                    });
                }
                else _dataService.ProcessDigiNetPatient(data);
            }
        }

        // Only cases already in DataService are compared, so ids match only if the TDS file was
        // loaded before this one.
        var existingIds = _dataService.Cases.Select(c => c.PatientId).ToHashSet();
        var diginetOnlyIds = _dataService.DigiNetData.Keys
            .Where(k => !existingIds.Contains(k))
            .ToList();

        if (diginetOnlyIds.Count > 0)
        {
            // The id list is cut to its first 60 characters plus " ..."; for example, ten ids of
            // eight characters join with nine commas to 89 characters and are truncated.
            var display = string.Join(",", diginetOnlyIds);
            if (display.Length > 60) display = display[..60] + " ...";

            _problems.Add(new XmlValidationProblem
            {
                LineNumber = lineNumber,
                LinePosition = linePosition,
                OriginalError = null,
                Message = "Oncobox Id stimmt nicht überein zwischen DigiNet xml und TDS xml!" +
                          "\nIDs in DigiNet xml, die nicht in der TDS xml vorhanden sind:\n" +
                          display
            });
        }
    }
}

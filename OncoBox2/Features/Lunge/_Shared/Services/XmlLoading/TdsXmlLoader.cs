/*
 * Streams the main TDS lung XML file with schema validation and feeds three kinds of content into
 * the shared DataService: the ImportInfo element, every Patient inside Patienten, and every
 * Operative_Expertise inside Zentrum_Operative_Expertise. Each element is deserialized from its
 * own subtree with a serializer created once per file, and failures become problems instead of
 * exceptions. A state value, switched by the start and end tags of the two container elements,
 * makes sure each kind is only read in its own section.
 */
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using OncoBox2.Features._Shared.Models;
using OncoBox2.Features._Shared.Services;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;

namespace OncoBox2.Features.Lunge._Shared.Services.XmlLoading;

public class TdsXmlLoader : BaseXmlLoader
{
    private readonly DataService _dataService;

    public TdsXmlLoader()
    {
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
        var opexpert = new XmlSerializer(typeof(OncoBoxLungeOperative_Expertise), "");
        var importInfo = new XmlSerializer(typeof(OncoBoxLungeImportInfo), "");
        // 0 means before the root, 1 inside OncoBoxLunge, 2 inside Patienten, and 3 inside
        // Zentrum_Operative_Expertise.
        var parsingState = 0;
        while (reader.Read())
        {
            // Updated on every node, so problem entries point at the element just read.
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
                            // An empty Patienten element produces no end tag node, so the end-tag
                            // switch below would never leave state 2; staying at 1 keeps
                            // ImportInfo and the expertise section readable.
                            parsingState = reader.IsEmptyElement ? 1 : 2;
                            continue;
                        }

                        if (reader.Name == "Zentrum_Operative_Expertise")
                        {
                            parsingState = 3;
                            continue;
                        }

                        break;
                    }
                }
            }

            if (reader.NodeType == XmlNodeType.EndElement)
            {
                switch (parsingState)
                {
                    case 2 when reader.Name == "Patienten":
                        parsingState = 1;
                        continue;
                    case 3 when reader.Name == "Zentrum_Operative_Expertise":
                        parsingState = 1;
                        continue;
                }
            }

            // ImportInfo is only taken at the top level, and a later one replaces an earlier one.
            if (parsingState == 1 && reader.NodeType == XmlNodeType.Element && reader.Name == "ImportInfo")
            {
                using var subReader = reader.ReadSubtree();
                if (importInfo.Deserialize(subReader) is not OncoBoxLungeImportInfo data)
                {
                    _problems.Add(new XmlValidationProblem
                    {
                        LineNumber = lineNumber,
                        LinePosition = linePosition,
                        OriginalError = null,
                        Message = "Failed to read ImportInfo data, please contact RenveRen"
                    });
                }
                else _dataService.ImportInfoXml = data;
            }

            // Patients go through ProcessPatient, which creates the cases with the current
            // AuditYear, so the year has to be set before this file is loaded.
            if (parsingState == 2 && reader.NodeType == XmlNodeType.Element && reader.Name == "Patient")
            {
                using var subReader = reader.ReadSubtree();
                if (patient.Deserialize(subReader) is not OncoBoxLungePatient data)
                {
                    _problems.Add(new XmlValidationProblem
                    {
                        LineNumber = lineNumber,
                        LinePosition = linePosition,
                        OriginalError = null,
                        Message = "Failed to read patient data, please contact RenveRen"
                    });
                }
                else _dataService.ProcessPatient(data);
            }

            // Each record is appended unchanged; indicators receive the whole list only at the end
            // of CalculateIndicators.
            if (parsingState == 3 && reader.NodeType == XmlNodeType.Element && reader.Name == "Operative_Expertise")
            {
                using var subReader = reader.ReadSubtree();
                if (opexpert.Deserialize(subReader) is not OncoBoxLungeOperative_Expertise data)
                {
                    _problems.Add(new XmlValidationProblem
                    {
                        LineNumber = lineNumber,
                        LinePosition = linePosition,
                        OriginalError = null,
                        Message = "Failed to read operative expertise data, please contact RenveRen"
                    });
                }
                else _dataService.ProcessOperativeExpertive(data);
            }
        }
    }
}

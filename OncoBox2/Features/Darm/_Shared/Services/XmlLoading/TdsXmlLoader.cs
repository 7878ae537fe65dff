/*
 * Streams a Darm XML file under schema validation and deserializes it piece by piece into the
 * shared DataService. The ImportInfo element becomes its ImportInfoXml, and each Patient element
 * inside Patienten is passed to ProcessPatient. A small state value tracks the reader's nesting,
 * so only elements at the expected level are deserialized. Deserialization failures are recorded
 * as validation problems carrying the last recorded line and position, and reading continues.
 */
using OncoBox2.Features._Shared.Services;
using OncoBox2.Features._Shared.Models;
using OncoBox2.Xml.Darm;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace OncoBox2.Features.Darm._Shared.Services.XmlLoading;

public class TdsXmlLoader : BaseXmlLoader
{
    private readonly DataService _dataService;

    public TdsXmlLoader()
    {
        _dataService = MainApp.Instance.DataService;
    }

    protected override void ValidateAndLoadInternal(string xmlFilePath)
    {
        var schema = LoadXmlSchema(typeof(OncoBoxDarmPatient));

        var settings = new XmlReaderSettings();
        settings.Schemas.Add(schema);
        settings.ValidationType = ValidationType.Schema;
        settings.ValidationEventHandler += OnXmlValidationError;

        using var fileStream = OpenFile(xmlFilePath);
        using var xmlReader = XmlReader.Create(fileStream, settings);

        var patientSerializer = new XmlSerializer(
            typeof(OncoBoxDarmPatient),
            string.Empty
        );

        var importInfoSerializer = new XmlSerializer(
            typeof(OncoBoxDarmImportInfo),
            string.Empty
        );

        // 0 means before the OncoBoxDarm root, 1 means inside the root but outside Patienten, and
        // 2 means inside Patienten.
        var state = 0;

        while (xmlReader.Read())
        {
            // The position of every node is stored, so problems raised later point at the node
            // being read.
            if (xmlReader as IXmlLineInfo is { } i && i.HasLineInfo())
            {
                lineNumber = i.LineNumber;
                linePosition = i.LinePosition;
            }

            if (xmlReader.NodeType is XmlNodeType.Element)
            {
                // The continue after each state change stops the same node from being tested again
                // by the branches below.
                if (state == 0 && xmlReader.Name == "OncoBoxDarm")
                {
                    state = 1;
                    continue;
                }
                
                if (state == 1 && xmlReader.Name == "Patienten")
                {
                    state = 2;
                    continue;
                }
            }


            if (xmlReader.NodeType is XmlNodeType.EndElement && state == 2)
            {
                if (xmlReader.Name == "Patienten")
                {
                    state = 1;
                    continue;
                }
            }
            
            if (state == 1 && xmlReader.NodeType is XmlNodeType.Element && xmlReader.Name == "ImportInfo")
            {
                // ReadSubtree limits the serializer to this element. Disposing it leaves the outer
                // reader at the element's end, so the next Read continues after the element.
                using var subReader = xmlReader.ReadSubtree();

                if (importInfoSerializer.Deserialize(subReader) is not OncoBoxDarmImportInfo r)
                {
                    _problems.Add(new XmlValidationProblem
                    {
                        LineNumber = lineNumber,
                        LinePosition = linePosition,
                        OriginalError = null,
                        Message = "Failed to read ImportInfo data, please contact RenveRen"
                    });
                    continue;
                }

                _dataService.ImportInfoXml = r;
            }

            if (state == 2 && xmlReader.NodeType is XmlNodeType.Element && xmlReader.Name == "Patient")
            {
                using var subReader = xmlReader.ReadSubtree();

                if (patientSerializer.Deserialize(subReader) is not OncoBoxDarmPatient r)
                {
                    _problems.Add(new XmlValidationProblem
                    {
                        LineNumber = lineNumber,
                        LinePosition = linePosition,
                        OriginalError = null,
                        Message = "Failed to read patient data, please contact RenveRen"
                    });
                    continue;
                }

                // Patients are processed as soon as they are read, so cases are added to the
                // DataService in file order.
                _dataService.ProcessPatient(r);
            }
        }
    }
}

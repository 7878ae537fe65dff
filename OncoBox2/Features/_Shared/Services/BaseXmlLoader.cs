/*
 * Base for loaders that validate an XML file and collect every problem they find instead of
 * stopping at the first. ValidateAndLoadFile clears the list and calls the subclass's
 * ValidateAndLoadInternal, then turns any exception escaping it into one more problem entry. The
 * schema handler and HandleXmlException append entries directly. Callers read ValidationProblems
 * after the call.
 */
using OncoBox2.Features._Shared.Models;
using XmlException = System.Xml.XmlException;

namespace OncoBox2.Features._Shared.Services;

public abstract class BaseXmlLoader
{
	/// <summary>
	/// Position a subclass can set while reading, used for ProblemException entries; it is reset to
	/// -1 on each call, so -1 means no position was recorded.
	/// </summary>
	protected int lineNumber;
	protected int linePosition;

	protected readonly List<XmlValidationProblem> _problems = [];
	public IReadOnlyCollection<XmlValidationProblem> ValidationProblems => _problems;

	/// <summary>
	/// Matches the schema ValidationEventHandler signature; it records each error without throwing,
	/// so validation goes on and reports all of them.
	/// </summary>
	protected void OnXmlValidationError(object sender, System.Xml.Schema.ValidationEventArgs e)
	{
		_problems.Add(
			new XmlValidationProblem
			{
				LineNumber = e.Exception.LineNumber,
				LinePosition = e.Exception.LinePosition,
				Message = e.Message,
				OriginalError = e.Exception
			}
		);
	}

	protected Stream OpenFile(string filePath)
	{
		try
		{
			// FileShare.ReadWrite lets a file be read while another process still has it open for
			// writing.
			return File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
		}
		catch (Exception ex)
		{
			throw new ProblemException(ex, $"Cannot open file '{filePath}' for reading!");
		}
	}

	protected System.Xml.Schema.XmlSchema LoadXmlSchema(Type generatedType)
	{
		// The schema is an embedded resource named after the generated type's namespace, e.g.
		// namespace A.B gives A.B.schema.xsd.
		var schemaFile = generatedType.Namespace + ".schema.xsd";
		using var schemaStream = generatedType.Assembly.GetManifestResourceStream(schemaFile)
			?? throw new InvalidProgramException($"Missing embedded schema file '{schemaFile}', please check the build!");

		var schema = System.Xml.Schema.XmlSchema.Read(
			schemaStream,
			(sender, e) =>
			{
				throw new InvalidProgramException($"Embedded schema file '{schemaFile}' is invalid, please check the build!\n{e.Message}", e.Exception);
			}
		) ?? throw new InvalidProgramException($"Failed to load xml schema '{schemaFile}', please check the build! (shouldn't happen)");

		return schema;
	}

	protected void HandleXmlException(Exception? original, XmlException xmlException)
	{
		var problem = new XmlValidationProblem
		{
			LineNumber = xmlException.LineNumber,
			LinePosition = xmlException.LinePosition,
			OriginalError = original ?? xmlException,
			Message = original != null
				? $"{original.Message}\n{xmlException.Message}"
				: xmlException.Message
		};
		_problems.Add(problem);
	}

	protected abstract void ValidateAndLoadInternal(string xmlFilePath);

	public bool ValidateAndLoadFile(string xmlFilePath)
	{
		_problems.Clear();
		lineNumber = -1;
		linePosition = -1;

		try
		{
			ValidateAndLoadInternal(xmlFilePath);
			// True only when neither the subclass nor a validation handler recorded a problem.
			return _problems.Count <= 0;
		}
		catch (Exception ex)
		{
			if (ex is ProblemException)
			{
				_problems.Add(
					new XmlValidationProblem
					{
						LineNumber = lineNumber,
						LinePosition = linePosition,
						OriginalError = ex.InnerException,
						Message = ex.Message
					}
				);

				return false;
			}
			else if (ex is XmlException xmlException)
			{
				HandleXmlException(null, xmlException);
				return false;
			}
			else if (ex.InnerException != null && ex.InnerException is XmlException xmlException2)
			{
				HandleXmlException(ex, xmlException2);
				return false;
			}

			_problems.Add(
				new XmlValidationProblem
				{
					LineNumber = lineNumber,
					LinePosition = linePosition,
					OriginalError = ex,
					Message = "Unforseen error has occured: " + ex.Message
				}
			);

			return false;
		}
	}

	protected class ProblemException : Exception
	{
		public ProblemException(Exception inner, string message) : base(message, inner)
		{
		}
	}
}

/*
 * Keeps the loaded patients, their cases and the to-do items built from case problems. The loader
 * feeds patients through ProcessPatient, and RunEvaluators then checks each case. NewFile clears
 * everything before a new load. AuditYear must be set before patients are processed, because each
 * case is built with it.
 */
using OncoBox2.Core;
using OncoBox2.Features.Prostata.Overview.Services;
using OncoBox2.Features.Prostata.TodoList.Services;
using OncoBox2.Features.Prostata._Shared.Models;
using OncoBox2.Features.Prostata._Shared.Services.CaseEvaluators;
using OncoBox2.Features.Prostata._Shared.Services.CaseEvaluators.ToDoEvaluators.NotUsable;
using OncoBox2.Features.Prostata._Shared.Services.CaseEvaluators.UICCEvaluators;
using OncoBox2.Xml.Prostata;

namespace OncoBox2.Features.Prostata._Shared.Services;

public class DataService
{
	public readonly List<CaseOverview> Cases = [];

	public readonly List<PatientOverview> Patients = [];

	public readonly List<CaseTodoItem> TodoItems = [];

	/// <summary>
	/// Resets the import info as well and raises BeginNewFile only after the lists are empty, so
	/// listeners see a blank state.
	/// </summary>
	public void NewFile()
	{
		Cases.Clear();
		Patients.Clear();
		TodoItems.Clear();
		ImportInfoXml = null;

		BeginNewFile?.Invoke(this, EventArgs.Empty);
	}

	/// <summary>
	/// Each case goes into both the flat Cases list and its patient's own list, so both hold the
	/// same object.
	/// </summary>
	public void ProcessPatient(OncoBoxProstataPatient patient)
	{
		var patientOverview = new PatientOverview(patient);
		Patients.Add(patientOverview);
		foreach (var caseXml in patient.Fall)
		{
			var caseOverview = new CaseOverview(AuditYear, patientOverview, caseXml);
			Cases.Add(caseOverview);
			patientOverview.Cases.Add(caseOverview);
		}
	}

	public ValueTask RunEvaluators()
	{
		foreach (var c in Cases)
		{
			var oriXmlCase = c.OriginalXmlData;
			// Evaluators run in ascending Priority, so later ones see what earlier ones wrote to
			// the case.
			foreach (var evaluator in _evaluators)
			{
				evaluator.Evaluate(c, oriXmlCase);
			}

			// Each problem becomes one to-do item, stored on the case and in the shared list. Only
			// Deficit and Warning raise a counter.
			foreach (var p in c.Problems)
			{
				var cti = new CaseTodoItem(c, p);
				c.TodoItems.Add(cti);
				TodoItems.Add(cti);
				if (p.ProblemType == ProblemType.Deficit)
					c.TotalDeficits++;
				if (p.ProblemType == ProblemType.Warning)
					c.TotalWarnings++;
			}
		}
		
		return ValueTask.CompletedTask;
	}

	public Task CalculateIndicators()
	{
		return Task.CompletedTask;
	}

	public IReadOnlyList<object> GetAllIndicators()
	{
		return [];
	}

	public event EventHandler? BeginNewFile;

	public int AuditYear { get; set; }
	/// <summary>
	/// An audit year of 2024 gives indicators for 2023.
	/// </summary>
	public int IndicatorYear => AuditYear - 1;

	public CenterInfo CenterInfo { get; set; } = new();

	public OncoBoxProstataImportInfo? ImportInfoXml;

	/// <summary>
	/// Sorted by Priority ascending, so lower values run first.
	/// </summary>
	private readonly ICaseEvaluator[] _evaluators = new ICaseEvaluator[]
	{
		new CaseCategoryEvaluator(),
		new RiskClassEvaluator(),
		new UICCPraethEvaluator(),
		new UICCPostopEvaluator(),
		new CaseCategoryUnusable(),
	}.OrderBy(e => e.Priority).ToArray();        // array in order to avoid multiple enumerations
}

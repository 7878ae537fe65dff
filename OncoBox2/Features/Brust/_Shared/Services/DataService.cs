using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading.Channels;
using System.Threading.Tasks;

using OncoBox2.Core;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Features.Brust._Shared.Services.CaseEvaluators;
using OncoBox2.Features.Brust._Shared.Services.KeyIndicators;
using OncoBox2.Xml;
using OncoBox2.Xml.Brust;

using Language = OncoBox2.Core.Language;

namespace OncoBox2.Features.Brust._Shared.Services;

public class DataService
{
	public event EventHandler? BeginNewFile;

	/// <summary>
	/// Data is cleared before BeginNewFile fires, so its handlers see an empty service; the
	/// evaluators are then rebuilt as fresh instances.
	/// </summary>
	public void NewFile()
	{
		Cases.Clear();
		TodoItems.Clear();
		ImportInfoXml = null;

		BeginNewFile?.Invoke(this, EventArgs.Empty);

		_evaluators.Clear();
		InitEvaluators();
	}

	/// <summary>
	/// Indicators report on the year before the audit: an AuditYear of N gives an IndicatorYear of
	/// N-1 and a PreIndicatorYear of N-2.
	/// </summary>
	public int IndicatorYear => AuditYear - 1;
	public int PreIndicatorYear => IndicatorYear - 1;
	public int AuditYear { get; set; }

	public readonly List<CaseOverview> Cases = [];
	public readonly List<CaseTodoItem> TodoItems = [];
	public CenterInfo CenterInfo { get; set; } = new();

	public OncoBoxBrustImportInfo? ImportInfoXml;

	private readonly List<ICaseEvaluator> _evaluators = [];
	private readonly List<KeyIndicatorBase> _indicators = [];

	public DataService()
	{
		InitEvaluators();
	}

	/// <summary>
	/// Creates one instance per non-interface type implementing ICaseEvaluator, using its
	/// parameterless constructor. They are sorted by ascending Priority, and ties are ordered by
	/// full type name, so the run order is the same each time.
	/// </summary>
	private void InitEvaluators()
	{
		var type = typeof(ICaseEvaluator);

		foreach (var t in AppDomain.CurrentDomain.GetAssemblies()
			         .SelectMany(s => s.GetTypes())
			         .Where(p => type.IsAssignableFrom(p) && !p.IsInterface))
		{
			if (Activator.CreateInstance(t) is not ICaseEvaluator instance)
			{
				throw new Exception($"Failed to create Case Problem Evaluator {t}!");
			}

			_evaluators.Add(instance);
		}

		_evaluators.Sort((a, b) =>
		{
			return a.Priority == b.Priority ? a.GetType().FullName?.CompareTo(b.GetType().FullName) ?? 0 :
				a.Priority.CompareTo(b.Priority); // sort by priority. if equal sort by class name
		});
	}

	public void ProcessPatient(OncoBoxBrustPatient patient)
	{
		var po = new PatientOverview(patient);

		foreach (var f in patient.Fall)
		{
			var caseOverview = new CaseOverview(AuditYear, po, f);
			Cases.Add(caseOverview);
			po.Cases.Add(caseOverview);
		}
	}

	public ValueTask RunEvaluators()
	{
		foreach (var cs in Cases)
		{
			var diagnose = cs.OriginalXmlData;

			foreach (var evaluator in _evaluators)
			{
				evaluator.Evaluate(cs, diagnose);
			}

			foreach (var problem in cs.Problems)
			{
				var todo = new CaseTodoItem(cs, problem);
				cs.TodoItems.Add(todo);
				TodoItems.Add(todo);

				if (problem.ProblemType == ProblemType.Deficit)
					cs.TotalDeficits += 1;

				if (problem.ProblemType == ProblemType.Warning)
					cs.TotalWarnings += 1;
			}
		}

		return ValueTask.CompletedTask;
	}

	/// <summary>
	/// Matches the exact runtime type, so a subclass of the requested type is not returned; the
	/// result is null before CalculateIndicators has run.
	/// </summary>
	public KeyIndicatorBase? GetIndicator(Type type)
	{
		return _indicators.FirstOrDefault(i => i.GetType() == type);
	}

	public IReadOnlyList<KeyIndicatorBase> GetAllIndicators()
	{
		return _indicators;
	}

	/// <summary>
	/// Indicators are recreated on every call over the current Cases. One writer pushes each case
	/// index into an unbounded channel, and ProcessorCount workers (at least one) read from it, so
	/// each index is taken by exactly one worker. Because of this, ProcessCase may run at the same
	/// time for different indices.
	/// </summary>
	public async Task CalculateIndicators()
	{
		CreateIndicators();

		var sw = Stopwatch.StartNew();

		var channel = Channel.CreateUnbounded<int>(new UnboundedChannelOptions { SingleWriter = true });

		var workers = Math.Max(Environment.ProcessorCount, 1);

		var tasks = new Task[workers];

		for (var index = 0; index < tasks.Length; index++)
		{
			tasks[index] = Task.Run(async () => { await RunIndicatorLogic(channel); });
		}

		for (var index = 0; index < Cases.Count; index++)
		{
			await channel.Writer.WriteAsync(index);
		}

		// Completing the writer ends the read loop in every worker; without it WhenAll would never
		// finish.
		channel.Writer.Complete();

		await Task.WhenAll(tasks);

		sw.Stop();

		Trace.WriteLine($"evaluating indicators took {sw.ElapsedMilliseconds} on {workers} workers for {Cases.Count} cases.");
	}

	private async Task RunIndicatorLogic(ChannelReader<int> channel)
	{
		// The outer loop waits for data and ends once the writer is completed and drained; the
		// inner loop takes everything currently available.
		while (await channel.WaitToReadAsync())
		while (channel.TryRead(out var idx))
		{
			foreach (var indicator in _indicators.Where(i => i.DoesCalculations))
			{
				indicator.ProcessCase(idx);
			}
		}
	}

	private void CreateIndicators()
	{
		_indicators.Clear();

		foreach (var type in GetIndicatorTypes())
		{
			if (Activator.CreateInstance(type, Cases) is not KeyIndicatorBase itemObj)
			{
				throw new Exception($"Failed to create indicator type {type}!");
			}

			_indicators.Add(itemObj);
		}
	}

	/// <summary>
	/// Leaves out the base type and abstract types; each type returned needs a constructor that
	/// accepts the case list, because CreateIndicators passes Cases to it.
	/// </summary>
	public static IEnumerable<Type> GetIndicatorTypes()
	{
		var baseType = typeof(KeyIndicatorBase);

		return AppDomain.CurrentDomain.GetAssemblies().SelectMany(s => s.GetTypes())
			.Where(p => baseType.IsAssignableFrom(p) && p != baseType && !p.IsAbstract);
	}
}

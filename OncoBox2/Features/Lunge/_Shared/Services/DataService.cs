using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using static System.Math;
using System.Threading.Channels;
using System.Threading.Tasks;
using OncoBox2.Core;
using OncoBox2.Features.Lunge.Export.Models;
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators;
using OncoBox2.Features.Lunge._Shared.Services.KeyIndicators.SubIndicators;
using OncoBox2.Xml.Lunge;
using OncoBox2.Xml.Lunge.DigiNet;

namespace OncoBox2.Features.Lunge._Shared.Services;

public class DataService
{
    /// <summary>
    /// Set by the TDS loader from the ImportInfo element; null until one is read, and set back to
    /// null by NewFile.
    /// </summary>
    public OncoBoxLungeImportInfo? ImportInfoXml;
    /// <summary>
    /// Raised by NewFile after the collections are cleared and before the evaluators are rebuilt,
    /// so handlers see empty data.
    /// </summary>
    public event EventHandler? BeginNewFile;

    /// <summary>
    /// Evaluators are recreated rather than reused, so any state they hold from the previous file
    /// is dropped. Indicators are not touched here because CalculateIndicators recreates them on
    /// every call.
    /// </summary>
    public void NewFile()
    {
        Cases.Clear();
        TodoItems.Clear();
        DigiNetData.Clear();
        OperativeExpertise.Clear();
        ImportInfoXml = null;
        BeginNewFile?.Invoke(this, EventArgs.Empty);
        _evaluators.Clear();
        InitEvaluators();
    }

    /// <summary>
    /// Derived from AuditYear: an audit year Y gives an indicator year of Y - 1, and the
    /// pre-indicator year below is Y - 2.
    /// </summary>
    public int IndicatorYear
    {
        get { return AuditYear - 1; }
    }

    public int PreIndicatorYear
    {
        get { return IndicatorYear - 1; }
    }

    /// <summary>
    /// Indicators receive this list in their constructor and are then given positions in it, not
    /// case objects.
    /// </summary>
    public readonly List<CaseOverview> Cases = new();
    public readonly List<CaseTodoItem> TodoItems = new();
    /// <summary>
    /// Keyed by the DigiNet patient id; ProcessDigiNetPatient rejects duplicates.
    /// </summary>
    public readonly Dictionary<string, DigiNetPatient> DigiNetData = new();
    public readonly List<OncoBoxLungeOperative_Expertise> OperativeExpertise = new();
    /// <summary>
    /// Passed to every CaseOverview created in ProcessPatient, so it has to be set before patients
    /// are loaded.
    /// </summary>
    public int AuditYear { get; set; }
    public CenterInfo CenterInfo { get; set; } = new();

    private readonly List<ICaseEvaluator> _evaluators = new();
    private readonly List<KeyIndicatorBase> _indicators = new();

    public DataService()
    {
        InitEvaluators();
    }

    /// <summary>
    /// Creates one instance, through its parameterless constructor, of every non-interface type in
    /// all loaded assemblies that implements ICaseEvaluator; a type that yields no instance aborts
    /// with an exception. Equal priorities are then ordered by full type name, so the run order
    /// does not depend on the order in which reflection returns the types.
    /// </summary>
    private void InitEvaluators()
    {
        var type = typeof(ICaseEvaluator);
        foreach (var evaluator in AppDomain.CurrentDomain
                     .GetAssemblies()
                     .SelectMany(s => s.GetTypes())
                     .Where(p => type.IsAssignableFrom(p) && !p.IsInterface))
        {
            if (Activator.CreateInstance(evaluator) is ICaseEvaluator instance)
            {
                _evaluators.Add(instance);
                continue;
            }

            throw new Exception($"Failed to create Case Problem Evaluator {evaluator}!");
        }

        // sort by priority
        _evaluators.Sort((a, b) =>
            a.Priority == b.Priority
                ? a.GetType().FullName?.CompareTo(b.GetType().FullName) ?? 0
                : a.Priority.CompareTo(b.Priority));
    }

    /// <summary>
    /// Indexed by the id taken from the patient master data; a second patient with the same id
    /// throws instead of overwriting the first.
    /// </summary>
    public void ProcessDigiNetPatient(OncoBox2.Xml.Lunge.DigiNet.OncoBoxLungePatient patientInfo)
    {
        var p = new DigiNetPatient(patientInfo.Stammdaten);
        if (DigiNetData.ContainsKey(p.Id))
            throw new Exception($"Duplicate diginet patient id {p.Id}!");
        DigiNetData[p.Id] = p;
    }

    /// <summary>
    /// Each Fall becomes one CaseOverview, added both to the flat Cases list and to the patient's
    /// own list, so the two share the same objects.
    /// </summary>
    public void ProcessPatient(OncoBox2.Xml.Lunge.OncoBoxLungePatient patient)
    {
        var patientOverview = new PatientOverview(patient);
        foreach (var fall in patient.Fall)
        {
            var fallOverview = new CaseOverview(AuditYear, patientOverview, fall);
            Cases.Add(fallOverview);
            patientOverview.Cases.Add(fallOverview);
        }
    }

    public ValueTask RunEvaluators()
    {
        foreach (var caseOverview in Cases)
        {
            var xmlData = caseOverview.OriginalXmlData;
            foreach (var evaluator in _evaluators)
                evaluator.Evaluate(caseOverview, xmlData);

            foreach (var problem in caseOverview.Problems)
            {
                var newTodoItem = new CaseTodoItem(caseOverview, problem);
                caseOverview.TodoItems.Add(newTodoItem);
                TodoItems.Add(newTodoItem);

                switch (problem.ProblemType)
                {
                    case ProblemType.Deficit:
                        caseOverview.TotalDeficits++;
                        break;
                    case ProblemType.Warning:
                        caseOverview.TotalWarnings++;
                        break;

                    case ProblemType.Fine:
                    default:
                        // no need to account here
                        break;
                }
            }
        }

        return ValueTask.CompletedTask;
    }

    public void ProcessOperativeExpertive(OncoBoxLungeOperative_Expertise opex)
    {
        OperativeExpertise.Add(opex);
    }

    /// <summary>
    /// Matches the exact runtime type, so a base type does not find derived indicators; returns
    /// null when no such indicator exists, including before CalculateIndicators has run.
    /// </summary>
    public KeyIndicatorBase? GetIndicator(Type type)
        => _indicators.FirstOrDefault(i => i.GetType() == type);

    /// <summary>
    /// Returns the internal list itself, so its contents change when CalculateIndicators recreates
    /// the indicators.
    /// </summary>
    public IReadOnlyList<KeyIndicatorBase> GetAllIndicators() => _indicators;

    /// <summary>
    /// Case indices go through an unbounded single-writer channel to one worker per processor. Each
    /// index is read by exactly one worker, which passes it to every indicator with
    /// DoesCalculations set, so one indicator can process different cases on several threads at
    /// once. Operative expertise is handed over only after all cases are done.
    /// </summary>
    public async Task CalculateIndicators()
    {
        CreateIndicators();

        var sw = Stopwatch.StartNew();
        var channel = Channel.CreateUnbounded<int>
        (
            new UnboundedChannelOptions { SingleWriter = true }
        );

        // Max guarantees at least one reader, so the queued indices are always drained.
        var workers = Max(Environment.ProcessorCount, 1);
        var tasks = new Task[workers];
        for (var t = 0; t < tasks.Length; t++)
        {
            tasks[t] = Task.Run(() => RunIndicatorLogic(channel));
        }

        // Writer: enqueue indices
        for (var i = 0; i < Cases.Count; i++)
        {
            await channel.Writer.WriteAsync(i);
        }

        // Without Complete the readers would never leave their read loop, and WhenAll would hang.
        channel.Writer.Complete();

        await Task.WhenAll(tasks);
        sw.Stop();
        Trace.WriteLine($"evaluating indicators took {sw.ElapsedMilliseconds} on {workers} workers for {Cases.Count} cases.");

        CalculateIndicatorsOpex();
    }

    /// <summary>
    /// Gives the full operative expertise list to every indicator implementing
    /// IKnUsesOperativeExpertise; all other indicators are skipped.
    /// </summary>
    private void CalculateIndicatorsOpex()
    {
        foreach (var indicator in _indicators)
        {
            if (indicator is IKnUsesOperativeExpertise knopex)
                knopex.Init(OperativeExpertise);
        }
    }

    /// <summary>
    /// WaitToReadAsync returns false only once the writer has completed and the channel is empty,
    /// which ends the worker; the inner TryRead loop takes every index already queued before
    /// waiting again.
    /// </summary>
    private async Task RunIndicatorLogic(ChannelReader<int> channel)
    {
        while (await channel.WaitToReadAsync())
        {
            while (channel.TryRead(out var idx))
            {
                foreach (var indicator in _indicators.Where(i => i.DoesCalculations))
                    indicator.ProcessCase(idx);
            }
        }
    }

    /// <summary>
    /// Each indicator type needs a constructor taking the Cases list, which it receives as the same
    /// list object; a type that cannot be created this way aborts the whole run.
    /// </summary>
    private void CreateIndicators()
    {
        _indicators.Clear();
        foreach (var type in GetIndicatorTypes())
        {
            if (Activator.CreateInstance(type, Cases) is KeyIndicatorBase instance)
            {
                _indicators.Add(instance);
            }
            else
            {
                throw new Exception(@$"Failed to create indicator type {type}!");
            }
        }
    }

    /// <summary>
    /// Static, so the indicator types can be listed without a DataService. Keeps types derived from
    /// KeyIndicatorBase that are not KeyIndicatorBase itself, not derived from KeySubindicatorBase,
    /// and not abstract.
    /// </summary>
    static public IEnumerable<Type> GetIndicatorTypes()
    {
        var baseType = typeof(KeyIndicatorBase);
        var subType = typeof(KeySubindicatorBase);
        var type = AppDomain.CurrentDomain.GetAssemblies()
            .SelectMany(s => s.GetTypes()).Where(p => baseType.IsAssignableFrom(p) && p != baseType && (!subType.IsAssignableFrom(p) && p != subType && !p.IsAbstract));
        return type;
    }
}

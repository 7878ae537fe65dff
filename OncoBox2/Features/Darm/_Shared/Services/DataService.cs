using System;
using System.Diagnostics;
using System.Xml.Serialization;
using OncoBox2.Core;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Features.Darm._Shared.Services.CaseEvaluators;
using OncoBox2.Features.Darm._Shared.Services.KeyIndicators;
using OncoBox2.Xml.Darm;
using OncoBox2.Features.Darm._Shared.Services.Util;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Channels;
using System.Threading.Tasks;

namespace OncoBox2.Features.Darm._Shared.Services;

public class DataService
{
    public event EventHandler? BeginNewFile;

    public readonly List<CaseOverview> Cases = [];
    public readonly List<CaseTodoItem> TodoItems = [];
    public OncoBoxDarmImportInfo? ImportInfoXml;
    public CenterInfo? CenterInfo { get; set; } = new CenterInfo();

    /// <summary>
    /// Evaluators are recreated rather than reused, so nothing they hold from the previous file
    /// carries over into the next one.
    /// </summary>
    public void NewFile()
    {
        Cases.Clear();
        TodoItems.Clear();
        ImportInfoXml = null!;
        BeginNewFile?.Invoke(this, EventArgs.Empty);
        _evaluators.Clear();
        InitEvaluators();
    }

    /// <summary>
    /// With AuditYear N, IndicatorYear is N−1 and PreIndicatorYear is N−2.
    /// </summary>
    public int IndicatorYear => AuditYear - 1;
    public int PreIndicatorYear => IndicatorYear - 1;
    public int AuditYear { get; set; }

    private readonly List<ICaseEvaluator> _evaluators = [];
    private readonly List<KeyIndicatorBase> _indicators = [];

    public DataService()
    {
        InitEvaluators();
    }

    /// <summary>
    /// Instantiates every non-interface type implementing ICaseEvaluator through its parameterless
    /// constructor. It then orders them by ascending Priority, and equal priorities fall back to
    /// the full type name, so the run order does not depend on assembly scan order.
    /// </summary>
    private void InitEvaluators()
    {
        var type = typeof(ICaseEvaluator);

        foreach (var p in AppDomain.CurrentDomain
                     .GetAssemblies()
                     .SelectMany(s => s.GetTypes())
                     .Where(p => type.IsAssignableFrom(p) && !p.IsInterface))
        {
            if (Activator.CreateInstance(p) is ICaseEvaluator evaluator)
                _evaluators.Add(evaluator);
            else
                throw new Exception($"Failed to create Case Problem Evaluator {p}!");
        }

        _evaluators.Sort((a, b) =>
        {
            if (a.Priority == b.Priority)
                return (a.GetType().FullName?.CompareTo(b.GetType().FullName)) ?? 0;

            return a.Priority.CompareTo(b.Priority);
        });
    }

    public void ProcessPatient(OncoBoxDarmPatient patient)
    {
        var o = new PatientOverview(patient);

        foreach (var fall in patient.Fall)
        {
            var c = new CaseOverview(AuditYear, o, fall);

            Cases.Add(c);
            o.Cases.Add(c);
        }
    }

    public ValueTask RunEvaluators()
    {
        foreach (var c in Cases)
        {
            var data = c.OriginalXmlData;

            foreach (var x in _evaluators)
                x.Evaluate(c, data);

            foreach (var problem in c.Problems)
            {
                var todo = new CaseTodoItem(c, problem);
                
                c.TodoItems.Add(todo);
                TodoItems.Add(todo);

                if (problem.ProblemType == ProblemType.Deficit)
                    c.TotalDeficits += 1;
                if (problem.ProblemType == ProblemType.Warning)
                    c.TotalWarnings += 1;
            }
        }

        return ValueTask.CompletedTask;
    }

    public KeyIndicatorBase? GetIndicator(Type type) =>
        _indicators.FirstOrDefault(i => i.GetType() == type);

    public IReadOnlyList<KeyIndicatorBase> GetAllIndicators() =>
        _indicators;

    /// <summary>
    /// A single writer pushes every case index into an unbounded channel. Completing the writer
    /// lets each worker's WaitToReadAsync loop end once the channel is drained, so Task.WhenAll
    /// returns after all indices are handled.
    /// </summary>
    public async Task CalculateIndicators()
    {
        CreateIndicators();

        var sw = Stopwatch.StartNew();

        var channel = Channel.CreateUnbounded<int>(new UnboundedChannelOptions
        {
            SingleWriter = true
        });

        var workers = Math.Max(Environment.ProcessorCount, 1);
        var tasks = new Task[workers];

        for (var i = 0; i < tasks.Length; i++)
        {
            tasks[i] = Task.Run(async () =>
            {
                await RunIndicatorLogic(channel);
            });
        }

        for (var i = 0; i < Cases.Count; i++)
            await channel.Writer.WriteAsync(i);

        channel.Writer.Complete();

        await Task.WhenAll(tasks);

        sw.Stop();
        Trace.WriteLine($"evaluating indicators took {sw.ElapsedMilliseconds} on {workers} workers for {Cases.Count} cases.");
    }

    private async Task RunIndicatorLogic(ChannelReader<int> channel)
    {
        // Each index is taken by one worker only. That worker passes it to every indicator that
        // does calculations and is not evaluated with its own date.
        while (await channel.WaitToReadAsync())
        while (channel.TryRead(out var i))
        {
            foreach (var v in _indicators.Where(i => i.DoesCalculations && i is not IEvaluatedWithOwnDate))
                v.ProcessCase(i);
        }
    }

    private void CreateIndicators()
    {
        _indicators.Clear();
        foreach (var t in GetIndicatorTypes())
        {
            // Each indicator is constructed with the shared Cases list, so concrete indicator
            // types need a constructor that accepts it.
            if (Activator.CreateInstance(t, Cases) is KeyIndicatorBase indicator)
                _indicators.Add(indicator);
            else
                throw new Exception($"Failed to create indicator type {t}!");
        }
    }

    public static IEnumerable<Type> GetIndicatorTypes()
    {
        var baseType = typeof(KeyIndicatorBase);

        return AppDomain.CurrentDomain.GetAssemblies()
            .SelectMany(s => s.GetTypes())
            .Where(p => baseType.IsAssignableFrom(p) && p != baseType && !p.IsAbstract);
    }
}

/*
 * Sets up the Brust state that the screen tests read. Activate loads the sample TDS file into
 * MainApp.Instance, opens storage under a centre key that only this instance uses, computes cases
 * and indicators, and then applies stored indicator values. Dispose deletes that centre's database
 * file.
 */
using OncoBox2.Core;
using OncoBox2.Features.Brust;
using OncoBox2.Features.Brust._Shared.Services.XmlLoading;
using Xunit;

namespace OncoBox2.Tests.Brust;

/// <summary>
/// Runs what FrmLogin.ActivateBrust runs (loader, storage, evaluators, indicators, stored
/// values) on a hand-made TDS file of audit year 2026 for a centre of its own.
/// </summary>
public sealed class BrustSample : IDisposable
{
	public const int AuditYear = 2026;
	/// <summary>
	/// The indicator year is the year before the audit year, here 2025.
	/// </summary>
	public const int IndicatorYear = AuditYear - 1;
	/// <summary>
	/// A new GUID for each instance gives each test its own storage file, which is named by the
	/// centre key.
	/// </summary>
	private readonly CenterInfo _center = new() { Organ = OrganSystem.Brust, RegistrationNumber = "BZ" + Guid.NewGuid().ToString("N") };

	/// <summary>
	/// The sample files lie beside the test assembly, under Data/Brust.
	/// </summary>
	public static string DataFile(string name) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Brust", name);

	public async Task<MainApp> Activate(string file = "tds_brust.xml")
	{
		var app = MainApp.Instance;
		app.Module = ModuleInfo.ALVARELZert;
		app.DataService.AuditYear = AuditYear;
		app.DataService.CenterInfo = _center;
		app.DataService.NewFile();
		var loader = new TdsXmlLoader();
		// If the load fails, the assertion message lists every validation problem, one per line.
		Assert.True(loader.ValidateAndLoadFile(DataFile(file)), string.Join("\n", loader.ValidationProblems));
		app.StorageService.Init(_center.Key);
		await app.DataService.RunEvaluators();
		await app.DataService.CalculateIndicators();
		// This runs on the indicators that CalculateIndicators produced, so stored values reach
		// the indicators the screens show.
		app.StorageService.LoadIndicatorData(app.DataService.GetAllIndicators());
		return app;
	}

	public void Dispose()
	{
		// This is the database file named by the centre key. A second Activate on the same
		// instance uses the same key, so it finds what the first one stored.
		var db = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "OncoBox2", _center.Key + ".db");
		if (File.Exists(db)) File.Delete(db);
	}
}

/*
 * Loads the shared prostate sample file in two ways. One goes directly through TdsXmlLoader. The
 * other goes through ProstataSample.ActivateAsync, which runs the login activation strategy and
 * leaves its results in the MainApp singleton's DataService. The activation test reads that shared
 * state to check categories, risk classes, stages, relevance flags and to-do items for the
 * sample's nine cases. The other prostate test classes call ActivateAsync first to get the same
 * state.
 */
using OncoBox2.Core;
using OncoBox2.Features._Shared.LoginWindow.Models;
using OncoBox2.Features._Shared.LoginWindow.Services;
using OncoBox2.Features._Shared.LoginWindow.Services.Strategies;
using OncoBox2.Features.Prostata._Shared.Models;
using OncoBox2.Features.Prostata._Shared.Services.CaseEvaluators.UICCEvaluators;
using OncoBox2.Features.Prostata._Shared.Services.XmlLoading;
using OncoBox2.Xml.Prostata;
using Xunit;
using MainApp = OncoBox2.Features.Prostata.MainApp;

namespace OncoBox2.Tests.Prostata;

internal static class ProstataSample
{
	/// <summary>
	/// Resolves sample files under Data/Prostata beside the test assembly, so the result does not
	/// depend on the working directory.
	/// </summary>
	public static string File(string name) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Prostata", name);

	/// <summary>Logs in with the sample file for audit year 2025, as FrmLogin does; removes the storage folder it made.</summary>
	public static async Task<LoginActivationResult> ActivateAsync()
	{
		// Notes whether the storage folder already existed, so the cleanup removes it only if this
		// call created it and it is still empty; a folder that held data before is left alone.
		var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "OncoBox2");
		var made = !Directory.Exists(folder);
		var strategy = new ProstataLoginActivationStrategy();
		strategy.SetOrgan(OrganSystem.Prostata);
		// A new Guid per call gives each activation a fresh centre Id.
		var center = new CenterInfo { Id = Guid.NewGuid(), Organ = OrganSystem.Prostata, RegistrationNumber = "PZ 1" };
		try
		{
			return await strategy.ActivateAsync(new LoginActivationRequest(0, 2025, center, File("sample.xml"), ""));
		}
		finally
		{
			// Runs even when activation throws, so a failed run leaves no empty folder behind.
			if (made && Directory.Exists(folder) && !Directory.EnumerateFileSystemEntries(folder).Any())
				Directory.Delete(folder);
		}
	}
}

public class LoadingAndActivationTests
{
	[Fact]
	public void SampleFileLoadsPatientsCasesAndImportInfo()
	{
		// Works on the shared MainApp DataService. NewFile runs before loading so that the counts
		// reflect this file alone.
		var data = MainApp.Instance.DataService;
		data.NewFile();

		Assert.True(new TdsXmlLoader().ValidateAndLoadFile(ProstataSample.File("sample.xml")));

		Assert.Equal("Handmade", data.ImportInfoXml!.NameTudokusys);
		Assert.Equal(5, data.Patients.Count);
		// Cases come out in file order. Five patients yield nine cases because patient 1005 has
		// none and others carry several.
		Assert.Equal(new[] { "NI-1", "IV-1", "Z-1", "R-1", "F-1", "K-1", "U-1", "M-1", "R-2" }, data.Cases.Select(c => c.Id));
		Assert.Empty(data.Patients.Single(p => p.PatientId == "1005").Cases);
	}

	[Fact]
	public void InvalidCodeFailsTheLoadWithItsLine()
	{
		var loader = new TdsXmlLoader();

		Assert.False(loader.ValidateAndLoadFile(ProstataSample.File("invalid.xml")));
		// The problem carries the line of the bad element in invalid.xml and names the
		// Zertifizierung field.
		Assert.Contains(loader.ValidationProblems, p => p.LineNumber == 8 && p.Message.Contains("Zertifizierung"));
	}

	[Fact]
	public async Task ActivateAsyncEvaluatesTheSampleFile()
	{
		var result = await ProstataSample.ActivateAsync();

		Assert.Null(result.LoadErrors);
		Assert.Null(result.StorageInitError);
		// Keys the cases by Id so each check can name its case.
		var cases = MainApp.Instance.DataService.Cases.ToDictionary(c => c.Id);
		Assert.Equal(ProstataCaseCategory.NI, cases["NI-1"].CaseCategory);
		Assert.Equal(ProstataCaseCategory.IV, cases["IV-1"].CaseCategory);
		Assert.Equal(ProstataCaseCategory.Z, cases["Z-1"].CaseCategory);
		Assert.Equal(ProstataCaseCategory.R, cases["R-1"].CaseCategory);
		Assert.Equal(ProstataCaseCategory.AK_CaseCategory_F, cases["F-1"].CaseCategory);
		// M-1 holds two flags at once, NI and IV; this ambiguous category produces the warning
		// checked at the end.
		Assert.Equal(ProstataCaseCategory.NI | ProstataCaseCategory.IV, cases["M-1"].CaseCategory);
		Assert.Equal(ProstataCaseCategory.NotDefined, cases["U-1"].CaseCategory);

		// Only category 1 and 2 cases get a risk class.
		Assert.Equal(ProstataRiskClass._1_LocRisikoGering, cases["NI-1"].RiskClass);
		Assert.Equal(ProstataRiskClass._2_LocRisikoMittel, cases["IV-1"].RiskClass);
		// R-1 has category R but no risk class.
		Assert.Equal(ProstataRiskClass.NotDefined, cases["R-1"].RiskClass);
		Assert.Equal(UICCStadium.II, cases["IV-1"].UICCPraeth);
		Assert.Equal(UICCStadium.III, cases["IV-1"].UICCPostop);

		Assert.True(cases["NI-1"].IsPrimaryCase && cases["NI-1"].IsTumorPrimary);
		Assert.True(cases["F-1"].IsNonPrimaryCase && cases["F-1"].IsTumorMetastasis && cases["F-1"].IsUsableAndRelevant);
		Assert.True(cases["R-1"].IsNonPrimaryCase && cases["R-1"].IsTumorLymphNodes);
		// Relevance and usability are separate flags: K-1 is usable but not relevant.
		Assert.True(cases["K-1"].IsNotRelevant && !cases["K-1"].IsNotUsable);
		Assert.Equal(new[] { "U-1", "M-1" }, cases.Values.Where(c => c.IsNotUsable).Select(c => c.Id));

		// The undetermined category and the ambiguous one become to-do items.
		var todo = MainApp.Instance.DataService.TodoItems.Where(t => !t.OriginalCase.IsNotRelevant)
			.Select(t => (t.FallId, t.OriginalDeficit.ProblemType, t.FieldNames));
		// U-1's missing category gives a NotUsable item naming the Fallkategorie field, and M-1
		// gives a Warning with empty field names.
		Assert.Equal(new[] { ("U-1", ProblemType.NotUsable, "Fallkategorie"), ("M-1", ProblemType.Warning, "") }, todo);
		Assert.Equal(1, cases["M-1"].TotalWarnings);
	}
}

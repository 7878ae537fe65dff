/*
 * Activates the prostate module after login. It sets the module, audit year and center, clears old
 * data, loads the TDS file, starts storage and runs the case evaluators. Load errors end
 * activation early. A storage failure is only captured and returned with the result, so evaluation
 * still runs.
 */
using OncoBox2.Core;
using OncoBox2.Features._Shared.LoginWindow.Models;
using OncoBox2.Features._Shared.LoginWindow.Services.Strategies;
using OncoBox2.Features.Prostata._Shared.Services.XmlLoading;

namespace OncoBox2.Features._Shared.LoginWindow.Services.Strategies;

public sealed class ProstataLoginActivationStrategy : ILoginActivationStrategy
{
	public void SetOrgan(OrganSystem organ)
	{
		Prostata.MainApp.Instance.Organ = organ;
	}

	public async Task<LoginActivationResult> ActivateAsync(LoginActivationRequest request)
	{
		Prostata.MainApp.Instance.Module = ModuleInfo.ALVARELZert;
		Prostata.MainApp.Instance.DataService.AuditYear = request.AuditYear;
		Prostata.MainApp.Instance.DataService.CenterInfo = request.Center;
		// Clearing comes after AuditYear is set and before loading, because each loaded case takes
		// the audit year.
		Prostata.MainApp.Instance.DataService.NewFile();

		if (string.IsNullOrWhiteSpace(request.TdsFileName))
		{
			return new LoginActivationResult { LoadErrors = LoginActivationCommon.MissingFile("Please select a TDS file (shouldn't happen)") };
		}

		var problems = await LoginActivationCommon.TryLoadAsync(new TdsXmlLoader(), request.TdsFileName);
		if (problems != null)
		{
			return new LoginActivationResult { LoadErrors = problems };
		}

		Exception? storageInitError = null;
		try
		{
			Prostata.MainApp.Instance.StorageService.Init(request.Center.Key);
		}
		catch (Exception ex)
		{
			storageInitError = ex;
		}

		await Prostata.MainApp.Instance.DataService.RunEvaluators();
		await Prostata.MainApp.Instance.DataService.CalculateIndicators();

		return new LoginActivationResult { StorageInitError = storageInitError };
	}
}

/*
 * Activates the colon module after login. It sets the module, audit year and center on the shared
 * MainApp, starts a new data set, and loads the TDS file, returning early with load errors if the
 * file name is missing or loading fails. After that, storage setup and stored indicator loading
 * each catch their own exception and return it in the result, so the evaluators and the indicator
 * calculation still run when storage fails.
 */
using OncoBox2.Core;
using OncoBox2.Features._Shared.AddOnDoku;
using OncoBox2.Features._Shared.AddOnDoku.Services;
using OncoBox2.Features._Shared.Services;
using OncoBox2.Features.Darm;
using OncoBox2.Features.Darm._Shared.Services;
using OncoBox2.Features.Darm._Shared.Services.XmlLoading;

namespace OncoBox2.Features._Shared.LoginWindow.Services.Strategies
{
	public sealed class DarmLoginActivationStrategy : ILoginActivationStrategy
	{
		public void SetOrgan(OrganSystem organ)
		{
			MainApp.Instance.Organ = organ;
		}

		public async Task<LoginActivationResult> ActivateAsync(LoginActivationRequest request)
		{
			// An ImportModeIndex of 1 selects one module, and any other value selects the other.
			MainApp.Instance.Module = request.ImportModeIndex == 1 ? ModuleInfo.EDIUM : ModuleInfo.ALVARELZert;
			MainApp.Instance.DataService.AuditYear = request.AuditYear;
			MainApp.Instance.DataService.CenterInfo = request.Center;
			MainApp.Instance.DataService.NewFile();

			if (string.IsNullOrWhiteSpace(request.TdsFileName))
			{
				return new LoginActivationResult
				{
					LoadErrors = LoginActivationCommon.MissingFile("Please select a TDS file (shouldn't happen)")
				};
			}

			var tdsErrors = await LoginActivationCommon.TryLoadAsync(new TdsXmlLoader(), request.TdsFileName);
			if (tdsErrors != null)
			{
				return new LoginActivationResult { LoadErrors = tdsErrors };
			}

			Exception? storageInitError = null;
			try
			{
				// If an earlier step in this block throws, the later ones are skipped, so the
				// add-on case source can stay unassigned.
				MainApp.Instance.StorageService.Init(request.Center.Key);
				AddOnDokuApp.Storage.Init(request.Center.Organ);
				AddOnDokuApp.CaseSource = new DarmAddOnCaseSource(MainApp.Instance.DataService);
			}
			catch (Exception ex)
			{
				storageInitError = ex;
			}

			// The evaluators run before the indicators are calculated, and stored indicator data
			// is loaded only after both have finished.
			await MainApp.Instance.DataService.RunEvaluators();
			await MainApp.Instance.DataService.CalculateIndicators();

			Exception? indicatorLoadError = null;
			try
			{
				MainApp.Instance.StorageService.LoadIndicatorData(MainApp.Instance.DataService.GetAllIndicators());
			}
			catch (Exception ex)
			{
				indicatorLoadError = ex;
			}

			return new LoginActivationResult
			{
				StorageInitError = storageInitError,
				IndicatorLoadError = indicatorLoadError
			};
		}
	}
}

/*
 * Runs the login step: the user picks an organ, a center, an import mode with its XML files and
 * possibly a year, and the form then loads and validates that data and opens the main window. The
 * constructor reads all centers from a read-only LiteDB file into _centers. The combo box handlers
 * then enable the next step in a chain: organ, then center, then import, then year, and finally
 * the activate button. BtnActivate_Click dispatches on _selectedOrganSystem to the Lunge path, the
 * Brust path or a strategy, and shows FrmMain modally on success. The form also writes organ,
 * module, center and audit year into the static MainApp instances of both organ apps, which other
 * code reads.
 */
using DevExpress.XtraSplashScreen;
using LiteDB;
using OncoBox2.Core;
using OncoBox2.Features._Shared.Controls;
using OncoBox2.Features._Shared.LoginWindow;
using OncoBox2.Features._Shared.LoginWindow.Services;
using OncoBox2.Features._Shared.LoginWindow.Services.Strategies;
using OncoBox2.Features._Shared.LoginWindow.UI;
using OncoBox2.Features._Shared.MainWindow.UI;
using OncoBox2.Features.Lunge;
using OncoBox2.Features.Lunge._Shared.Services.XmlLoading;
using OncoBox2.Features._Shared.LayoutHelpers;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace OncoBox2.Features._Shared.UI.LoginWindow
{
	public class FrmLogin : DevExpress.XtraEditors.XtraForm
	{
		#region Init

		/// <summary>
		/// All centers from the database, sorted by registration number; an empty list when loading
		/// fails. CbOrgans_SelectedIndexChanged filters it by organ to fill the center combo.
		/// </summary>
		private readonly List<CenterInfo> _centers;

		/// <summary>
		/// Set by CbOrgans_SelectedIndexChanged whenever a real organ is chosen; BtnActivate_Click
		/// decides the activation path from it.
		/// </summary>
		private OrganSystem _selectedOrganSystem = OrganSystem.None;

		/// <summary>
		/// Organs whose activation runs through a strategy instead of a method of this form.
		/// </summary>
		private readonly Dictionary<OrganSystem, ILoginActivationStrategy> _strategies = new()
		{
			[OrganSystem.Darm] = new DarmLoginActivationStrategy(),
			[OrganSystem.Prostata] = new ProstataLoginActivationStrategy(),
		};

		public FrmLogin()
		{
			// Must run first, because every line below uses controls it creates.
			this.InitializeComponent();
			FormHelper.DisableLayoutsCustomization(this);

			defaultLookAndFeel1.LookAndFeel.SetSkinStyle(DevExpress.LookAndFeel.SkinStyle.WXICompact);

			this.SetApplicationTitle();
			this.hyperlinkLabelControl1.Text = "© RenveRen 2024-" + DateTime.Now.Year.ToString();

			// The three steps start disabled, and the selection handlers enable them one after
			// another.
			this.layoutCenter.Enabled = this.layoutImport.Enabled = this.layoutYear.Enabled = false;
			// hide the year layout element, for now
			this.layoutYear.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

			// Bind events
			this.ucOrganSelect1.cbOrgans.SelectedIndexChanged += this.CbOrgans_SelectedIndexChanged;
			// The handlers are bound before the center list is loaded, so setting SelectedIndex at
			// the end of the constructor can already run CbCenters_SelectedIndexChanged.
			this.ucCenterSelect1.cbCenters.SelectedIndexChanged += this.CbCenters_SelectedIndexChanged;
			this.ucImportXml1.StateChanged += this.UcImport_StateChanged;
			this.ucYearSelect1.cbYear.SelectedIndexChanged += this.CbYear_SelectedIndexChanged;

			// the EN language button is disabled for now
			this.btnLangEN.Enabled = false;

			// load the list of centers
			try
			{
				// Registered on the global mapper before the database is opened, so a stored organ
				// number is read back through OrganSystem.FromValue and CenterInfo.Organ
				// deserializes. This applies to every LiteDatabase in the process.
				BsonMapper.Global.RegisterType(
					o => o.Value,
					id => OrganSystem.FromValue(id)
				);

				// The relative name is resolved against the current directory first. If no file is
				// there, the executable's folder is tried, and any exception while building that
				// path falls back to the relative name.
				string dbPath = "centers.db";
				if (!System.IO.File.Exists(dbPath))
				{
					try
					{
						dbPath = System.IO.Path.Combine(
							System.IO.Path.GetDirectoryName(Application.ExecutablePath ?? ".") ?? ".", "centers.db");
					}
					catch
					{
						dbPath = "centers.db";
					}
				}
				// The database is opened read-only. ToList runs inside the using block so the
				// query finishes before the database is closed.
				using (var db =
				       new LiteDatabase($"Filename='{dbPath}'; Password=CENTERS_DB_PASSWORD; readonly=True"))
				{
					var centers = db.GetCollection<CenterInfo>("centers", BsonAutoId.ObjectId);
					_centers = centers.Query().OrderBy(c => c.RegistrationNumber).ToList();
				}
			}
			catch (Exception ex)
			{
				// On failure the combo shows one error entry and _centers becomes empty. Choosing
				// an organ later clears that entry and lists only the placeholder and the "not
				// listed" item.
				MessageBox.Show(this, String.Format(Messages.FrmLogin_LoadError, ex.Message), Messages.FrmLogin_LoadErrorTitle);
				this.ucCenterSelect1.cbCenters.Properties.Items.Clear();
				this.ucCenterSelect1.cbCenters.Properties.Items.Add(Messages.FrmLogin_LoadErrorCenterText);
				_centers = [];
			}


			this.ucCenterSelect1.cbCenters.SelectedIndex = 0;

			// Check the language button that matches the current UI culture
			var currentCulture = System.Globalization.CultureInfo.CurrentUICulture;
			// Any culture other than de-DE checks the EN button. Because the buttons share
			// GroupIndex 1, this raises LanguageButton_CheckedChanged: with de-DE the handler
			// returns early, while with fr-FR it switches the culture to en-US.
			this.btnLangDE.Checked = currentCulture.Name == "de-DE";
			this.btnLangEN.Checked = currentCulture.Name != "de-DE";

			// Default module for both organ apps
			MainApp.Instance.Module = ModuleInfo.ALVARELZert;
			Features.Brust.MainApp.Instance.Module = ModuleInfo.ALVARELZert;
		}

		private void SetApplicationTitle()
		{
			this.Text = this.GetApplicationTitle();
			this.lblFormTitle.Text = GetLoginScreenTitle();
		}

		/// <summary>
		/// Builds the window title from the selected organ, the audit year and the version.
		/// </summary>
		private string GetApplicationTitle()
		{
			// The organ text is left out when it is the "-" placeholder or shorter than two
			// characters. For example, "Lunge" yields " Lunge" after "OncoBox", and "-" yields
			// nothing.
			string organText = this.ucOrganSelect1.cbOrgans.SelectedItem?.ToString() ?? "";
			string yearText = LanguageHelper.GetCurrentLanguage() == Language.German ? "Auditjahr" : "Audityear";
			string organPart = organText != null && organText != "-" && organText.Length >= 2 ? " " + organText : "";
			string title = $"OncoBox{organPart} - {yearText} 2026 - 2.1.0";
			return title;
		}

		/// <summary>
		/// Builds the title shown at the top of the login screen.
		/// </summary>
		internal static string GetLoginScreenTitle()
		{
			string yearText = LanguageHelper.GetCurrentLanguage() == Language.German ? "Auditjahr" : "Audityear";
			string title = "2026 - OncoBox 2.1.0 (17.12.2025)";
			return yearText + " " + title;
		}

		#endregion Init

		#region Fancy Events

		/// <summary>
		/// Triggers when the value of the year combo box changes. Shows the
		/// activate button when the current selection allows to continue.
		/// </summary>
		private void CbYear_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The button is hidden first, so every early return below leaves it hidden.
			this.btnActivate.Visible = false;

			// Don't do anything if the ucImport is in a different state (invalid values)
			if (!this.ucImportXml1.CanContinue()) return;
			
			// if the mode is Create New, then always show
			if (this.ucImportXml1.rgMode.SelectedIndex == 0)
			{
				this.btnActivate.Visible = true;
				return;
			}
			
			// In any mode other than 0, the first year item does not count as a choice; only an
			// index of 1 or higher shows the button.
			this.btnActivate.Visible = this.ucYearSelect1.cbYear.SelectedIndex > 0;
		}

		/// <summary>
		/// Triggers when the state of the import control changes. Changes the
		/// related settings of all controls on the screen.
		/// </summary>
		private void UcImport_StateChanged(object sender, EventArgs e)
		{
			// The year can only be picked when the import is complete and the first mode is selected
			this.layoutYear.Enabled = this.ucImportXml1.CanContinue() && this.ucImportXml1.rgMode.SelectedIndex == 0;
			
			// When the year step is disabled, the last year item is selected. With an empty list
			// this is index -1, which clears the selection.
			if (!this.layoutYear.Enabled)
			{
				this.ucYearSelect1.cbYear.SelectedIndex = this.ucYearSelect1.cbYear.Properties.Items.Count - 1;
			}
			
			// Called directly so visibility is recalculated even when setting the index above
			// raised no event because the index did not change.
			this.CbYear_SelectedIndexChanged(sender, e);
		}

		/// <summary>
		/// Triggers when the value of the center combo box changes. Changes the
		/// related settings of all controls on the screen.
		/// </summary>
		private void CbCenters_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 0 is the placeholder item whose Center is null, so only a real center or the
			// "not listed" entry enables import. Disabling import also disables the year step.
			this.layoutImport.Enabled = this.ucCenterSelect1.cbCenters.SelectedIndex > 0;
			if (!this.layoutImport.Enabled)
			{
				this.layoutYear.Enabled = false;
			}

			// The placeholder item and the plain error string added by the constructor both give
			// null here, because the string is not a CenterCbItem. The Activate methods later read
			// the center from ucCenterSelect1.Tag.
			var item = this.ucCenterSelect1.cbCenters.SelectedItem as CenterCbItem;
			this.ucCenterSelect1.SetCenterInfo(item?.Center);
		}

		/// <summary>
		/// Triggers when the value of the organ combo box changes. Changes the
		/// related settings of all controls on the screen.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CbOrgans_SelectedIndexChanged(object sender, EventArgs e)
		{
			// This branch handles both no selection (-1) and the "-" placeholder (0).
			if (this.ucOrganSelect1.cbOrgans.SelectedIndex <= 0)
			{
				this.layoutCenter.Enabled = false;
				this.ucCenterSelect1.cbCenters.SelectedIndex = 0;

				// clear old imported files to avoid reuse on organ change
				this.ucImportXml1.OrganSelected(OrganSystem.None);
			}
			else
			{
				this.layoutCenter.Enabled = true;
				// GetSelectedOrgan also pushes the organ into both MainApp instances and into the
				// matching strategy.
				this._selectedOrganSystem = GetSelectedOrgan();

				// Clear anything in the import group that might not be compatible
				this.ucImportXml1.OrganSelected(_selectedOrganSystem);

				// Update the center combo box
				this.ucCenterSelect1.cbCenters.Properties.Items.Clear();
				// The final list is the placeholder, then the matching centers in
				// registration-number order, then "not listed". With two Darm centers the indices
				// are 0 to 3, and index 3 holds the entry with Id Guid.Empty.
				this.ucCenterSelect1.cbCenters.Properties.Items.Add(new CenterCbItem());
				// Centers are matched by organ Value, not by instance.
				var centersByOrgan = _centers.Where(c => c.Organ.Value == this._selectedOrganSystem.Value);
				foreach (var center in centersByOrgan)
				{
					this.ucCenterSelect1.cbCenters.Properties.Items.Add(new CenterCbItem { Center = center });
				}

				// Add the "Center not listed" option
				this.ucCenterSelect1.cbCenters.Properties.Items.Add(new CenterCbItem()
				{
					Center = new CenterInfo()
					{
						Id = Guid.Empty,
						Organ = this._selectedOrganSystem,
						RegistrationNumber = Messages.FrmLogin_CenterNotListed,
						Center = "-----",
						LocationOrClinic = "-----"
					}
				});

				// The selection goes back to the placeholder, so import stays disabled until a
				// center is picked again.
				this.ucCenterSelect1.cbCenters.SelectedIndex = 0;
			}

			this.SetApplicationTitle();
		}

		/// <summary>
		/// Returns the <see cref="OrganSystem"/> that was selected in the combobox.
		/// Also adjusts the existing instances of <see cref="MainApp"/> to the specific organ.
		/// </summary>
		private OrganSystem GetSelectedOrgan()
		{
			// Callers reach this only with SelectedIndex above 0, so SelectedItem is not null.
			// Only Darm and Prostata have a strategy entry.
			OrganSystem retval =
				GetSelectedOrganFromString(this.ucOrganSelect1.cbOrgans.SelectedItem.ToString());
			// set the organ in the static MainApp instance
			MainApp.Instance.Organ = retval;
			Features.Brust.MainApp.Instance.Organ = retval;
			if (_strategies.TryGetValue(retval, out var strategy))
				strategy.SetOrgan(retval);
			return retval;
		}

		/// <summary>
		/// Maps the text of the organ combo box (German or English) to an <see cref="OrganSystem"/>.
		/// </summary>
		internal static OrganSystem GetSelectedOrganFromString(string selectedOrganString)
		{
			// Both the English and German texts map for Lunge and Brust, and Darm and Prostata
			// have one spelling each. For example, "Breast" gives Brust and any unknown text gives
			// None.
			if (string.IsNullOrEmpty(selectedOrganString) || selectedOrganString == "-")
			{
				return OrganSystem.None;
			}

			OrganSystem retval;
			switch (selectedOrganString)
			{
				case "Lunge":
				case "Lung":
					retval = OrganSystem.Lunge;
					break;
				case "Brust":
				case "Breast":
					retval = OrganSystem.Brust;
					break;
				case "Darm":
					retval = OrganSystem.Darm;
					break;
				case "Prostata":
					retval = OrganSystem.Prostata;
					break;
				default:
					retval = OrganSystem.None;
					break;
			}

			return retval;
		}

		/// <summary>
		/// Language/Sprache checker handler
		/// </summary>
		private void LanguageButton_CheckedChanged(object sender, EventArgs e)
		{
			// The target culture comes only from the DE button. Switching fires CheckedChanged on
			// both grouped buttons: the first call applies the change, and the second returns at
			// the culture check below.
			var lang = this.btnLangDE.Checked ? "de-DE" : "en-US";
			if (System.Globalization.CultureInfo.CurrentUICulture.Name == lang)
				return; // no change
			System.Globalization.CultureInfo cultureInfo = new(lang);

			// Load/Apply session with the changed language
			System.Globalization.CultureInfo.CurrentUICulture = cultureInfo;
			// The default thread cultures are set as well as the UI thread's, so threads started
			// afterwards also use the new language.
			System.Globalization.CultureInfo.CurrentCulture = cultureInfo;
			System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = cultureInfo;
			System.Globalization.CultureInfo.DefaultThreadCurrentCulture = cultureInfo;
			Application.CurrentCulture = cultureInfo;
			// Re-applying "$this" resets the form Text from resources, which is why
			// SetApplicationTitle runs last to restore the built title.
			System.ComponentModel.ComponentResourceManager resources = new(this.GetType());

			// Set the entire form's culture
			resources.ApplyResources(this, "$this");
			ApplyResources(resources, this.Controls);

			// Set the resource of each control
			this.ucOrganSelect1.LanguageChanged();
			this.ucCenterSelect1.LanguageChanged();
			this.ucImportXml1.LanguageChanged();
			this.ucYearSelect1.LanguageChanged();

			this.Invalidate(true);

			// Update the activation button visibility properly
			CbYear_SelectedIndexChanged(sender, e);
			this.SetApplicationTitle();
		}

		/// <summary>
		/// Applies the resources to the given controls and all their child controls.
		/// </summary>
		internal static void ApplyResources(System.ComponentModel.ComponentResourceManager resources, Control.ControlCollection ctls)
		{
			// Recurses depth-first, so controls nested inside panels and user controls are also
			// looked up in this form's resources by their Name.
			foreach (Control ctl in ctls)
			{
				resources.ApplyResources(ctl, ctl.Name);
				ApplyResources(resources, ctl.Controls);
			}
		}

		/// <summary>
		/// Triggers when we click on the copyright link button.
		/// </summary>
		private void HyperlinkLabelControl1_Click(object sender, EventArgs e)
		{
			try
			{
				var url = System.Globalization.CultureInfo.CurrentUICulture.Name == "de-DE"
					? "https://www.renveren.example/impressum/"
					: "https://www.renveren.example/en/imprint/";
				// UseShellExecute is needed on .NET (Core) to open a URL in the default browser.
				// The error message includes the full exception text.
				Process.Start(new ProcessStartInfo(url) {UseShellExecute = true});
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, String.Format(Messages.FrmLogin_OpenSiteError, ex), @"Error", MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
		}

		#endregion Fancy Events


		/// <summary>
		/// Triggers when we click on the "Activate" button, which will
		/// close this window and open the main window.
		/// </summary>
		private async void BtnActivate_Click(object sender, EventArgs e)
		{
			// Lunge and Brust activate here, Darm and Prostata through their strategies; any other
			// organ throws, and because the handler is async void the exception is raised on the UI
			// synchronization context rather than returned to a caller.
			bool success = _selectedOrganSystem switch
			{
				var organ when organ == OrganSystem.Lunge => await ActivateLunge(),
				var organ when organ == OrganSystem.Brust => await ActivateBrust(),
				var organ when _strategies.TryGetValue(organ, out var strategy) => await ActivateWithStrategy(strategy),
				_ => throw new InvalidOperationException("Unsupported organ type"),
			};
			
			// Some failure paths have already cleared the busy state; clearing it again here
			// covers those that did not, such as a strategy returning load errors.
			if (!success)
			{
				// Something went wrong
				FormBusy(false);
				return;
			}

			// Open the main window
			using var frmMain = new FrmMain(this.Text, this._selectedOrganSystem);
			// The login form hides and leaves the busy state only once the main window is shown.
			// ShowDialog blocks until FrmMain closes, and the handler is detached afterwards.
			frmMain.Shown += this.onShown;
			frmMain.ShowDialog();
			frmMain.Shown -= this.onShown;

			// Hide or close the login form based on the frmMain value.
			// This handles the situation where we log in, then OncoBox ends up closing due to some problem.
			if (frmMain.ShowLoginForm)
				this.Show();
			else
				this.Close();
		}

		/// <summary>
		/// Once the window is shown (by closing the overlay), close the current
		/// window.
		/// </summary>
		private void onShown(object sender, EventArgs args)
		{
			this.Hide();
			FormBusy(false);
		}


		/// <summary>
		/// Sets the form to busy or not busy state.
		/// </summary>
		/// <param name="busy"></param>
		private void FormBusy(bool busy)
		{
			// Only the activate and DE buttons are toggled; the EN button stays disabled from the
			// constructor. Update and DoEvents repaint and process pending messages right away, so
			// the wait cursor and disabled buttons appear before the loading starts.
			this.btnActivate.Enabled = !busy;
			this.btnLangDE.Enabled = !busy;
			this.Cursor = busy ? Cursors.WaitCursor : Cursors.Default;
			this.Invalidate(true);
			this.Update();
			Application.DoEvents();
		}


		private async Task<bool> ActivateLunge()
		{
			// Import mode index 1 selects DigiNet, which changes the module and also requires a
			// DigiNet file. Any other mode keeps ALVARELZert.
			bool isDigiNet = false;
			MainApp.Instance.Module = ModuleInfo.ALVARELZert;
			if (this.ucImportXml1.rgMode.SelectedIndex == 1)
			{
				MainApp.Instance.Module = ModuleInfo.DigiNet;
				isDigiNet = true;
			}

			// Load files first
			var audityear = this.ucYearSelect1.cbYear.SelectedItem as UcYearSelect.YearSelection;
			// Falls back to the current year when no year item is selected, for example when the
			// year list is empty.
			var year = audityear?.AuditYear ?? DateTime.Now.Year;

			// If the new TDS file is used, try to load it first
			string tdsFileName = (string)this.ucImportXml1.btnXmlTds.Tag;
			// The file paths are kept in the Tag properties of the import buttons, not in their
			// text.
			if (string.IsNullOrEmpty(tdsFileName))
			{
				// error out if no TDS file
				MessageBox.Show(@"Please select a TDS file (shouldn't happen)");
				return false;
			}

			string digiNetFileName = (string)this.ucImportXml1.btnXmlDigiNet.Tag;
			if (isDigiNet && string.IsNullOrEmpty(digiNetFileName))
			{
				// error out if no DigiNet file
				MessageBox.Show(@"Please select the DigiNet file (shouldn't happen)");
				return false;
			}

			// setup overlay control
			FormBusy(true);
			var overlayOptions = new DevExpress.XtraSplashScreen.OverlayWindowOptions
			{
				AnimationType = DevExpress.XtraSplashScreen.WaitAnimationType.Default,
				ImageSize = new System.Drawing.Size(64, 64),
				Opacity = 0.8,
				CustomPainter = new CustomOverlayPainter(64)
			};
			// The overlay covers layoutControl1 and is disposed in the finally block on every
			// exit, including early returns and exceptions.
			IOverlaySplashScreenHandle ovrHandle =
				DevExpress.XtraSplashScreen.SplashScreenManager.ShowOverlayForm(layoutControl1, overlayOptions);
			try
			{
				// Loading files
				MainApp.Instance.DataService.AuditYear = year;
				// Lookup center info from tag
				var centerInfo = this.ucCenterSelect1.Tag as CenterInfo;
				if (centerInfo == null)
				{
					FormBusy(false);
					MessageBox.Show(@"Please select the center! (shouldn't happen)");
					return false;
				}

				// Set center info
				MainApp.Instance.DataService.CenterInfo = centerInfo;

				// Init for new file before we load the XML and DigiNet
				MainApp.Instance.DataService.NewFile();

				// FIRST: Load and validate the TDS file
				var tdsLoader = new TdsXmlLoader();
				// Validation runs on the thread pool so the UI thread can keep drawing the
				// overlay. NewFile has already reset the data service, so nothing from an earlier
				// login remains.
				if (!await Task.Run(() => tdsLoader.ValidateAndLoadFile(tdsFileName)))
				{
					// stop if we find any errors in the TDS
					var sb = tdsLoader.ValidationProblems.Take(20)
						.Select(x => x.ToString())
						.ToArray();
					var errMsg = string.Join("\n", sb);
					// At most 20 problems are listed: with 25 problems the message has 20 lines
					// plus "stopped, too many errors.", while with exactly 20 there is no suffix.
					if (tdsLoader.ValidationProblems.Count > 20)
					{
						errMsg += "\nstopped, too many errors.";
					}

					MessageBox.Show(errMsg);

					FormBusy(false);
					return false;
				}

				// SECOND: Load and validate DigiNet file, if applicable
				if (isDigiNet)
				{
					var digiNetLoader = new DigiNetXmlLoader();
					if (!await Task.Run(() =>
						    digiNetLoader.ValidateAndLoadFile(digiNetFileName
						    )))
					{
						// Stop if we find any errors
						var sb = digiNetLoader.ValidationProblems.Take(20)
							.Select(x => x.ToString())
							.ToArray();
						var errMsg = string.Join("\n", sb);
						if (digiNetLoader.ValidationProblems.Count > 20)
						{
							errMsg += "\nstopped, too many errors.";
						}

						MessageBox.Show(errMsg);

						FormBusy(false);
						return false;
					}
				}
				
				try
				{
					// Storage is keyed by the center's Key, and the add-on storage by its organ. A
					// failure here only warns, and activation still continues and returns true.
					MainApp.Instance.StorageService.Init(centerInfo.Key);
					Features._Shared.AddOnDoku.AddOnDokuApp.Storage.Init(centerInfo.Organ);
					Features._Shared.AddOnDoku.AddOnDokuApp.CaseSource = new Features.Lunge._Shared.Services.LungeAddOnCaseSource(MainApp.Instance.DataService);
				}
				catch (Exception ex)
				{
					MessageBox.Show(this,
						$"Error initializing local storage!\nWhat you fill in the indicators will not be remembered! Error:\n{ex}",
						"Error initializing local storage!",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				
				// Now we have a file, run lookup functions to fill in any remaining data
				await MainApp.Instance.DataService.RunEvaluators();

				// Calculate indicators
				await MainApp.Instance.DataService.CalculateIndicators();

				// load indicator values for tds added by calculators
				// so we don't overwrite existing values with 0
				try
				{
					// Runs after CalculateIndicators so stored values are loaded into the
					// indicators the calculators have created. A failure again only warns.
					MainApp.Instance.StorageService.LoadIndicatorData(
						MainApp.Instance.DataService.GetAllIndicators()
					);
				}
				catch (Exception ex)
				{
					MessageBox.Show(this, $"Failed to load existing indicator data! Error:\n{ex}",
						"Error loading indicators!",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				
				// If we made it, it must be good!
				return true;
			}
			finally
			{
				// close overlay control
				ovrHandle?.Dispose();
			}
		}

		private async Task<bool> ActivateBrust()
		{
			// The Brust path always uses the ALVARELZert module and loads only the TDS file, with
			// no DigiNet step.
			Features.Brust.MainApp.Instance.Module = ModuleInfo.ALVARELZert;

			// Load files first
			var audityear = this.ucYearSelect1.cbYear.SelectedItem as UcYearSelect.YearSelection;
			var year = audityear?.AuditYear ?? DateTime.Now.Year;

			// If the new TDS file is used, try to load it first
			string tdsFileName = (string)this.ucImportXml1.btnXmlTds.Tag;
			if (string.IsNullOrEmpty(tdsFileName))
			{
				// error out if no TDS file
				MessageBox.Show(@"Please select a TDS file (shouldn't happen)");
				return false;
			}

			// setup overlay control
			this.FormBusy(true);
			var overlayOptions = new DevExpress.XtraSplashScreen.OverlayWindowOptions
			{
				AnimationType = DevExpress.XtraSplashScreen.WaitAnimationType.Default,
				ImageSize = new System.Drawing.Size(64, 64),
				Opacity = 0.8,
				CustomPainter = new CustomOverlayPainter(64)
			};
			IOverlaySplashScreenHandle ovrHandle =
				DevExpress.XtraSplashScreen.SplashScreenManager.ShowOverlayForm(this.layoutControl1, overlayOptions);
			try
			{
				// Loading files
				Features.Brust.MainApp.Instance.DataService.AuditYear = year;
				// Lookup center info from tag
				var centerInfo = this.ucCenterSelect1.Tag as CenterInfo;
				if (centerInfo == null)
				{
					FormBusy(false);
					MessageBox.Show(@"Please select the center! (shouldn't happen)");
					return false;
				}

				// Set center info
				Features.Brust.MainApp.Instance.DataService.CenterInfo = centerInfo;

				// Init for new file before we load the XML
				Features.Brust.MainApp.Instance.DataService.NewFile();

				// FIRST: Load and validate the TDS file
				var tdsLoader = new Features.Brust._Shared.Services.XmlLoading.TdsXmlLoader();
				if (!await Task.Run(() => tdsLoader.ValidateAndLoadFile(tdsFileName)))
				{
					// stop if we find any errors in the TDS
					var sb = tdsLoader.ValidationProblems.Take(20)
						.Select(x => x.ToString())
						.ToArray();
					var errMsg = string.Join("\n", sb);
					if (tdsLoader.ValidationProblems.Count > 20)
					{
						errMsg += "\nstopped, too many errors.";
					}

					MessageBox.Show(errMsg);

					FormBusy(false);
					return false;
				}
				
				try
				{
					// Unlike the Lunge path, no add-on storage or case source is set up for Brust.
					Features.Brust.MainApp.Instance.StorageService.Init(centerInfo.Key);
				}
				catch (Exception ex)
				{
					MessageBox.Show(this,
						$"Error initializing local storage!\nWhat you fill in the indicators will not be remembered! Error:\n{ex}",
						"Error initializing local storage!",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				
				// Now we have a file, run lookup functions to fill in any remaining data
				await Features.Brust.MainApp.Instance.DataService.RunEvaluators();

				// Calculate indicators
				await Features.Brust.MainApp.Instance.DataService.CalculateIndicators();

				// load indicator values for tds added by calculators
				// so we don't overwrite existing values with 0
				try
				{
					Features.Brust.MainApp.Instance.StorageService.LoadIndicatorData(
						Features.Brust.MainApp.Instance.DataService.GetAllIndicators()
					);
				}
				catch (Exception ex)
				{
					MessageBox.Show(this, $"Failed to load existing indicator data! Error:\n{ex}",
						"Error loading indicators!",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				
				// If we made it, it must be good!
				return true;
			}
			finally
			{
				// close overlay control
				ovrHandle?.Dispose();
			}
		}


		/// <summary>
		/// Activates an organ through its strategy, with the same checks, overlay and messages as
		/// ActivateBrust.
		/// </summary>
		private async Task<bool> ActivateWithStrategy(ILoginActivationStrategy strategy)
		{
			// The TDS file and the center are checked before FormBusy(true), so these early
			// returns leave the form usable without extra cleanup.
			var audityear = this.ucYearSelect1.cbYear.SelectedItem as UcYearSelect.YearSelection;
			var year = audityear?.AuditYear ?? DateTime.Now.Year;

			string tdsFileName = (string)this.ucImportXml1.btnXmlTds.Tag;
			if (string.IsNullOrEmpty(tdsFileName))
			{
				MessageBox.Show(@"Please select a TDS file (shouldn't happen)");
				return false;
			}

			var centerInfo = this.ucCenterSelect1.Tag as CenterInfo;
			if (centerInfo == null)
			{
				MessageBox.Show(@"Please select the center! (shouldn't happen)");
				return false;
			}

			this.FormBusy(true);
			var overlayOptions = new DevExpress.XtraSplashScreen.OverlayWindowOptions
			{
				AnimationType = DevExpress.XtraSplashScreen.WaitAnimationType.Default,
				ImageSize = new System.Drawing.Size(64, 64),
				Opacity = 0.8,
				CustomPainter = new CustomOverlayPainter(64)
			};
			IOverlaySplashScreenHandle ovrHandle =
				DevExpress.XtraSplashScreen.SplashScreenManager.ShowOverlayForm(this.layoutControl1, overlayOptions);
			try
			{
				// Which files the mode index requires is decided by the strategy. The DigiNet path
				// is passed as "" when the button Tag holds no string.
				var result = await strategy.ActivateAsync(new LoginActivationRequest(
					this.ucImportXml1.rgMode.SelectedIndex, year, centerInfo, tdsFileName,
					this.ucImportXml1.btnXmlDigiNet.Tag as string ?? ""));

				// Non-null LoadErrors is the only failure result. This return leaves clearing the
				// busy state to BtnActivate_Click.
				if (result.LoadErrors != null)
				{
					var errMsg = string.Join("\n", result.LoadErrors.Take(20).Select(x => x.ToString()));
					if (result.LoadErrors.Count > 20)
					{
						errMsg += "\nstopped, too many errors.";
					}

					MessageBox.Show(errMsg);
					return false;
				}

				// Storage and indicator errors only warn; activation still counts as successful.
				if (result.StorageInitError != null)
				{
					MessageBox.Show(this,
						$"Error initializing local storage!\nWhat you fill in the indicators will not be remembered! Error:\n{result.StorageInitError}",
						"Error initializing local storage!",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				if (result.IndicatorLoadError != null)
				{
					MessageBox.Show(this, $"Failed to load existing indicator data! Error:\n{result.IndicatorLoadError}",
						"Error loading indicators!",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				return true;
			}
			finally
			{
				ovrHandle?.Dispose();
			}
		}


		/// <summary>
		/// Sets the login form SHO debug mode, using the desktop Import XML files
		/// </summary>
		private void SetSHODebugMode(OrganSystem organ)
		{
			// preset organ
			this.ucOrganSelect1.cbOrgans.SelectedIndex = organ.Value;
			CbOrgans_SelectedIndexChanged(this, EventArgs.Empty);

			// preset center
			this.ucCenterSelect1.cbCenters.SelectedIndex = 2;
			CbCenters_SelectedIndexChanged(this, EventArgs.Empty);

			// preset audit year
			this.layoutYear.Enabled = true;

			// preset import option
			this.ucImportXml1.rgMode.SelectedIndex = 0;
			var DesktopFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
			string fileName = "";
			if (organ == OrganSystem.Lunge)
			{
				fileName = System.IO.Path.Combine(DesktopFolderPath, "OncoBox XML Files", "Lunge",
					"expooncobox.xml");
			}
			else if (organ == OrganSystem.Brust)
			{
				fileName = System.IO.Path.Combine(DesktopFolderPath, "OncoBox XML Files", "Brust",
					"26_1_example_brust_patient_data (251110).xml");
			}

			this.ucImportXml1.btnXmlTds.Tag = fileName;
			this.ucImportXml1.btnXmlTds.Text = fileName;

			// preset to click the open button
			this.btnActivate.Visible = true;
		}

		/// <summary>
		/// Item of the center combo box.
		/// </summary>
		private class CenterCbItem
		{
			public CenterInfo Center { get; set; }

			/// <summary>
			/// This is the display text of a combo item: "-" for the placeholder, otherwise the
			/// registration number. For the "not listed" entry that is the localized message text.
			/// </summary>
			public override string ToString()
			{
				if (Center == null)
				{
					return "-";
				}

				return Center.RegistrationNumber;
			}
		}

		#region Designer

		private System.ComponentModel.IContainer components;
		private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
		private DevExpress.XtraLayout.LayoutControl layoutControl_TopHeader;
		private DevExpress.XtraLayout.LayoutControlGroup Root;
		private DevExpress.Utils.Layout.TablePanel tblMainPanel;
		private DevExpress.Utils.Layout.StackPanel stackPanel2;
		private DevExpress.XtraEditors.SimpleButton btnActivate;
		private DevExpress.Utils.Layout.StackPanel stackPanel1;
		private DevExpress.XtraEditors.CheckButton btnLangDE;
		private DevExpress.XtraEditors.CheckButton btnLangEN;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
		/// <summary>
		/// The loading overlay is drawn over this layout control.
		/// </summary>
		private DevExpress.XtraLayout.LayoutControl layoutControl1;
		private UcImportXml ucImportXml1;
		private UcCenterSelect ucCenterSelect1;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		/// <summary>
		/// layoutCenter, layoutImport and layoutYear are the layout items whose Enabled flags
		/// switch the selection steps on and off.
		/// </summary>
		private DevExpress.XtraLayout.LayoutControlItem layoutCenter;
		private DevExpress.XtraLayout.LayoutControlItem layoutImport;
		private DevExpress.XtraEditors.PictureEdit pbLogoRenveren;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
		private UcYearSelect ucYearSelect1;
		private DevExpress.XtraLayout.LayoutControlItem layoutYear;
		private UcOrganSelect ucOrganSelect1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.HyperlinkLabelControl hyperlinkLabelControl1;
		private DevExpress.XtraEditors.LabelControl lblFormTitle;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;

		/// <summary>
		/// components holds defaultLookAndFeel1 and is disposed together with the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the control tree and reads texts, fonts, images and layout from the form's
		/// resources, the same keys LanguageButton_CheckedChanged applies again. btnLangDE.Checked
		/// is set before its CheckedChanged handler is attached, so no language switch runs here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLogin));
			DevExpress.XtraLayout.ColumnDefinition columnDefinition1 = new DevExpress.XtraLayout.ColumnDefinition();
			DevExpress.XtraLayout.ColumnDefinition columnDefinition2 = new DevExpress.XtraLayout.ColumnDefinition();
			DevExpress.XtraLayout.RowDefinition rowDefinition1 = new DevExpress.XtraLayout.RowDefinition();
			this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
			this.layoutControl_TopHeader = new DevExpress.XtraLayout.LayoutControl();
			this.lblFormTitle = new DevExpress.XtraEditors.LabelControl();
			this.pbLogoRenveren = new DevExpress.XtraEditors.PictureEdit();
			this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			this.tblMainPanel = new DevExpress.Utils.Layout.TablePanel();
			this.stackPanel2 = new DevExpress.Utils.Layout.StackPanel();
			this.btnActivate = new DevExpress.XtraEditors.SimpleButton();
			this.stackPanel1 = new DevExpress.Utils.Layout.StackPanel();
			this.btnLangDE = new DevExpress.XtraEditors.CheckButton();
			this.btnLangEN = new DevExpress.XtraEditors.CheckButton();
			this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
			this.ucOrganSelect1 = new UcOrganSelect();
			this.ucYearSelect1 = new UcYearSelect();
			this.ucImportXml1 = new UcImportXml();
			this.ucCenterSelect1 = new UcCenterSelect();
			this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutCenter = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutImport = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutYear = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.hyperlinkLabelControl1 = new DevExpress.XtraEditors.HyperlinkLabelControl();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl_TopHeader)).BeginInit();
			this.layoutControl_TopHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbLogoRenveren.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tblMainPanel)).BeginInit();
			this.tblMainPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.stackPanel2)).BeginInit();
			this.stackPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.stackPanel1)).BeginInit();
			this.stackPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
			this.layoutControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutCenter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutImport)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutYear)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// defaultLookAndFeel1
			// 
			this.defaultLookAndFeel1.LookAndFeel.SkinName = "WXI";
			// 
			// layoutControl_TopHeader
			// 
			this.layoutControl_TopHeader.Controls.Add(this.lblFormTitle);
			this.layoutControl_TopHeader.Controls.Add(this.pbLogoRenveren);
			resources.ApplyResources(this.layoutControl_TopHeader, "layoutControl_TopHeader");
			this.layoutControl_TopHeader.Name = "layoutControl_TopHeader";
			this.layoutControl_TopHeader.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(909, 278, 650, 400);
			this.layoutControl_TopHeader.Root = this.Root;
			// 
			// lblFormTitle
			// 
			this.lblFormTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblFormTitle.Appearance.Font")));
			this.lblFormTitle.Appearance.Options.UseFont = true;
			resources.ApplyResources(this.lblFormTitle, "lblFormTitle");
			this.lblFormTitle.Name = "lblFormTitle";
			this.lblFormTitle.StyleController = this.layoutControl_TopHeader;
			// 
			// pbLogoRenveren
			// 
			resources.ApplyResources(this.pbLogoRenveren, "pbLogoRenveren");
			this.pbLogoRenveren.Name = "pbLogoRenveren";
			this.pbLogoRenveren.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pbLogoRenveren.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
			this.pbLogoRenveren.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
			this.pbLogoRenveren.StyleController = this.layoutControl_TopHeader;
			// 
			// Root
			// 
			this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.Root.GroupBordersVisible = false;
			this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.layoutControlItem4,
			this.layoutControlItem2});
			this.Root.LayoutMode = DevExpress.XtraLayout.Utils.LayoutMode.Table;
			this.Root.Name = "Root";
			columnDefinition1.SizeType = System.Windows.Forms.SizeType.Percent;
			columnDefinition1.Width = 50D;
			columnDefinition2.SizeType = System.Windows.Forms.SizeType.Percent;
			columnDefinition2.Width = 50D;
			this.Root.OptionsTableLayoutGroup.ColumnDefinitions.AddRange(new DevExpress.XtraLayout.ColumnDefinition[] {
			columnDefinition1,
			columnDefinition2});
			rowDefinition1.Height = 100D;
			rowDefinition1.SizeType = System.Windows.Forms.SizeType.Percent;
			this.Root.OptionsTableLayoutGroup.RowDefinitions.AddRange(new DevExpress.XtraLayout.RowDefinition[] {
			rowDefinition1});
			this.Root.Size = new System.Drawing.Size(1065, 56);
			this.Root.TextVisible = false;
			// 
			// layoutControlItem4
			// 
			this.layoutControlItem4.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.layoutControlItem4.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
			this.layoutControlItem4.Control = this.pbLogoRenveren;
			this.layoutControlItem4.Location = new System.Drawing.Point(519, 0);
			this.layoutControlItem4.Name = "layoutControlItem4";
			this.layoutControlItem4.OptionsTableLayoutItem.ColumnIndex = 1;
			this.layoutControlItem4.Size = new System.Drawing.Size(520, 30);
			this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem4.TextVisible = false;
			// 
			// layoutControlItem2
			// 
			this.layoutControlItem2.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
			this.layoutControlItem2.Control = this.lblFormTitle;
			this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem2.Name = "layoutControlItem2";
			this.layoutControlItem2.Size = new System.Drawing.Size(519, 30);
			this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem2.TextVisible = false;
			// 
			// tblMainPanel
			// 
			this.tblMainPanel.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 55F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 55F)});
			this.tblMainPanel.Controls.Add(this.stackPanel2);
			this.tblMainPanel.Controls.Add(this.stackPanel1);
			resources.ApplyResources(this.tblMainPanel, "tblMainPanel");
			this.tblMainPanel.Name = "tblMainPanel";
			this.tblMainPanel.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 120F)});
			// 
			// stackPanel2
			// 
			this.tblMainPanel.SetColumn(this.stackPanel2, 1);
			this.stackPanel2.Controls.Add(this.btnActivate);
			resources.ApplyResources(this.stackPanel2, "stackPanel2");
			this.stackPanel2.Name = "stackPanel2";
			this.tblMainPanel.SetRow(this.stackPanel2, 0);
			// 
			// btnActivate
			// 
			this.btnActivate.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("btnActivate.Appearance.Font")));
			this.btnActivate.Appearance.Options.UseFont = true;
			resources.ApplyResources(this.btnActivate, "btnActivate");
			this.btnActivate.Name = "btnActivate";
			this.btnActivate.Click += new System.EventHandler(this.BtnActivate_Click);
			// 
			// stackPanel1
			// 
			this.tblMainPanel.SetColumn(this.stackPanel1, 0);
			this.stackPanel1.Controls.Add(this.btnLangDE);
			this.stackPanel1.Controls.Add(this.btnLangEN);
			resources.ApplyResources(this.stackPanel1, "stackPanel1");
			this.stackPanel1.Name = "stackPanel1";
			this.tblMainPanel.SetRow(this.stackPanel1, 0);
			// 
			// btnLangDE
			// 
			this.btnLangDE.Checked = true;
			this.btnLangDE.GroupIndex = 1;
			this.btnLangDE.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnLangDE.ImageOptions.Image")));
			resources.ApplyResources(this.btnLangDE, "btnLangDE");
			this.btnLangDE.Name = "btnLangDE";
			this.btnLangDE.CheckedChanged += new System.EventHandler(this.LanguageButton_CheckedChanged);
			// 
			// btnLangEN
			// 
			this.btnLangEN.GroupIndex = 1;
			this.btnLangEN.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnLangEN.ImageOptions.Image")));
			resources.ApplyResources(this.btnLangEN, "btnLangEN");
			this.btnLangEN.Name = "btnLangEN";
			this.btnLangEN.TabStop = false;
			this.btnLangEN.CheckedChanged += new System.EventHandler(this.LanguageButton_CheckedChanged);
			// 
			// layoutControlItem5
			// 
			this.layoutControlItem5.Location = new System.Drawing.Point(0, 276);
			this.layoutControlItem5.Name = "layoutControlItem5";
			this.layoutControlItem5.Size = new System.Drawing.Size(1028, 25);
			this.layoutControlItem5.TextSize = new System.Drawing.Size(50, 20);
			// 
			// layoutControl1
			// 
			this.layoutControl1.Controls.Add(this.ucOrganSelect1);
			this.layoutControl1.Controls.Add(this.ucYearSelect1);
			this.layoutControl1.Controls.Add(this.ucImportXml1);
			this.layoutControl1.Controls.Add(this.ucCenterSelect1);
			resources.ApplyResources(this.layoutControl1, "layoutControl1");
			this.layoutControl1.Name = "layoutControl1";
			this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1270, 355, 650, 400);
			this.layoutControl1.Root = this.layoutControlGroup1;
			// 
			// ucOrganSelect1
			// 
			this.ucOrganSelect1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("ucOrganSelect1.Appearance.Font")));
			this.ucOrganSelect1.Appearance.Options.UseFont = true;
			resources.ApplyResources(this.ucOrganSelect1, "ucOrganSelect1");
			this.ucOrganSelect1.Name = "ucOrganSelect1";
			// 
			// ucYearSelect1
			// 
			resources.ApplyResources(this.ucYearSelect1, "ucYearSelect1");
			this.ucYearSelect1.Name = "ucYearSelect1";
			// 
			// ucImportXml1
			// 
			resources.ApplyResources(this.ucImportXml1, "ucImportXml1");
			this.ucImportXml1.Name = "ucImportXml1";
			// 
			// ucCenterSelect1
			// 
			resources.ApplyResources(this.ucCenterSelect1, "ucCenterSelect1");
			this.ucCenterSelect1.Name = "ucCenterSelect1";
			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.layoutCenter,
			this.layoutImport,
			this.layoutYear,
			this.layoutControlItem1});
			this.layoutControlGroup1.Name = "Root";
			this.layoutControlGroup1.Size = new System.Drawing.Size(1065, 484);
			this.layoutControlGroup1.TextVisible = false;
			// 
			// layoutCenter
			// 
			this.layoutCenter.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.layoutCenter.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
			this.layoutCenter.Control = this.ucCenterSelect1;
			this.layoutCenter.Location = new System.Drawing.Point(0, 116);
			this.layoutCenter.Name = "layoutCenter";
			this.layoutCenter.Size = new System.Drawing.Size(519, 342);
			this.layoutCenter.TextSize = new System.Drawing.Size(0, 0);
			this.layoutCenter.TextVisible = false;
			// 
			// layoutImport
			// 
			this.layoutImport.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.layoutImport.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
			this.layoutImport.Control = this.ucImportXml1;
			this.layoutImport.Location = new System.Drawing.Point(519, 0);
			this.layoutImport.Name = "layoutImport";
			this.layoutImport.Size = new System.Drawing.Size(520, 342);
			this.layoutImport.TextSize = new System.Drawing.Size(0, 0);
			this.layoutImport.TextVisible = false;
			// 
			// layoutYear
			// 
			this.layoutYear.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.layoutYear.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
			this.layoutYear.Control = this.ucYearSelect1;
			this.layoutYear.Location = new System.Drawing.Point(519, 342);
			this.layoutYear.Name = "layoutYear";
			this.layoutYear.Size = new System.Drawing.Size(520, 116);
			this.layoutYear.TextSize = new System.Drawing.Size(0, 0);
			this.layoutYear.TextVisible = false;
			// 
			// layoutControlItem1
			// 
			this.layoutControlItem1.Control = this.ucOrganSelect1;
			this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Size = new System.Drawing.Size(519, 116);
			this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem1.TextVisible = false;
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.hyperlinkLabelControl1);
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.Name = "panelControl1";
			// 
			// hyperlinkLabelControl1
			// 
			this.hyperlinkLabelControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hyperlinkLabelControl1.Appearance.BackColor")));
			this.hyperlinkLabelControl1.Appearance.Options.UseBackColor = true;
			this.hyperlinkLabelControl1.Appearance.Options.UseTextOptions = true;
			this.hyperlinkLabelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.hyperlinkLabelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			resources.ApplyResources(this.hyperlinkLabelControl1, "hyperlinkLabelControl1");
			this.hyperlinkLabelControl1.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.hyperlinkLabelControl1.Name = "hyperlinkLabelControl1";
			this.hyperlinkLabelControl1.Click += new System.EventHandler(this.HyperlinkLabelControl1_Click);
			// 
			// FrmLogin
			// 
			this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("FrmLogin.Appearance.BackColor")));
			this.Appearance.Options.UseBackColor = true;
			this.Appearance.Options.UseFont = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.layoutControl1);
			this.Controls.Add(this.tblMainPanel);
			this.Controls.Add(this.layoutControl_TopHeader);
			this.Controls.Add(this.panelControl1);
			this.DoubleBuffered = true;
			this.FormBorderEffect = DevExpress.XtraEditors.FormBorderEffect.Shadow;
			this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("FrmLogin.IconOptions.Icon")));
			this.Name = "FrmLogin";
			((System.ComponentModel.ISupportInitialize)(this.layoutControl_TopHeader)).EndInit();
			this.layoutControl_TopHeader.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbLogoRenveren.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tblMainPanel)).EndInit();
			this.tblMainPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.stackPanel2)).EndInit();
			this.stackPanel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.stackPanel1)).EndInit();
			this.stackPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
			this.layoutControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutCenter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutImport)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutYear)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion Designer
	}
}

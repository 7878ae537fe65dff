/*
 * Hosts the main MDI window: a ribbon whose buttons open per-organ-system child forms and start
 * the DigiNet and data-sheet exports. The organ system passed to the constructor is stored once in
 * _selectedOrganSystem, and each click handler branches on it to pick the Lunge, Brust, Darm or
 * Prostata variant of a form, doing nothing when no branch matches. Child forms are opened through
 * OpenForm, which keeps one instance per form type and shows a busy overlay over the current child
 * while the new one is built. The data-sheet export runs in three steps: ShowExportFlyout collects
 * and validates input, an organ-specific ExportEB method asks for a path, and
 * WriteAndOpenDataSheet writes and opens the file.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTabbedMdi;
using OncoBox2.Core;
using OncoBox2.Features._Shared.Controls;
using OncoBox2.Features._Shared.LayoutHelpers;
using OncoBox2.Features._Shared.Services;
using OncoBox2.Features.Lunge.DigiNet.Services;
using OncoBox2.Features.Lunge.Export.Models;
using OncoBox2.Features.Lunge.Export.Services;
using OncoBox2.Features.Lunge.Export.UI;
using OncoBox2.Features.Lunge.Indicators.UI;
using MainApp = OncoBox2.Features.Lunge.MainApp;
using OncoBox2.Features.Lunge.Overview.UI;
using OncoBox2.Features.Lunge.TodoList.UI;

namespace OncoBox2.Features._Shared.MainWindow.UI;

public class FrmMain : RibbonForm
{
	/// <summary>
	/// Set once in the constructor; the ribbon handlers, the ribbon customisation and the status
	/// text all branch on it. With the default None, no handler opens anything and the status text
	/// stays empty.
	/// </summary>
	private OrganSystem _selectedOrganSystem = OrganSystem.None;
	/// <summary>
	/// Set to true only by the Zurück handler just before Close; it stays false when the window is
	/// closed any other way.
	/// </summary>
	public bool ShowLoginForm;
	/// <summary>
	/// Non-null only while OpenForm is constructing and showing a new child over an already open
	/// one; it is reset to null right after.
	/// </summary>
	private IOverlaySplashScreenHandle _busyOverlayHandle;
	/// <summary>
	/// Created and released together with _busyOverlayHandle, so both are null between two OpenForm
	/// calls.
	/// </summary>
	private CustomOverlayPainter _overlayPainter;

	private System.ComponentModel.IContainer components;
	private RibbonControl ribbon;
	private RibbonPage ribbonPagePatientenkollektiv;
	private RibbonPageGroup ribbonPageGroup1;
	private RibbonStatusBar ribbonStatusBar;
	private RibbonPage ribbonPageZertifizierung;
	private RibbonPageGroup ribbonPageGroup2;
	private DevExpress.XtraBars.BarButtonItem barButtonOverview;
	private DevExpress.XtraBars.BarButtonItem barButtonTodo;
	private DevExpress.XtraBars.BarButtonItem barButtonCases;
	private DefaultLookAndFeel defaultLookAndFeel1;
	private XtraTabbedMdiManager xtraTabbedMdiManager1;
	private DevExpress.XtraBars.BarButtonItem barButtonBasicData;
	private DevExpress.XtraBars.BarButtonItem barButtonIndicators;
	private DevExpress.XtraBars.BarButtonItem barButtonQualityMatrix;
	private DevExpress.XtraBars.BarStaticItem barBottomRightInfo;
	private DevExpress.XtraBars.BarButtonItem barButtonGoBack;
	private RibbonPageGroup ribbonPageGroup3;
	private DevExpress.XtraBars.BarButtonItem barButtonDiginet;
	private RibbonPage ribbonPageDigiNet;
	private DevExpress.XtraBars.BarButtonItem barButtonGenerateExcel;
	private RibbonPageGroup ribbonPageGroup4;
	private RibbonPage ribbonPageEQ;
	private RibbonPageGroup ribbonPageGroup5;
	private DevExpress.XtraBars.BarButtonItem barButton_EQPerformance;
	private DevExpress.XtraBars.BarButtonItem barButton_EQIndicators;
	private DevExpress.XtraBars.BarButtonItem barButton_EQClinical;
	private DevExpress.XtraBars.BarButtonItem barButtonItem1;

	/// <summary>
	/// Same dispatch as OpenOverviewForm, but on the stored field; because the constructor already
	/// opened the overview, a click normally just re-activates that tab.
	/// </summary>
	private void BarButtonOverview_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
	{
		if (_selectedOrganSystem == OrganSystem.Lunge)
		{
			OpenForm<FrmOverview>();
		}
		else if (_selectedOrganSystem == OrganSystem.Brust)
		{
			OpenForm<Brust.Overview.UI.FrmOverview>();
		}
		else if (_selectedOrganSystem == OrganSystem.Darm)
		{
			OpenForm<Darm.Overview.UI.FrmOverview>();
		}
		else if (_selectedOrganSystem == OrganSystem.Prostata)
		{
			OpenForm<Prostata.Overview.UI.FrmOverview>();
		}
	}

	/// <summary>
	/// Unlike the basic-data, case-list and indicator buttons, this one also has a Prostata form.
	/// </summary>
	private void BarButtonTodo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
	{
		if (_selectedOrganSystem == OrganSystem.Lunge)
		{
			OpenForm<FrmTodoList>();
		}
		else if (_selectedOrganSystem == OrganSystem.Brust)
		{
			OpenForm<Brust.TodoList.UI.FrmTodoList>();
		}
		else if (_selectedOrganSystem == OrganSystem.Darm)
		{
			OpenForm<Darm.TodoList.UI.FrmTodoList>();
		}
		else if (_selectedOrganSystem == OrganSystem.Prostata)
		{
			OpenForm<Prostata.TodoList.UI.FrmTodoList>();
		}
	}
	/// <summary>
	/// Setting ShowLoginForm before closing lets the caller tell a return to the login screen apart
	/// from a normal close.
	/// </summary>
	private void BarButtonGoBack_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
	{
		ShowLoginForm = true;
		Close();
	}

	/// <summary>
	/// Only Lunge, Brust and Darm have a basic-data form; for Prostata or None the click does
	/// nothing.
	/// </summary>
	private void barButtonBasicData_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
	{
		if (_selectedOrganSystem == OrganSystem.Lunge)
		{
			OpenForm<Features.Lunge.BasicData.UI.FrmBasicData>();
		}
		else if (_selectedOrganSystem == OrganSystem.Brust)
		{
			OpenForm<Brust.BasicData.UI.FrmBasicData>();
		}
		else if (_selectedOrganSystem == OrganSystem.Darm)
		{
			OpenForm<Darm.BasicData.UI.FrmBasicData>();
		}
	}

	/// <summary>
	/// Dispatched like the basic-data button: Lunge, Brust and Darm only.
	/// </summary>
	private void BarButtonCases_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
	{
		if (_selectedOrganSystem == OrganSystem.Lunge)
		{
			OpenForm<Features.Lunge.CaseList.UI.FrmCaseList>();
		}
		else if (_selectedOrganSystem == OrganSystem.Brust)
		{
			OpenForm<Brust.CaseList.UI.FrmCaseList>();
		}
		else if (_selectedOrganSystem == OrganSystem.Darm)
		{
			OpenForm<Darm.CaseList.UI.FrmCaseList>();
		}
	}

	private void barButtonIndicators_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
	{
		if (_selectedOrganSystem == OrganSystem.Lunge)
		{
			OpenForm<FrmIndicators>();
		}
		else if (_selectedOrganSystem == OrganSystem.Brust)
		{
			OpenForm<Brust.Indicators.UI.FrmIndicators>();
		}
		else if (_selectedOrganSystem == OrganSystem.Darm)
		{
			OpenForm<Darm.Indicators.UI.FrmIndicators>();
		}
	}

	/// <summary>
	/// Opens the same form types as barButton_EQPerformance_ItemClick, and OpenForm keys on the
	/// full type name, so both buttons lead to one shared tab. For Brust this button is disabled by
	/// CustomizeRibbonPagesBasedOnSelectedModule, so in practice only Lunge and Darm reach it.
	/// </summary>
	private void barButtonQualityMatrix_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
	{
		if (_selectedOrganSystem == OrganSystem.Lunge)
		{
			OpenForm<Features.Lunge.MatrixEQ.EQPerformance.UI.FrmEQPerformance>();
		}
		else if (_selectedOrganSystem == OrganSystem.Brust)
		{
			OpenForm<Brust.MatrixEQ.EQPerformance.UI.FrmEQPerformance>();
		}
		else if (_selectedOrganSystem == OrganSystem.Darm)
		{
			OpenForm<Darm.MatrixEQ.EQPerformance.UI.FrmEQPerformance>();
		}
	}

	private void barButton_EQPerformance_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
	{
		if (_selectedOrganSystem == OrganSystem.Lunge)
		{
			OpenForm<Features.Lunge.MatrixEQ.EQPerformance.UI.FrmEQPerformance>();
		}
		else if (_selectedOrganSystem == OrganSystem.Brust)
		{
			OpenForm<Brust.MatrixEQ.EQPerformance.UI.FrmEQPerformance>();
		}
		else if (_selectedOrganSystem == OrganSystem.Darm)
		{
			OpenForm<Darm.MatrixEQ.EQPerformance.UI.FrmEQPerformance>();
		}
	}

	/// <summary>
	/// The EQ pilot buttons serve Lunge, Brust and Darm; Prostata and None fall through without
	/// opening a form.
	/// </summary>
	private void barButton_EQClinical_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
	{
		if (_selectedOrganSystem == OrganSystem.Lunge)
		{
			OpenForm<Features.Lunge.MatrixEQ.EQClinical.UI.FrmEQClinical>();
		}
		else if (_selectedOrganSystem == OrganSystem.Brust)
		{
			OpenForm<Brust.MatrixEQ.EQClinical.UI.FrmEQClinical>();
		}
		else if (_selectedOrganSystem == OrganSystem.Darm)
		{
			OpenForm<Darm.MatrixEQ.EQClinical.UI.FrmEQClinical>();
		}
	}

	private void barButton_EQIndicators_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
	{
		if (_selectedOrganSystem == OrganSystem.Lunge)
		{
			OpenForm<Features.Lunge.MatrixEQ.EQIndicators.UI.FrmEQIndicators>();
		}
		else if (_selectedOrganSystem == OrganSystem.Brust)
		{
			OpenForm<Brust.MatrixEQ.EQIndicators.UI.FrmEQIndicators>();
		}
		else if (_selectedOrganSystem == OrganSystem.Darm)
		{
			OpenForm<Darm.MatrixEQ.EQIndicators.UI.FrmEQIndicators>();
		}
	}

	/// <summary>
	/// async void because it is an event handler; exceptions from the awaited export land in the
	/// catch below. The DigiNet page is hidden for other organ systems, and this guard returns for
	/// them as well.
	/// </summary>
	private async void BarButtonDiginet_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
	{
		if (_selectedOrganSystem != OrganSystem.Lunge)
		{
			return;
		}

		var dataService = MainApp.Instance.DataService;
		// An empty DigiNet data set ends the export before any file dialog opens, so no empty zip
		// is ever written.
		var amountOfPatientsWithCaseData = dataService.DigiNetData.Count;
		if (amountOfPatientsWithCaseData == 0)
		{
			MessageBox.Show(this,
				"No patient data was loaded from the DigiNet xml file! Did you provide an empty file?!",
				"No patient data",
				MessageBoxButtons.OK,
				MessageBoxIcon.Error);
			return;
		}

		var fileDialog = new FileDialogService();
		// The suggested name combines the organ system, the centre's registration number and a
		// fixed prefix; the user may change it in the save dialog that follows. The data-sheet
		// export passes true and an audit year here instead of false.
		var fileNamePath = fileDialog.SetDefaultFileName(OrganSystem.Lunge, MainApp.Instance.DataService.CenterInfo.RegistrationNumber, "oncobox-diginet-export", false);
		fileNamePath = fileDialog.SaveZipFileDialog(fileNamePath);

		// A cancelled save dialog yields an empty or whitespace path; the export is skipped
		// without a message.
		if (String.IsNullOrWhiteSpace(fileNamePath))
		{
			return;
		}

		try
		{
			this.Cursor = Cursors.WaitCursor;
			// The overlay is disposed by the using block once the await finishes, whether the
			// export succeeds or throws; the catch below then restores the cursor that the try
			// set.
			using (SplashScreenManager.ShowOverlayForm(this, options: new OverlayWindowOptions
			       {
				       AnimationType = WaitAnimationType.Image,
				       ImageSize = new System.Drawing.Size(64, 64),
				       Opacity = 0.8,
				       CustomPainter = new CustomOverlayPainter(64),
			       }))
			{
				{
					var svc = new DigiNetXmlExportService();
					var success = await svc.ExportDigiNet(fileNamePath, dataService);
					// The cursor is reset before the message box opens, while the overlay stays
					// visible until the box is closed and the using block ends.
					this.Cursor = Cursors.Default;
					// The message shows the count returned by the export, not the count of loaded
					// patients checked above.
					MessageBox.Show(this, $"{success} Studienpat. wurden exportiert.", "Datei erstellt!", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}

		}
		catch (Exception ex)
		{
			this.Cursor = Cursors.Default;
			// Interpolating ex calls its ToString, so the message shows the exception type,
			// message and stack trace.
			MessageBox.Show(this,
				$"An unforeseen error has occured:\n{ex}",
				"Error occured",
				MessageBoxButtons.OK,
				MessageBoxIcon.Error);
		}
	}

	/// <summary>
	/// The organ system must be set before the ribbon is customised and the status text is built,
	/// because both branch on it; the overview form is opened last so it appears as the first MDI
	/// tab.
	/// </summary>
	public FrmMain(string appTitle, OrganSystem organ)
	{
		InitializeComponent();
		FormHelper.DisableLayoutsCustomization(this);
		defaultLookAndFeel1.LookAndFeel.SetSkinStyle(SkinStyle.WXICompact);
		Text = appTitle;
		_selectedOrganSystem = organ;
		CustomizeRibbonPagesBasedOnSelectedModule();
		InitBarBottomRightInfo();
		OpenOverviewForm(organ);
	}
	
	/// <summary>
	/// Dispatches on the parameter, which the constructor has already stored in the field with the
	/// same value; None opens no form.
	/// </summary>
	private void OpenOverviewForm(OrganSystem organ)
	{
		if (organ == OrganSystem.Lunge)
		{
			OpenForm<FrmOverview>();
		}
		else if (organ == OrganSystem.Brust)
		{
			OpenForm<Brust.Overview.UI.FrmOverview>();
		}
		else if (organ == OrganSystem.Darm)
		{
			OpenForm<Darm.Overview.UI.FrmOverview>();
		}
		else if (organ == OrganSystem.Prostata)
		{
			OpenForm<Prostata.Overview.UI.FrmOverview>();
		}
	}

	/// <summary>
	/// Hides the whole ERGEBNISQUALITÄT (PILOT) page, and with it all three EQ buttons.
	/// </summary>
	private void HideEQPilot()
	{
		ribbonPageEQ.Visible = false;
	}

	/// <summary>
	/// Runs once from the constructor. For Prostata and None neither matrix branch matches, so the
	/// quality-matrix and EQ Performance buttons keep the state set in InitializeComponent, and
	/// only the DigiNet page is hidden.
	/// </summary>
	private void CustomizeRibbonPagesBasedOnSelectedModule()
	{

		// The caption is set before ShowDigiNetRibbonPage runs, because in DigiNet mode that
		// method overwrites it with the DIGINET variant; reversing the order would lose that.
		var ribbonText = "PATIENTENKOLLEKTIV";
		ribbonPagePatientenkollektiv.Text = ribbonText + Environment.NewLine + "(ZERTIFIZIERUNG)";

		// DigiNet is offered only for Lunge; for every other organ system the page is hidden.
		if (_selectedOrganSystem == OrganSystem.Lunge)
		{
			ShowDigiNetRibbonPage();
		}
		else
		{
			ribbonPageDigiNet.Visible = false;
		}

		// For Lunge and Darm the quality-matrix button opens EQ Performance itself, so the separate
		// EQ Performance button on the pilot page is hidden to avoid a duplicate entry.
		if (_selectedOrganSystem == OrganSystem.Lunge || _selectedOrganSystem == OrganSystem.Darm)
		{
			barButtonQualityMatrix.Enabled = true;
			barButtonQualityMatrix.Caption = "Matrix EQ 2.0" + Environment.NewLine + "(EQ Performance)";
			barButtonQualityMatrix.LargeWidth = 100;
			barButton_EQPerformance.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
		}
		else if (_selectedOrganSystem == OrganSystem.Brust)
		{
			// For Brust the matrix button and the data-sheet export are disabled with a tooltip
			// explaining they are not available; the EQ Performance button stays reachable on the
			// pilot page instead.
			barButtonQualityMatrix.Enabled = false;
			barButtonQualityMatrix.Caption = "Matrix EQ";
			barButtonQualityMatrix.SuperTip = new SuperToolTip();
			barButtonQualityMatrix.SuperTip.Items.Add("Matrix Ergebnisqualität in dieser Version noch nicht verfügbar.");
			barButton_EQPerformance.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
			barButtonGenerateExcel.Enabled = false;
			barButtonGenerateExcel.SuperTip = new SuperToolTip();
			barButtonGenerateExcel.SuperTip.Items.Add("Diese Funktionalität steht in dieser Version noch nicht zur Verfügung.");
		}
	}

	private void ShowDigiNetRibbonPage()
	{
		// The page is made visible first. For any module other than ALVARELZert or DigiNet,
		// neither branch below runs and both pages stay fully enabled, with no hint group.
		ribbonPageDigiNet.Visible = true;
		// Depending on the module chosen at login, the page of the other purpose is greyed out and
		// a red hint group is added telling the user which purpose to pick to use it.
		if (MainApp.Instance.Module == ModuleInfo.ALVARELZert)
		{
			// The existing groups are disabled before the hint group is added, so the new hint
			// group itself stays enabled and readable; each call adds one such group.
			foreach (RibbonPageGroup child in ribbonPageDigiNet.Groups)
			{
				child.Enabled = false;
			}

			var page = new RibbonPageGroup();
			var newLabel = new DevExpress.XtraBars.BarStaticItem();
			newLabel.Caption = "Bitte wählen Sie in der Eingangsmaske den Zweck \"DigiNet\", um das DigiNet-Modul zu nutzen.";
			newLabel.ItemAppearance.Normal.ForeColor = System.Drawing.Color.DarkRed;
			page.ItemLinks.Add(newLabel);
			ribbonPageDigiNet.Groups.Add(page);
		}
		else if (MainApp.Instance.Module == ModuleInfo.DigiNet)
		{
			// In DigiNet mode the Zertifizierung page is greyed out instead, and the first page's
			// caption replaces ZERTIFIZIERUNG with DIGINET.
			var ribbonText = "PATIENTENKOLLEKTIV";
			ribbonPagePatientenkollektiv.Text = ribbonText + Environment.NewLine + "(DIGINET)";
			foreach (RibbonPageGroup child in ribbonPageZertifizierung.Groups)
			{
				child.Enabled = false;
			}
			{
				var page = new RibbonPageGroup();
				{
					var newLabel = new DevExpress.XtraBars.BarStaticItem();
					newLabel.Caption = "Bitte wählen Sie in der Eingangsmaske den Zweck \"DKG-Zert\", um das Zertifizierungsmodul zu nutzen.";
					newLabel.ItemAppearance.Normal.ForeColor = System.Drawing.Color.DarkRed;
					page.ItemLinks.Add(newLabel);
					ribbonPageZertifizierung.Groups.Add(page);
				}
			}
		}
		
	}

	/// <summary>
	/// The new() constraint lets the method construct the form itself, and the Form constraint
	/// allows MdiParent, WindowState and Name to be set on it.
	/// </summary>
	private void OpenForm<T>() where T : System.Windows.Forms.Form, new()
	{
		// Application.OpenForms is looked up by the type's full name, and each new child gets that
		// name as well, so at most one instance per form type is created; clicking the same button
		// again reactivates the existing one. Two types with the same short name (Lunge vs. Brust
		// FrmOverview) stay distinct because the full name includes the namespace.
		string formKey = typeof(T).FullName;
		Form? existingForm = Application.OpenForms[formKey];

		// Form ist bereits geöffnet
		if (existingForm != null)
		{
			// Re-showing and bringing the existing instance to the front activates it; no new
			// instance is built and no overlay is shown on this path.
			existingForm.Show();
			existingForm.BringToFront();
		}
		// Form existiert noch nicht
		else
		{
			// The active child is captured before the new form is shown, because afterwards
			// ActiveMdiChild would already be the new form and the layout suspension and overlay
			// would be tied to the wrong window.
			Form activeChildForm = this.ActiveMdiChild;

			// Wenn Formulare offen sind
			if (activeChildForm != null)
			{
				((Form)activeChildForm).SuspendLayout();
				

				// Guarding on the handle keeps a second overlay from being stacked when an overlay
				// is still up; the handle and painter are reset right after the new child is
				// shown, so each open shows at most one overlay.
				if (_busyOverlayHandle == null)
				{

					_overlayPainter = new CustomOverlayPainter(64);

					// The owner is the current child, so the overlay covers that child rather than
					// the whole main window.
					_busyOverlayHandle = SplashScreenManager.ShowOverlayForm(
						owner: (Control)activeChildForm,
						options: new OverlayWindowOptions
						{
							AnimationType = WaitAnimationType.Image,
							ImageSize     = new System.Drawing.Size(64, 64),
							Opacity       = 0.8,
							CustomPainter = _overlayPainter
						});
				}
			}

			// Setting Name to the key before Show is what makes the lookup above find this form
			// next time; without it the same form type would be opened again on every click.
			T newChildForm = new T();
			// When no child is open yet, as on the constructor's first call, no layout is
			// suspended and no overlay is shown, and the ?. calls below then do nothing.
			newChildForm.MdiParent = this;
			newChildForm.WindowState = FormWindowState.Maximized;
			newChildForm.Name = formKey;
			newChildForm.Show();
			// Layout of the previous child is resumed and the overlay removed only after the new
			// child is visible, so the user sees the busy indicator during the whole construction
			// of the form.
			activeChildForm?.ResumeLayout();
			_busyOverlayHandle?.Dispose();
			_busyOverlayHandle = null;
			_overlayPainter = null;
		}
	}

	/// <summary>
	/// Replaces the designer's sample caption with "registration number / module name", read from
	/// the selected organ system's own MainApp singleton.
	/// </summary>
	private void InitBarBottomRightInfo()
	{
		var text = "";
		if (_selectedOrganSystem == OrganSystem.Lunge)
		{
			// The Lunge and Brust branches read from separate MainApp singletons; for
			// OrganSystem.None the status text stays empty.
			text = MainApp.Instance.DataService.CenterInfo.RegistrationNumber + " / " + MainApp.Instance.Module.Name;
		}
		else if (_selectedOrganSystem == OrganSystem.Brust)
		{
			text = Brust.MainApp.Instance.DataService.CenterInfo.RegistrationNumber + " / " + Brust.MainApp.Instance.Module.Name;
		}
		else if (_selectedOrganSystem == OrganSystem.Darm)
		{
			// Only the Darm branch uses ?.; with a null CenterInfo, concatenation treats the null
			// as empty, so a module named M gives the caption " / M".
			text = Darm.MainApp.Instance.DataService.CenterInfo?.RegistrationNumber + " / " + Darm.MainApp.Instance.Module.Name;
		}
		else if (_selectedOrganSystem == OrganSystem.Prostata)
		{
			text = Prostata.MainApp.Instance.DataService.CenterInfo.RegistrationNumber + " / " + Prostata.MainApp.Instance.Module.Name;
		}
		barBottomRightInfo.Caption = text;
	}

	/// <summary>
	/// Darm and Lunge each use their own export view and export method; any other organ system
	/// returns without showing a flyout.
	/// </summary>
	private void barButtonGenerateExcel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
	{
		if (_selectedOrganSystem == OrganSystem.Darm)
		{
			// IsValid is passed as a method group, so validity is checked each time the flyout
			// tries to close, not once here; using var disposes the view when this branch ends,
			// after its data has been read.
			using var ucExportEBDarm = new Darm.Export.UI.UcExportEBView();
			if (ShowExportFlyout(ucExportEBDarm, ucExportEBDarm.IsValid))
				ExportEBDarm(ucExportEBDarm.GetDSDataFromInterface());
			return;
		}

		if (_selectedOrganSystem != OrganSystem.Lunge)
		{
			return;
		}

		using (var ucExportEB = new UcExportEBView())
		{
			// Data is read from the user control while it is still inside the using block; after
			// disposal it could no longer be queried.
			if (ShowExportFlyout(ucExportEB, ucExportEB.IsValid))
			{
				// Daten holen
				var dataForDataSheet = ucExportEB.GetDSDataFromInterface();

				// EB-Export durchführen
				ExportEBLunge(dataForDataSheet);
			}
		}
	}

	/// <summary>
	/// Shows the export view in a flyout; true when "Export starten" was chosen and the view's input
	/// is valid.
	/// </summary>
	private bool ShowExportFlyout(Control exportView, Func<bool> isValid)
	{
		// The flyout commands only set this flag; FormClosing reads it to tell an export attempt
		// from a cancel.
		bool exportClicked = false;

		// The OK result of "Export starten" is what makes ShowDialog below return OK; "Abbrechen"
		// carries Cancel and clears the flag.
		var flyout = new FlyoutAction()
		{
			Caption="Export Datenblatt",
			Description="",
			Commands = { 
				new FlyoutCommand(()=>true, ()=>exportClicked=true){ Text="Export starten", Result=DialogResult.OK},
				new FlyoutCommand(()=>true, ()=>exportClicked=false) { Text = "Abbrechen", Result=DialogResult.Cancel}
			}
		};

		var properties = new FlyoutProperties()
		{
			Style = FlyoutStyle.Popup
		};
		{
			var fd = new FlyoutDialog(this, flyout, exportView, properties);
			// Cancelling FormClosing when fields are missing keeps the flyout open so the user can
			// correct input instead of losing it.
			fd.FormClosing += (object a, FormClosingEventArgs i) =>
			{
				// Abbruch wurde geklickt? ... oder Export einfach wird versucht
				if (!exportClicked)
					return;

				// In diesem Falle müssen wir prüfen, ob die Felder alle ausgefüllt sind
				if (!isValid())
				{
					// Falls nein, dann zeigen wir den Nutzer, dass wir Felder vermissen
					MessageBox.Show(
						this,
						"Bitte füllen Sie alle Felder aus.",
						"Export Datenblatt",
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning);

						// Und wir brechen das Schließen des Flyouts ab und der Nutzer kann nochmal die Daten eingeben
						i.Cancel = true;
				}
			};

			// ShowDialog is modal, so the method returns only once the flyout has closed. An
			// attempt with invalid input never closes it, so OK here means isValid() returned true
			// at that moment.
			return fd.ShowDialog() == DialogResult.OK;
		}
	}

	/// <summary>
	/// Lunge path: the default name is built from the Lunge centre number and audit year, an Excel
	/// save dialog follows, and a cancelled dialog ends the export without a message.
	/// </summary>
	private void ExportEBLunge(DataSheetExportLunge dsExportData)
	{
		var fileDialog = new FileDialogService();
		var fileNamePath = fileDialog.SetDefaultFileName(OrganSystem.Lunge, MainApp.Instance.DataService.CenterInfo.RegistrationNumber, "ds", true, MainApp.Instance.DataService.AuditYear);
		fileNamePath = fileDialog.SaveExcelFileDialog(fileNamePath);

		if (String.IsNullOrWhiteSpace(fileNamePath))
		{
			return;
		}

		// The lambda captures the chosen path and data, so the writing runs inside
		// WriteAndOpenDataSheet's try block and its failures are reported there.
		WriteAndOpenDataSheet(fileDialog, fileNamePath, () => new ExcelService().ExportEBExcelDE(fileNamePath, dsExportData));
	}

	/// <summary>
	/// Mirrors ExportEBLunge, reading from the Darm MainApp singleton and writing through the Darm
	/// ExcelService.
	/// </summary>
	private void ExportEBDarm(Darm.Export.Models.DataSheetExportDarm dsExportData)
	{
		var fileDialog = new FileDialogService();
		var fileNamePath = fileDialog.SetDefaultFileName(OrganSystem.Darm, Darm.MainApp.Instance.DataService.CenterInfo.RegistrationNumber, "ds", true, Darm.MainApp.Instance.DataService.AuditYear);
		fileNamePath = fileDialog.SaveExcelFileDialog(fileNamePath);

		if (String.IsNullOrWhiteSpace(fileNamePath))
		{
			return;
		}

		WriteAndOpenDataSheet(fileDialog, fileNamePath, () => new Darm.Export.Services.ExcelService().ExportEBExcelDE(fileNamePath, dsExportData));
	}

	/// <summary>
	/// Writes the data sheet and opens it. The cursor is reset whether the export and process
	/// start succeed or fail; a failure is reported to the user.
	/// </summary>
	private void WriteAndOpenDataSheet(FileDialogService fileDialog, string fileNamePath, Action writeDataSheet)
	{
		this.Cursor = Cursors.WaitCursor;
		try
		{
			// The file is opened only if writing succeeded; an exception from either call skips
			// the rest and goes to the error message.
			writeDataSheet();
			fileDialog.StartProcess(fileNamePath);
		}
		catch (Exception ex)
		{
			this.Cursor = Cursors.Default;
			MessageBox.Show(this,
				$"An unforeseen error has occured:\n{ex}",
				"Error occured",
				MessageBoxButtons.OK,
				MessageBoxIcon.Error);
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	/// <summary>
	/// The container also holds the look-and-feel and tabbed MDI manager, which were created with
	/// it in InitializeComponent, so both are disposed here.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Creates every ribbon item and attaches all click handlers; the constructor calls it first
	/// because every later step uses these fields. The status caption and first page text set here
	/// are overwritten in the constructor by InitBarBottomRightInfo and
	/// CustomizeRibbonPagesBasedOnSelectedModule.
	/// </summary>
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
		ribbon = new RibbonControl();
		barButtonOverview = new DevExpress.XtraBars.BarButtonItem();
		barButtonTodo = new DevExpress.XtraBars.BarButtonItem();
		barButtonCases = new DevExpress.XtraBars.BarButtonItem();
		barButtonBasicData = new DevExpress.XtraBars.BarButtonItem();
		barButtonIndicators = new DevExpress.XtraBars.BarButtonItem();
		barButtonQualityMatrix = new DevExpress.XtraBars.BarButtonItem();
		barBottomRightInfo = new DevExpress.XtraBars.BarStaticItem();
		barButtonGoBack = new DevExpress.XtraBars.BarButtonItem();
		barButtonDiginet = new DevExpress.XtraBars.BarButtonItem();
		barButtonGenerateExcel = new DevExpress.XtraBars.BarButtonItem();
		barButton_EQPerformance = new DevExpress.XtraBars.BarButtonItem();
		barButton_EQIndicators = new DevExpress.XtraBars.BarButtonItem();
		barButton_EQClinical = new DevExpress.XtraBars.BarButtonItem();
		ribbonPagePatientenkollektiv = new RibbonPage();
		ribbonPageGroup1 = new RibbonPageGroup();
		ribbonPageZertifizierung = new RibbonPage();
		ribbonPageGroup2 = new RibbonPageGroup();
		ribbonPageGroup4 = new RibbonPageGroup();
		ribbonPageEQ = new RibbonPage();
		ribbonPageGroup5 = new RibbonPageGroup();
		ribbonPageDigiNet = new RibbonPage();
		ribbonPageGroup3 = new RibbonPageGroup();
		ribbonStatusBar = new RibbonStatusBar();
		defaultLookAndFeel1 = new DefaultLookAndFeel(components);
		xtraTabbedMdiManager1 = new XtraTabbedMdiManager(components);
		barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
		((System.ComponentModel.ISupportInitialize)ribbon).BeginInit();
		((System.ComponentModel.ISupportInitialize)xtraTabbedMdiManager1).BeginInit();
		SuspendLayout();
		// 
		// ribbon
		// 
		ribbon.EmptyAreaImageOptions.Image = (System.Drawing.Image)resources.GetObject("ribbon.EmptyAreaImageOptions.Image");
		ribbon.ExpandCollapseItem.Id = 0;
		ribbon.ItemPanelStyle = RibbonItemPanelStyle.Classic;
		ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] { ribbon.ExpandCollapseItem, barButtonOverview, barButtonTodo, barButtonCases, barButtonBasicData, barButtonIndicators, barButtonQualityMatrix, barBottomRightInfo, barButtonGoBack, barButtonDiginet, barButtonGenerateExcel, barButton_EQPerformance, barButton_EQIndicators, barButton_EQClinical });
		ribbon.ItemsVertAlign = VertAlignment.Center;
		ribbon.Location = new System.Drawing.Point(0, 0);
		ribbon.MaxItemId = 18;
		ribbon.Name = "ribbon";
		ribbon.OptionsPageCategories.ShowCaptions = false;
		ribbon.Pages.AddRange(new RibbonPage[] { ribbonPagePatientenkollektiv, ribbonPageZertifizierung, ribbonPageEQ, ribbonPageDigiNet });
		ribbon.RibbonStyle = RibbonControlStyle.Office2019;
		ribbon.ShowApplicationButton = DefaultBoolean.False;
		ribbon.ShowDisplayOptionsMenuButton = DefaultBoolean.False;
		ribbon.ShowExpandCollapseButton = DefaultBoolean.True;
		ribbon.ShowMoreCommandsButton = DefaultBoolean.False;
		ribbon.ShowPageHeadersInFormCaption = DefaultBoolean.False;
		ribbon.ShowToolbarCustomizeItem = false;
		ribbon.Size = new System.Drawing.Size(1018, 177);
		ribbon.StatusBar = ribbonStatusBar;
		ribbon.Toolbar.ShowCustomizeItem = false;
		ribbon.ToolbarLocation = RibbonQuickAccessToolbarLocation.Hidden;
		// 
		// barButtonOverview
		// 
		barButtonOverview.Caption = "Gesamtbetrachtung";
		barButtonOverview.DropDownEnabled = false;
		barButtonOverview.Id = 1;
		barButtonOverview.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("barButtonOverview.ImageOptions.SvgImage");
		barButtonOverview.ItemAppearance.Normal.Options.UseTextOptions = true;
		barButtonOverview.ItemAppearance.Normal.TextOptions.WordWrap = WordWrap.Wrap;
		barButtonOverview.Name = "barButtonOverview";
		barButtonOverview.ItemClick += BarButtonOverview_ItemClick;
		// 
		// barButtonTodo
		// 
		barButtonTodo.Caption = "To-Do-Liste";
		barButtonTodo.Id = 2;
		barButtonTodo.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("barButtonTodo.ImageOptions.SvgImage");
		barButtonTodo.ItemAppearance.Normal.Options.UseTextOptions = true;
		barButtonTodo.ItemAppearance.Normal.TextOptions.WordWrap = WordWrap.Wrap;
		barButtonTodo.Name = "barButtonTodo";
		barButtonTodo.ItemClick += BarButtonTodo_ItemClick;
		// 
		// barButtonCases
		// 
		barButtonCases.Caption = "Fall-Liste";
		barButtonCases.Id = 3;
		barButtonCases.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("barButtonCases.ImageOptions.SvgImage");
		barButtonCases.ItemAppearance.Normal.Options.UseTextOptions = true;
		barButtonCases.ItemAppearance.Normal.TextOptions.WordWrap = WordWrap.Wrap;
		barButtonCases.Name = "barButtonCases";
		barButtonCases.ItemClick += BarButtonCases_ItemClick;
		// 
		// barButtonBasicData
		// 
		barButtonBasicData.Caption = "Basisdaten";
		barButtonBasicData.Id = 8;
		barButtonBasicData.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("barButtonBasicData.ImageOptions.SvgImage");
		barButtonBasicData.ItemAppearance.Normal.Options.UseTextOptions = true;
		barButtonBasicData.ItemAppearance.Normal.TextOptions.WordWrap = WordWrap.Wrap;
		barButtonBasicData.Name = "barButtonBasicData";
		barButtonBasicData.ItemClick += barButtonBasicData_ItemClick;
		// 
		// barButtonIndicators
		// 
		barButtonIndicators.Caption = "Kennzahlenbogen";
		barButtonIndicators.Id = 9;
		barButtonIndicators.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("barButtonIndicators.ImageOptions.SvgImage");
		barButtonIndicators.ItemAppearance.Normal.Options.UseTextOptions = true;
		barButtonIndicators.ItemAppearance.Normal.TextOptions.WordWrap = WordWrap.Wrap;
		barButtonIndicators.Name = "barButtonIndicators";
		barButtonIndicators.ItemClick += barButtonIndicators_ItemClick;
		// 
		// barButtonQualityMatrix
		// 
		barButtonQualityMatrix.Caption = "Matrix EQ 2.0 (EQ Performance)";
		barButtonQualityMatrix.Id = 10;
		barButtonQualityMatrix.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("barButtonQualityMatrix.ImageOptions.SvgImage");
		barButtonQualityMatrix.ItemAppearance.Disabled.Options.UseTextOptions = true;
		barButtonQualityMatrix.ItemAppearance.Disabled.TextOptions.WordWrap = WordWrap.Wrap;
		barButtonQualityMatrix.ItemAppearance.Hovered.Options.UseTextOptions = true;
		barButtonQualityMatrix.ItemAppearance.Hovered.TextOptions.WordWrap = WordWrap.Wrap;
		barButtonQualityMatrix.ItemAppearance.Normal.Options.UseTextOptions = true;
		barButtonQualityMatrix.ItemAppearance.Normal.TextOptions.WordWrap = WordWrap.Wrap;
		barButtonQualityMatrix.ItemAppearance.Pressed.Options.UseTextOptions = true;
		barButtonQualityMatrix.ItemAppearance.Pressed.TextOptions.WordWrap = WordWrap.Wrap;
		barButtonQualityMatrix.Name = "barButtonQualityMatrix";
		barButtonQualityMatrix.ItemClick += barButtonQualityMatrix_ItemClick;
		// 
		// barBottomRightInfo
		// 
		barBottomRightInfo.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
		barBottomRightInfo.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
		barBottomRightInfo.Caption = "# Lunge / ABC-Z000 / DKG-Zert / Kennzahlenjahr 2022 / Auditjahr 2023 ";
		barBottomRightInfo.Id = 11;
		barBottomRightInfo.ItemAppearance.Normal.Options.UseTextOptions = true;
		barBottomRightInfo.ItemAppearance.Normal.TextOptions.Trimming = Trimming.EllipsisCharacter;
		barBottomRightInfo.Name = "barBottomRightInfo";
		barBottomRightInfo.TextAlignment = System.Drawing.StringAlignment.Far;
		barBottomRightInfo.Width = 400;
		// 
		// barButtonGoBack
		// 
		barButtonGoBack.Caption = "Zurück";
		barButtonGoBack.Id = 12;
		barButtonGoBack.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("barButtonGoBack.ImageOptions.SvgImage");
		barButtonGoBack.Name = "barButtonGoBack";
		barButtonGoBack.ItemClick += BarButtonGoBack_ItemClick;
		// 
		// barButtonDiginet
		// 
		barButtonDiginet.AllowHtmlText = DefaultBoolean.True;
		barButtonDiginet.Caption = "DigiNet&nbsp;Export";
		barButtonDiginet.Hint = "Exportiert alle DigiNet relevanten Patienten";
		barButtonDiginet.Id = 13;
		barButtonDiginet.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("barButtonDiginet.ImageOptions.SvgImage");
		barButtonDiginet.Name = "barButtonDiginet";
		barButtonDiginet.ItemClick += BarButtonDiginet_ItemClick;
		// 
		// barButtonGenerateExcel
		// 
		barButtonGenerateExcel.Caption = "Generierung Datenblatt";
		barButtonGenerateExcel.Id = 14;
		barButtonGenerateExcel.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("barButtonGenerateExcel.ImageOptions.Image");
		barButtonGenerateExcel.ImageOptions.LargeImage = (System.Drawing.Image)resources.GetObject("barButtonGenerateExcel.ImageOptions.LargeImage");
		barButtonGenerateExcel.Name = "barButtonGenerateExcel";
		barButtonGenerateExcel.ItemClick += barButtonGenerateExcel_ItemClick;
		// 
		// barButton_EQPerformance
		// 
		barButton_EQPerformance.Caption = "EQ Performance";
		barButton_EQPerformance.Id = 15;
		barButton_EQPerformance.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("barButton_EQPerformance.ImageOptions.SvgImage");
		barButton_EQPerformance.Name = "barButton_EQPerformance";
		barButton_EQPerformance.ItemClick += barButton_EQPerformance_ItemClick;
		// 
		// barButton_EQIndicators
		// 
		barButton_EQIndicators.Caption = "EQ Kennzahlen";
		barButton_EQIndicators.Id = 16;
		barButton_EQIndicators.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("barButton_EQIndicators.ImageOptions.SvgImage");
		barButton_EQIndicators.Name = "barButton_EQIndicators";
		barButton_EQIndicators.ItemClick += barButton_EQIndicators_ItemClick;
		// 
		// barButton_EQClinical
		// 
		barButton_EQClinical.Caption = "EQ Klinisch";
		barButton_EQClinical.Id = 17;
		barButton_EQClinical.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("barButton_EQClinical.ImageOptions.SvgImage");
		barButton_EQClinical.Name = "barButton_EQClinical";
		barButton_EQClinical.ItemClick += barButton_EQClinical_ItemClick;
		// 
		// ribbonPagePatientenkollektiv
		// 
		ribbonPagePatientenkollektiv.Groups.AddRange(new RibbonPageGroup[] { ribbonPageGroup1 });
		ribbonPagePatientenkollektiv.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("ribbonPagePatientenkollektiv.ImageOptions.SvgImage");
		ribbonPagePatientenkollektiv.Name = "ribbonPagePatientenkollektiv";
		ribbonPagePatientenkollektiv.Text = "PATIENTENKOLLEKTIV";
		// 
		// ribbonPageGroup1
		// 
		ribbonPageGroup1.CaptionButtonVisible = DefaultBoolean.False;
		ribbonPageGroup1.ItemLinks.Add(barButtonOverview, true);
		ribbonPageGroup1.ItemLinks.Add(barButtonTodo, true);
		ribbonPageGroup1.ItemLinks.Add(barButtonCases, true);
		ribbonPageGroup1.Name = "ribbonPageGroup1";
		ribbonPageGroup1.Text = "Patientenkollektiv";
		// 
		// ribbonPageZertifizierung
		// 
		ribbonPageZertifizierung.Groups.AddRange(new RibbonPageGroup[] { ribbonPageGroup2, ribbonPageGroup4 });
		ribbonPageZertifizierung.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("ribbonPageZertifizierung.ImageOptions.SvgImage");
		ribbonPageZertifizierung.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
		ribbonPageZertifizierung.Name = "ribbonPageZertifizierung";
		ribbonPageZertifizierung.Text = "ZERTIFIZIERUNG";
		// 
		// ribbonPageGroup2
		// 
		ribbonPageGroup2.ItemLinks.Add(barButtonBasicData);
		ribbonPageGroup2.ItemLinks.Add(barButtonIndicators);
		ribbonPageGroup2.ItemLinks.Add(barButtonQualityMatrix);
		ribbonPageGroup2.Name = "ribbonPageGroup2";
		ribbonPageGroup2.Text = "Zertifizierung";
		// 
		// ribbonPageGroup4
		// 
		ribbonPageGroup4.CaptionButtonVisible = DefaultBoolean.False;
		ribbonPageGroup4.ItemLinks.Add(barButtonGenerateExcel);
		ribbonPageGroup4.Name = "ribbonPageGroup4";
		// 
		// ribbonPageEQ
		// 
		ribbonPageEQ.Groups.AddRange(new RibbonPageGroup[] { ribbonPageGroup5 });
		ribbonPageEQ.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("ribbonPageEQ.ImageOptions.SvgImage");
		ribbonPageEQ.Name = "ribbonPageEQ";
		ribbonPageEQ.Text = "ERGEBNISQUALITÄT (PILOT)";
		// 
		// ribbonPageGroup5
		// 
		ribbonPageGroup5.ItemLinks.Add(barButton_EQPerformance);
		ribbonPageGroup5.ItemLinks.Add(barButton_EQClinical);
		ribbonPageGroup5.ItemLinks.Add(barButton_EQIndicators);
		ribbonPageGroup5.Name = "ribbonPageGroup5";
		ribbonPageGroup5.Text = "Ergebnisqualität (Pilot)";
		// 
		// ribbonPageDigiNet
		// 
		ribbonPageDigiNet.Groups.AddRange(new RibbonPageGroup[] { ribbonPageGroup3 });
		ribbonPageDigiNet.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("ribbonPageDigiNet.ImageOptions.SvgImage");
		ribbonPageDigiNet.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
		ribbonPageDigiNet.Name = "ribbonPageDigiNet";
		ribbonPageDigiNet.Text = " DIGINET";
		// 
		// ribbonPageGroup3
		// 
		ribbonPageGroup3.ItemLinks.Add(barButtonDiginet);
		ribbonPageGroup3.Name = "ribbonPageGroup3";
		ribbonPageGroup3.Text = "DigiNet";
		// 
		// ribbonStatusBar
		// 
		ribbonStatusBar.ItemLinks.Add(barBottomRightInfo);
		ribbonStatusBar.ItemLinks.Add(barButtonGoBack);
		ribbonStatusBar.Location = new System.Drawing.Point(0, 655);
		ribbonStatusBar.Name = "ribbonStatusBar";
		ribbonStatusBar.Ribbon = ribbon;
		ribbonStatusBar.Size = new System.Drawing.Size(1018, 24);
		// 
		// xtraTabbedMdiManager1
		// 
		xtraTabbedMdiManager1.ClosePageButtonShowMode = DevExpress.XtraTab.ClosePageButtonShowMode.InAllTabPageHeaders;
		xtraTabbedMdiManager1.FloatOnDrag = DefaultBoolean.False;
		xtraTabbedMdiManager1.MdiParent = this;
		// 
		// barButtonItem1
		// 
		barButtonItem1.Caption = "Matrix EQ 2.0 (EQ Performance)";
		barButtonItem1.Id = 10;
		barButtonItem1.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("barButtonItem1.ImageOptions.SvgImage");
		barButtonItem1.ItemAppearance.Disabled.Options.UseTextOptions = true;
		barButtonItem1.ItemAppearance.Disabled.TextOptions.WordWrap = WordWrap.Wrap;
		barButtonItem1.ItemAppearance.Hovered.Options.UseTextOptions = true;
		barButtonItem1.ItemAppearance.Hovered.TextOptions.WordWrap = WordWrap.Wrap;
		barButtonItem1.ItemAppearance.Normal.Options.UseTextOptions = true;
		barButtonItem1.ItemAppearance.Normal.TextOptions.WordWrap = WordWrap.Wrap;
		barButtonItem1.ItemAppearance.Pressed.Options.UseTextOptions = true;
		barButtonItem1.ItemAppearance.Pressed.TextOptions.WordWrap = WordWrap.Wrap;
		barButtonItem1.Name = "barButtonItem1";
		// 
		// FrmMain
		// 
		AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		AutoScaleMode = AutoScaleMode.Font;
		ClientSize = new System.Drawing.Size(1018, 679);
		Controls.Add(ribbonStatusBar);
		Controls.Add(ribbon);
		IconOptions.Icon = (System.Drawing.Icon)resources.GetObject("FrmMain.IconOptions.Icon");
		IsMdiContainer = true;
		MinimumSize = new System.Drawing.Size(900, 600);
		Name = "FrmMain";
		Ribbon = ribbon;
		StartPosition = FormStartPosition.CenterScreen;
		StatusBar = ribbonStatusBar;
		Text = "FrmMain";
		WindowState = FormWindowState.Maximized;
		((System.ComponentModel.ISupportInitialize)ribbon).EndInit();
		((System.ComponentModel.ISupportInitialize)xtraTabbedMdiManager1).EndInit();
		ResumeLayout(false);
		PerformLayout();
	}
}

using System.Reflection;
using System.Windows.Forms;
using OncoBox2.Core;
using OncoBox2.Features._Shared.MainWindow.UI;
using OncoBox2.Features._Shared.UI.LoginWindow;
using Xunit;

namespace OncoBox2.Tests.Start;

/// <summary>
/// The login window as a user meets it: organ, centre and file chosen in its controls, then
/// "Aktivieren", which loads the file and opens the main window with the organ's overview; its
/// buttons open the organ's other screens, and "Zurück" leads back to the login window.
/// </summary>
public class LoginWindowTests
{
	private const BindingFlags Instance = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

	private static T Member<T>(object owner, string name) =>
		(T)(owner.GetType().GetField(name, Instance)?.GetValue(owner) ?? owner.GetType().GetProperty(name, Instance)!.GetValue(owner)!);

	private static void Set(object owner, string name, object? value) => owner.GetType().GetProperty(name, Instance)!.SetValue(owner, value);

	/// <summary>
	/// Runs the window's awaited continuations on this thread when the test pumps it. Mono's
	/// WindowsFormsSynchronizationContext posts to the thread that first used it, which may be
	/// another test's.
	/// </summary>
	private sealed class PumpedContext : SynchronizationContext
	{
		private readonly System.Collections.Concurrent.ConcurrentQueue<(SendOrPostCallback Callback, object? State)> _queue = new();

		public override void Post(SendOrPostCallback d, object? state) => _queue.Enqueue((d, state));

		public void RunPending()
		{
			while (_queue.TryDequeue(out var item))
				item.Callback(item.State);
		}
	}

	[Fact]
	public void OrganNamesMapToTheirOrgans()
	{
		var map = typeof(FrmLogin).GetMethod("GetSelectedOrganFromString", BindingFlags.Static | BindingFlags.NonPublic)!;
		OrganSystem Map(string text) => (OrganSystem)map.Invoke(null, [text])!;

		Assert.Equal(OrganSystem.Lunge, Map("Lunge"));
		Assert.Equal(OrganSystem.Lunge, Map("Lung"));
		Assert.Equal(OrganSystem.Brust, Map("Breast"));
		Assert.Equal(OrganSystem.Darm, Map("Darm"));
		Assert.Equal(OrganSystem.Prostata, Map("Prostata"));
		Assert.Equal(OrganSystem.None, Map("-"));
		Assert.Equal(OrganSystem.None, Map("Niere"));
	}

	[Theory]
	[InlineData(1, "Lunge/tds_valid.xml", "OncoBox2.Features.Lunge.Overview.UI.FrmOverview", 8)]
	[InlineData(2, "Brust/tds_brust.xml", "OncoBox2.Features.Brust.Overview.UI.FrmOverview", 8)]
	[InlineData(3, "Darm/tds_darm.xml", "OncoBox2.Features.Darm.Overview.UI.FrmOverview", 8)]
	[InlineData(4, "Prostata/sample.xml", "OncoBox2.Features.Prostata.Overview.UI.FrmOverview", 2)]
	public void ActivateOpensTheMainWindowWithTheOrgansScreens(int organ, string file, string overviewType, int screenCount)
	{
		var configHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
		var storage = Path.Combine(Path.GetTempPath(), "obx2-login-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", storage);
		var context = SynchronizationContext.Current;
		var autoInstall = WindowsFormsSynchronizationContext.AutoInstall;
		WindowsFormsSynchronizationContext.AutoInstall = false;
		var pumped = new PumpedContext();
		SynchronizationContext.SetSynchronizationContext(pumped);
		var opened = new List<string>();
		var screens = 0;
		var dialogs = new List<string>();
		try
		{
			using var login = new FrmLogin();
			login.Show();
			Set(Member<object>(Member<object>(login, "ucOrganSelect1"), "cbOrgans"), "SelectedIndex", organ);
			Set(Member<object>(Member<object>(login, "ucCenterSelect1"), "cbCenters"), "SelectedIndex", 1);
			// What the file button does once its dialog returns the chosen file.
			var import = Member<object>(login, "ucImportXml1");
			Member<Control>(import, "btnXmlTds").Tag = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", file);
			import.GetType().GetMethod("UpdateState", Instance)!.Invoke(import, []);
			Application.DoEvents();
			Assert.True(Member<Control>(login, "btnActivate").Visible);

			// The main window is modal: note the screen it opens with, open the others through its
			// buttons, then go back with "Zurück"; a message box (an error) is noted and closed.
			using var watcher = new System.Windows.Forms.Timer { Interval = 100 };
			watcher.Tick += (_, _) =>
			{
				foreach (var form in Application.OpenForms.Cast<Form>().ToList())
				{
					if (form is FrmMain main && main.Visible && main.MdiChildren.Length > 0)
					{
						opened.AddRange(main.MdiChildren.Select(c => c.GetType().FullName!));
						foreach (var button in new[] { "barButtonTodo", "barButtonCases", "barButtonBasicData", "barButtonIndicators", "barButton_EQPerformance", "barButton_EQClinical", "barButton_EQIndicators" })
							Member<DevExpress.XtraBars.BarButtonItem>(main, button).PerformClick();
						screens = main.MdiChildren.Length;
						Member<DevExpress.XtraBars.BarButtonItem>(main, "barButtonGoBack").PerformClick();
					}
					else if (form != login && form is not FrmMain && form.Modal)
					{
						dialogs.Add(string.Join(" ", form.Controls.Cast<Control>().Select(c => c.Text)));
						form.Close();
					}
				}
			};
			watcher.Start();
			typeof(FrmLogin).GetMethod("BtnActivate_Click", Instance)!.Invoke(login, [login, EventArgs.Empty]);
			var deadline = DateTime.Now.AddSeconds(60);
			while (!login.IsDisposed && opened.Count == 0 && dialogs.Count == 0 && DateTime.Now < deadline)
			{
				pumped.RunPending();
				Application.DoEvents();
				Thread.Sleep(20);
			}
			for (var i = 0; i < 20; i++)
			{
				pumped.RunPending();
				Application.DoEvents();
				Thread.Sleep(10);
			}
			Assert.True(login.Visible, "the login window shows again after Zurück");
		}
		finally
		{
			SynchronizationContext.SetSynchronizationContext(context);
			WindowsFormsSynchronizationContext.AutoInstall = autoInstall;
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", configHome);
			if (Directory.Exists(storage))
				Directory.Delete(storage, true);
		}

		Assert.Empty(dialogs);
		Assert.Equal([overviewType], opened);
		Assert.Equal(screenCount, screens);
	}
}

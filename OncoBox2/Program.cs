using System.Globalization;
using System.Threading;
using OncoBox2.Features._Shared.Services;
using OncoBox2.Features._Shared.UI.LoginWindow;

namespace OncoBox2
{
	internal static class Program
	{
		/// <summary>
		/// One instance per user: takes the lock, sets the German culture the login window
		/// expects, shows the login window and releases the lock on the UI thread at the end.
		/// </summary>
		[STAThread]
		private static void Main()
		{
			using var instanceLock = InstanceLock.Aquire("OncoBox2");
			if (!instanceLock.IsLockAcquired)
			{
				MessageBox.Show("OncoBox2 is already running.", "OncoBox2", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			var culture = new CultureInfo("de-DE");
			CultureInfo.CurrentCulture = culture;
			CultureInfo.CurrentUICulture = culture;
			CultureInfo.DefaultThreadCurrentCulture = culture;
			CultureInfo.DefaultThreadCurrentUICulture = culture;

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			// BtnActivate_Click is async void: what it throws arrives here instead of ending the program.
			Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
			Application.ThreadException += (_, e) =>
				MessageBox.Show(e.Exception.ToString(), "OncoBox2", MessageBoxButtons.OK, MessageBoxIcon.Error);

			Application.Run(new FrmLogin());
		}
	}
}

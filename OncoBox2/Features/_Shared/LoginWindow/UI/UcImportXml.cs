/*
 * Login-window control for choosing the import files. It has a mode radio group that is rebuilt
 * for each organ, and file buttons that keep the chosen path in Tag. OrganSelected resets the mode
 * to index 0 and clears both paths. Choosing a file or a mode calls UpdateState, which shows the
 * DigiNet row only when it is needed and raises StateChanged so the host can ask CanContinue.
 */
using DevExpress.XtraEditors;
using OncoBox2.Core;

namespace OncoBox2.Features._Shared.LoginWindow.UI
{
	/// <summary>
	/// File choice of the login window. rgMode index 0 is the certification module; index 1 is
	/// DigiNet for Lunge (which also needs the DigiNet file) and EDIUM for Darm. The chosen paths
	/// are kept in the buttons' Tag.
	/// </summary>
	public class UcImportXml : XtraUserControl
	{
		/// <summary>
		/// Starts as None, for which CanContinue is false whatever files are chosen.
		/// </summary>
		private OrganSystem _organ = OrganSystem.None;

		/// <summary>
		/// Raised whenever the mode or a chosen file changes.
		/// </summary>
		public event EventHandler? StateChanged;

		public UcImportXml()
		{
			this.InitializeComponent();
			this.OrganSelected(OrganSystem.None);
			this.LanguageChanged();
		}

		public void LanguageChanged()
		{
			bool german = LanguageHelper.GetCurrentLanguage() == Language.German;
			this.lblTds.Text = german ? "TDS-Datei (XML)" : "TDS file (XML)";
			this.lblDigiNet.Text = german ? "DigiNet-Datei (XML)" : "DigiNet file (XML)";
			ShowFile(this.btnXmlTds);
			ShowFile(this.btnXmlDigiNet);
		}

		/// <summary>
		/// Offers the modes of the organ and drops the files chosen before.
		/// </summary>
		public void OrganSelected(OrganSystem organ)
		{
			_organ = organ;
			this.rgMode.Properties.Items.Clear();
			this.rgMode.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(0, ModuleInfo.ALVARELZert.Name));
			// Only Lunge and Darm get a second mode, at value 1; every other organ offers only the
			// certification module.
			if (organ == OrganSystem.Lunge)
				this.rgMode.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(1, ModuleInfo.DigiNet.Name));
			else if (organ == OrganSystem.Darm)
				this.rgMode.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(1, ModuleInfo.EDIUM.Name));
			this.rgMode.SelectedIndex = 0;

			this.btnXmlTds.Tag = null;
			this.btnXmlDigiNet.Tag = null;
			// Redraws both buttons with the choose-file text, since their paths were just cleared.
			this.LanguageChanged();
			this.UpdateState();
		}

		/// <summary>
		/// True when the files the chosen mode needs are chosen.
		/// </summary>
		public bool CanContinue()
		{
			if (_organ == OrganSystem.None || string.IsNullOrEmpty(this.btnXmlTds.Tag as string))
				return false;
			// Example: Lunge in mode 1 with only a TDS path gives false, while Darm in mode 1
			// needs just the TDS file.
			return !NeedsDigiNetFile() || !string.IsNullOrEmpty(this.btnXmlDigiNet.Tag as string);
		}

		private bool NeedsDigiNetFile() => _organ == OrganSystem.Lunge && this.rgMode.SelectedIndex == 1;

		private void UpdateState()
		{
			this.lblDigiNet.Visible = this.btnXmlDigiNet.Visible = NeedsDigiNetFile();
			StateChanged?.Invoke(this, EventArgs.Empty);
		}

		private static void ShowFile(SimpleButton button)
		{
			var path = button.Tag as string;
			// Shows only the file name; the full path stays in Tag.
			button.Text = string.IsNullOrEmpty(path) ? Messages.UcImportXml_ChooseFile : Path.GetFileName(path);
		}

		private void BtnXml_Click(object sender, EventArgs e)
		{
			var button = (SimpleButton)sender;
			// CheckFileExists makes the dialog refuse paths that do not exist.
			using var dialog = new OpenFileDialog { Filter = "XML (*.xml)|*.xml|*.*|*.*", CheckFileExists = true };
			// Cancelling keeps the earlier choice and raises no StateChanged.
			if (dialog.ShowDialog(this) != DialogResult.OK)
				return;
			button.Tag = dialog.FileName;
			ShowFile(button);
			this.UpdateState();
		}

		private void RgMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.UpdateState();
		}

		#region Designer

		public RadioGroup rgMode;
		private LabelControl lblTds;
		public SimpleButton btnXmlTds;
		private LabelControl lblDigiNet;
		public SimpleButton btnXmlDigiNet;

		private void InitializeComponent()
		{
			this.rgMode = new RadioGroup();
			this.lblTds = new LabelControl();
			this.btnXmlTds = new SimpleButton();
			this.lblDigiNet = new LabelControl();
			this.btnXmlDigiNet = new SimpleButton();
			this.SuspendLayout();
			this.rgMode.Location = new System.Drawing.Point(10, 10);
			this.rgMode.Name = "rgMode";
			this.rgMode.Size = new System.Drawing.Size(300, 60);
			this.rgMode.SelectedIndexChanged += this.RgMode_SelectedIndexChanged;
			this.lblTds.Location = new System.Drawing.Point(10, 80);
			this.lblTds.Name = "lblTds";
			this.btnXmlTds.Location = new System.Drawing.Point(10, 100);
			this.btnXmlTds.Name = "btnXmlTds";
			this.btnXmlTds.Size = new System.Drawing.Size(300, 28);
			this.btnXmlTds.Click += this.BtnXml_Click;
			this.lblDigiNet.Location = new System.Drawing.Point(10, 140);
			this.lblDigiNet.Name = "lblDigiNet";
			this.btnXmlDigiNet.Location = new System.Drawing.Point(10, 160);
			this.btnXmlDigiNet.Name = "btnXmlDigiNet";
			this.btnXmlDigiNet.Size = new System.Drawing.Size(300, 28);
			this.btnXmlDigiNet.Click += this.BtnXml_Click;
			this.Controls.Add(this.rgMode);
			this.Controls.Add(this.lblTds);
			this.Controls.Add(this.btnXmlTds);
			this.Controls.Add(this.lblDigiNet);
			this.Controls.Add(this.btnXmlDigiNet);
			this.Name = "UcImportXml";
			this.Size = new System.Drawing.Size(330, 200);
			this.ResumeLayout(false);
		}

		#endregion Designer
	}
}

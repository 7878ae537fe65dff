/*
 * Login-window control for the centre: a combo box it does not fill itself, a caption, and an info
 * label with the chosen centre's name and location on two lines. SetCenterInfo stores the
 * CenterInfo in Tag and ShowCenterInfo reads it back from there, so a language change redraws from
 * Tag.
 */
using DevExpress.XtraEditors;
using OncoBox2.Core;

namespace OncoBox2.Features._Shared.LoginWindow.UI
{
	/// <summary>
	/// Centre choice of the login window. The chosen centre is kept in Tag, where activation
	/// reads it.
	/// </summary>
	public class UcCenterSelect : XtraUserControl
	{
		public UcCenterSelect()
		{
			this.InitializeComponent();
			this.LanguageChanged();
		}

		public void LanguageChanged()
		{
			bool german = LanguageHelper.GetCurrentLanguage() == Language.German;
			this.lblCenter.Text = german ? "Zentrum (Registriernummer)" : "Center (registration number)";
			this.ShowCenterInfo();
		}

		/// <summary>
		/// Keeps the centre (null for none) and shows its name and location.
		/// </summary>
		public void SetCenterInfo(CenterInfo? centerInfo)
		{
			this.Tag = centerInfo;
			this.ShowCenterInfo();
		}

		private void ShowCenterInfo()
		{
			var center = this.Tag as CenterInfo;
			// Anything in Tag that is not a CenterInfo shows as empty text.
			this.lblCenterInfo.Text = center == null ? "" : center.Center + "\n" + center.LocationOrClinic;
		}

		#region Designer

		private LabelControl lblCenter;
		private LabelControl lblCenterInfo;
		public ComboBoxEdit cbCenters;

		private void InitializeComponent()
		{
			this.lblCenter = new LabelControl();
			this.cbCenters = new ComboBoxEdit();
			this.lblCenterInfo = new LabelControl();
			this.SuspendLayout();
			this.lblCenter.Location = new System.Drawing.Point(10, 10);
			this.lblCenter.Name = "lblCenter";
			this.cbCenters.Location = new System.Drawing.Point(10, 35);
			this.cbCenters.Name = "cbCenters";
			this.cbCenters.Size = new System.Drawing.Size(300, 24);
			this.cbCenters.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.lblCenterInfo.Location = new System.Drawing.Point(10, 70);
			this.lblCenterInfo.Name = "lblCenterInfo";
			this.lblCenterInfo.Size = new System.Drawing.Size(300, 40);
			this.Controls.Add(this.lblCenter);
			this.Controls.Add(this.cbCenters);
			this.Controls.Add(this.lblCenterInfo);
			this.Name = "UcCenterSelect";
			this.Size = new System.Drawing.Size(330, 120);
			this.ResumeLayout(false);
		}

		#endregion Designer
	}
}

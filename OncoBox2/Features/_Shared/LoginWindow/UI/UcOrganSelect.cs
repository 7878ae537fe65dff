/*
 * Login-window control listing the organs in ascending OrganSystem value, with None shown as "-"
 * and selected at start.
 */
using DevExpress.XtraEditors;
using OncoBox2.Core;

namespace OncoBox2.Features._Shared.LoginWindow.UI
{
	/// <summary>
	/// Organ choice of the login window. The items are the organ names in OrganSystem value order
	/// ("-" first), so an item's index is the organ's value.
	/// </summary>
	public class UcOrganSelect : XtraUserControl
	{
		public UcOrganSelect()
		{
			this.InitializeComponent();
			// An item's index equals the organ's value only while the values run 0, 1, 2 and so on
			// without gaps.
			foreach (var organ in OrganSystem.List.OrderBy(o => o.Value))
			{
				this.cbOrgans.Properties.Items.Add(organ == OrganSystem.None ? "-" : organ.Name);
			}
			this.cbOrgans.SelectedIndex = 0;
			this.LanguageChanged();
		}

		public void LanguageChanged()
		{
			this.lblOrgan.Text = LanguageHelper.GetCurrentLanguage() == Language.German ? "Organ wählen" : "Choose organ";
		}

		#region Designer

		private LabelControl lblOrgan;
		public ComboBoxEdit cbOrgans;

		private void InitializeComponent()
		{
			this.lblOrgan = new LabelControl();
			this.cbOrgans = new ComboBoxEdit();
			this.SuspendLayout();
			this.lblOrgan.Location = new System.Drawing.Point(10, 10);
			this.lblOrgan.Name = "lblOrgan";
			this.cbOrgans.Location = new System.Drawing.Point(10, 35);
			this.cbOrgans.Name = "cbOrgans";
			this.cbOrgans.Size = new System.Drawing.Size(300, 24);
			this.cbOrgans.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.Controls.Add(this.lblOrgan);
			this.Controls.Add(this.cbOrgans);
			this.Name = "UcOrganSelect";
			this.Size = new System.Drawing.Size(330, 80);
			this.ResumeLayout(false);
		}

		#endregion Designer
	}
}

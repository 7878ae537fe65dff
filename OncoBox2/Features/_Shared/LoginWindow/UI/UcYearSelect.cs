/*
 * Login-window control for the audit year: a "-" placeholder and one YearSelection for
 * AppConstants.AuditYear, with the year selected at start.
 */
using DevExpress.XtraEditors;
using OncoBox2.Core;

namespace OncoBox2.Features._Shared.LoginWindow.UI
{
	/// <summary>
	/// Audit year choice of the login window. Index 0 is the placeholder, the last item the
	/// current audit year.
	/// </summary>
	public class UcYearSelect : XtraUserControl
	{
		/// <summary>
		/// Item of the year combo box.
		/// </summary>
		public class YearSelection
		{
			public int AuditYear { get; set; }

			/// <summary>
			/// This is the text the combo box shows for the item, for example 2024.
			/// </summary>
			public override string ToString() => AuditYear.ToString();
		}

		public UcYearSelect()
		{
			this.InitializeComponent();
			this.cbYear.Properties.Items.Add("-");
			this.cbYear.Properties.Items.Add(new YearSelection { AuditYear = AppConstants.AuditYear });
			// With the two items this selects index 1, the audit year; it still picks the last
			// item if more years are added before it.
			this.cbYear.SelectedIndex = this.cbYear.Properties.Items.Count - 1;
			this.LanguageChanged();
		}

		public void LanguageChanged()
		{
			this.lblYear.Text = LanguageHelper.GetCurrentLanguage() == Language.German ? "Auditjahr" : "Audit year";
		}

		#region Designer

		private LabelControl lblYear;
		public ComboBoxEdit cbYear;

		private void InitializeComponent()
		{
			this.lblYear = new LabelControl();
			this.cbYear = new ComboBoxEdit();
			this.SuspendLayout();
			this.lblYear.Location = new System.Drawing.Point(10, 10);
			this.lblYear.Name = "lblYear";
			this.cbYear.Location = new System.Drawing.Point(10, 35);
			this.cbYear.Name = "cbYear";
			this.cbYear.Size = new System.Drawing.Size(150, 24);
			this.cbYear.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.Controls.Add(this.lblYear);
			this.Controls.Add(this.cbYear);
			this.Name = "UcYearSelect";
			this.Size = new System.Drawing.Size(330, 80);
			this.ResumeLayout(false);
		}

		#endregion Designer
	}
}

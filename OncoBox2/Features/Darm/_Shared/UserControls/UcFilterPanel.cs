using System.Reflection;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace OncoBox2.Features.Darm._Shared.UserControls
{
	/// <summary>
	/// Filter bar of the Darm screens: one editor per settable property of a FilterSettings record
	/// (a date edit for DateTime, a check box for bool, a text box for int), the buttons
	/// "Anwenden" and "Zurücksetzen" and the case counts of the last update. The editors write
	/// straight into the record when "Anwenden" is clicked.
	/// </summary>
	public class UcFilterPanel : XtraUserControl
	{
		private readonly object _filter;
		private readonly int _indicatorYear;
		private readonly Dictionary<PropertyInfo, Control> _editors = new();
		private readonly FlowLayoutPanel _flow;
		private readonly LabelControl _lblCounts;

		/// <summary>The captions of the filter properties, as the other organs' filter bars word them.</summary>
		private static readonly Dictionary<string, string> Captions = new()
		{
			["FromDate"] = "Falldatum von", ["ToDate"] = "bis", ["ShowCasesWithoutDate"] = "Fälle ohne Datum",
			["UsePrimaryCase"] = "Primärfälle", ["ShowPrimaryCases"] = "Primärfälle",
			["UseNonPrimaryCase"] = "Nicht-Primärfälle", ["ShowNonPrimaryCases"] = "Nicht-Primärfälle",
			["ShowNotRelevant"] = "Fälle ohne Relevanz", ["ShowUsableCases"] = "verwertbare Fälle", ["ShowNonUsableCases"] = "nicht verwertbare Fälle",
			["UseUICC_I"] = "UICC I", ["UseUICC_II"] = "UICC II", ["UseUICC_III"] = "UICC III", ["UseUICC_IV"] = "UICC IV", ["UseUICC_Other"] = "UICC nicht zuzuordnen",
			["UsePreExistingCancerYes"] = "Krebsvorerkrankung ja", ["UsePreExistingCancerNo"] = "Krebsvorerkrankung nein",
			["AgeFrom"] = "Alter von", ["AgeTo"] = "bis",
			["OnlyDocumentationDone"] = "Nur abgeschlossene Dokumentation", ["ShowOnlyDocumentationDone"] = "Nur abgeschlossene Dokumentation",
		};

		/// <summary>Raised after the editors were written into the filter.</summary>
		public event EventHandler? FilterApplied;

		public UcFilterPanel(object filter, int indicatorYear)
		{
			_filter = filter;
			_indicatorYear = indicatorYear;

			_flow = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, WrapContents = true, Padding = new Padding(4) };
			foreach (var property in filter.GetType().GetProperties().Where(p => p.CanRead && p.CanWrite && p.GetSetMethod() != null))
			{
				Control? editor = property.PropertyType == typeof(DateTime) ? new DateEdit { Width = 110 }
					: property.PropertyType == typeof(bool) ? new CheckEdit { Text = Captions.GetValueOrDefault(property.Name, property.Name), AutoSize = true }
					: property.PropertyType == typeof(int) ? new TextEdit { Width = 50 }
					: null;
				if (editor == null)
					continue;
				editor.Name = property.Name;
				if (editor is not CheckEdit)
					_flow.Controls.Add(new LabelControl { Text = Captions.GetValueOrDefault(property.Name, property.Name), AutoSize = true, Padding = new Padding(0, 6, 0, 0) });
				_flow.Controls.Add(editor);
				_editors.Add(property, editor);
			}

			var btnApply = new SimpleButton { Name = "btnApply", Text = "Anwenden", AutoSize = true };
			btnApply.Click += (_, _) => ApplyFilter();
			var btnReset = new SimpleButton { Name = "btnReset", Text = "Zurücksetzen", AutoSize = true };
			btnReset.Click += (_, _) => ResetFilter();
			_lblCounts = new LabelControl { Name = "lblCounts", AutoSize = true, Padding = new Padding(8, 6, 0, 0) };
			_flow.Controls.Add(btnApply);
			_flow.Controls.Add(btnReset);
			_flow.Controls.Add(_lblCounts);

			Controls.Add(_flow);
			Dock = DockStyle.Top;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			LoadEditors();
		}

		public void SetCounts(int totalCases, int matchingCases, int matchingPatients)
		{
			_lblCounts.Text = $"Fälle gesamt: {totalCases}   passende Fälle: {matchingCases}   Patienten: {matchingPatients}";
		}

		/// <summary>Writes the editors into the filter and raises FilterApplied.</summary>
		public void ApplyFilter()
		{
			foreach (var pair in _editors)
			{
				switch (pair.Value)
				{
					case DateEdit date:
						pair.Key.SetValue(_filter, date.DateTime);
						break;
					case CheckEdit check:
						pair.Key.SetValue(_filter, check.Checked);
						break;
					case TextEdit text when int.TryParse(text.Text, out var number):
						pair.Key.SetValue(_filter, number);
						break;
				}
			}
			FilterApplied?.Invoke(this, EventArgs.Empty);
		}

		private void ResetFilter()
		{
			_filter.GetType().GetMethod("Reset", [typeof(int)])?.Invoke(_filter, [_indicatorYear]);
			LoadEditors();
			ApplyFilter();
		}

		private void LoadEditors()
		{
			foreach (var pair in _editors)
			{
				var value = pair.Key.GetValue(_filter);
				switch (pair.Value)
				{
					case DateEdit date:
						date.DateTime = (DateTime)value!;
						break;
					case CheckEdit check:
						check.Checked = (bool)value!;
						break;
					case TextEdit text:
						text.Text = value?.ToString();
						break;
				}
			}
		}

		/// <summary>Shows only the given fields, with their captions, in this order.</summary>
		public static void SetColumns(GridView view, params (string FieldName, string Caption)[] columns)
		{
			view.Columns.Clear();
			for (int i = 0; i < columns.Length; i++)
			{
				view.Columns.Add(new GridColumn { FieldName = columns[i].FieldName, Caption = columns[i].Caption, Visible = true, VisibleIndex = i });
			}
			view.OptionsBehavior.Editable = false;
		}
	}
}

/*
 * Holds a few case facts as a mutable record: the pre- and post-operative tumor category on the
 * fixed TumorCategory scale, a non-small-cell flag and two non-primary flags. There is no logic
 * here. The parameterless constructor leaves both categories at None and every flag false, and C#
 * uses the protected copy constructor for with-expressions.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;
using OncoBox2.Xml.Lunge.Fields.Patient.Fall.Diagnose;
using static OncoBox2.Xml.Lunge.OncoBoxLungePatientFallDiagnose;

using Microsoft.VisualBasic;

namespace OncoBox2.Features.Lunge._Shared.Models
{
	public record CaseBasicData
	{
		#region Public enums
		
		#region TumorCategory

		public enum TumorCategory
		{
			/// <summary>
			/// None is the first member and so the enum's default value, which both category
			/// properties hold until they are set.
			/// </summary>
			None,
			IA, IB, IIA, IIB, IIIA, IIIB, IIIC, IVA, IVB
		}

		#endregion

		#endregion

		#region Public props

		#region PreopTumorCategory
		
		public TumorCategory PreopTumorCategory { get; set; }

		#endregion

		#region PostopTumorCategory

		public TumorCategory PostopTumorCategory { get; set; }

		#endregion

		#region IsNonSmallCellTumor

		public bool IsNonSmallCellTumor { get; set; }

		#endregion

		#region NonPrimary props

		#region IsNonPrimaryOperative
		
		public bool IsNonPrimaryOperative { get; set; }

		#endregion

		#region IsNonPrimaryNonOperative

		public bool IsNonPrimaryNonOperative { get; set; }

		#endregion

		#endregion

		#endregion

		#region Constructors

		#region Default Constructor

		public CaseBasicData()
		{
		}

		#endregion

		#region Copy Constructor

		/// <summary>
		/// Copies each of the five properties by hand, so a property added to the record must also
		/// be added here; otherwise copies and with-expressions leave it at its default.
		/// </summary>
		protected CaseBasicData(CaseBasicData original)
		{
			PreopTumorCategory = original.PreopTumorCategory;
			PostopTumorCategory = original.PostopTumorCategory;
			IsNonSmallCellTumor = original.IsNonSmallCellTumor;
			IsNonPrimaryOperative = original.IsNonPrimaryOperative;
			IsNonPrimaryNonOperative = original.IsNonPrimaryNonOperative;
		}


		#endregion

		#endregion
	}
}

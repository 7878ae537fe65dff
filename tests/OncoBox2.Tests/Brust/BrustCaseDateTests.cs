/*
 * Checks how CaseDateUtil.GetCaseDate dates a breast primary case from the other cases of its
 * patient. Primary builds a bare XML case with a side, a diagnosis date and the synchronous flag
 * "J". Patient wraps the cases in one PatientOverview with category ONN, so neither the loader nor
 * any evaluator runs.
 */
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Features.Brust._Shared.Services.Util;
using OncoBox2.Xml.Brust;
using Xunit;

namespace OncoBox2.Tests.Brust;

public class BrustCaseDateTests
{
	private static OncoBoxBrustPatientFall Primary(string id, string side, string date) => new()
	{
		Fallinformation = new() { FallID = id },
		Diagnose = new()
		{
			Zertifizierung = OncoBoxBrustPatientFallDiagnoseZertifizierung.Item0,
			Seitenlokalisation = side,
			SynchroneBehandlung = "J",
			Diagnosedatum = date
		}
	};

	/// <summary>
	/// All cases go into the same patient's Cases list, so the cases differ only in which other
	/// cases sit beside them.
	/// </summary>
	private static List<CaseOverview> Patient(params OncoBoxBrustPatientFall[] cases)
	{
		var patient = new PatientOverview(new OncoBoxBrustPatient { Stammdaten = new() { OncoBoxID = "P" } });
		foreach (var xmlCase in cases)
			patient.Cases.Add(new CaseOverview(2026, patient, xmlCase) { CaseCategory = BrustCaseCategory.ONN });
		return patient.Cases;
	}

	[Fact]
	public void SynchronousPrimariesOfBothSidesShareTheEarlierDate()
	{
		var near = Patient(Primary("L", "L", "2025-01-10"), Primary("R", "R", "2025-04-06"));
		// 10 January and 6 April 2025 are 86 days apart and on opposite sides, so the right case
		// takes the left case's earlier date.
		Assert.Equal(new DateTime(2025, 1, 10), CaseDateUtil.GetCaseDate(near[1]));

		var sameSide = Patient(Primary("L1", "L", "2025-01-10"), Primary("L2", "L", "2025-04-06"));
		// Two primaries on the same side are no pair, so the second keeps its own date.
		Assert.Equal(new DateTime(2025, 4, 6), CaseDateUtil.GetCaseDate(sameSide[1]));

		var farApart = Patient(Primary("L", "L", "2025-01-10"), Primary("R", "R", "2025-04-13"));
		// From 10 January to 13 April is 93 days, and at that distance each case keeps its own
		// date.
		Assert.Equal(new DateTime(2025, 4, 13), CaseDateUtil.GetCaseDate(farApart[1]));

		// A further case of the patient, not one of the synchronous pair, keeps its own date.
		var later = Primary("L2", "L", "2025-09-01");
		// "N" marks this case as not treated synchronously.
		later.Diagnose.SynchroneBehandlung = "N";
		var withLater = Patient(Primary("L", "L", "2025-01-10"), Primary("R", "R", "2025-04-06"), later);
		Assert.Equal(new DateTime(2025, 9, 1), CaseDateUtil.GetCaseDate(withLater[2]));
	}
}

/*
 * Checks centre storage keys and the config repository. Keys come from CenterInfo alone. The
 * repository runs over a temporary LiteDB file, with one callback to open the database and two
 * that set and read a local readiness flag.
 */
using LiteDB;
using OncoBox2.Core;
using OncoBox2.Features._Shared.Models;
using OncoBox2.Features._Shared.Services.Storage;
using Xunit;

namespace OncoBox2.Tests.Shared;

public class StorageTests
{
	[Fact]
	public void ListedCentreKeyFollowsRegistrationNumberUnlistedFollowsOrgan()
	{
		var listed = new CenterInfo { Id = Guid.NewGuid(), Organ = OrganSystem.Lunge, RegistrationNumber = "AB 12" };
		var sameNumber = new CenterInfo { Id = Guid.NewGuid(), Organ = OrganSystem.Darm, RegistrationNumber = "ab12" };
		// A centre with an Id keys by registration number regardless of case and spaces, so "AB
		// 12" and "ab12" share a key across organs. That key is 32 lowercase hex digits.
		Assert.Equal(listed.Key, sameNumber.Key);
		Assert.Matches("^[0-9a-f]{32}$", listed.Key);

		// Without an Id the key also depends on the organ, so the same number gives different keys
		// for Lunge and Darm.
		var unlistedLunge = new CenterInfo { Organ = OrganSystem.Lunge, RegistrationNumber = "AB 12" };
		var unlistedDarm = new CenterInfo { Organ = OrganSystem.Darm, RegistrationNumber = "AB 12" };
		Assert.NotEqual(listed.Key, unlistedLunge.Key);
		Assert.NotEqual(unlistedLunge.Key, unlistedDarm.Key);

		// The cached key follows a changed registration number.
		listed.RegistrationNumber = "CD 34";
		Assert.NotEqual(sameNumber.Key, listed.Key);
	}

	[Fact]
	public void ConfigRepositoryKeepsSectionsAcrossOpenings()
	{
		var folder = Path.Combine(Path.GetTempPath(), "obx2-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		var file = Path.Combine(folder, "c.db");
		var ready = false;
		// Each open goes through the factory on the temp file, so the two updates and the loads
		// reopen the same database.
		var repository = new StorageConfigRepository(() => new LiteDatabase($"Filename='{file}';"),
			() => ready = true, () => ready, StorageCore.ConfigId, StorageCore.ConfigTable);

		// Nothing is stored yet, so the Lunge section loads as null.
		Assert.Null(repository.Load(c => c.Lunge));
		repository.Update(c => c.Lunge.DataSheetExport.ContactPerson = "Dr. Test");
		repository.Update(c => c.Darm.DataSheetExport.IKNumber = "123");

		// Both writes survive: the Darm update did not overwrite the Lunge section.
		Assert.Equal("Dr. Test", repository.Load(c => c.Lunge.DataSheetExport.ContactPerson));
		Assert.Equal("123", repository.Load(c => c.Darm.DataSheetExport.IKNumber));
		Directory.Delete(folder, true);
	}
}

/*
 * Sets up the module's storage. The config repository is wired to the storage core's delegates at
 * construction, but the core is only started when Init is called with the center key.
 */
using LiteDB;
using OncoBox2.Features._Shared.Services.Storage;

namespace OncoBox2.Features.Prostata._Shared.Services;

public sealed class ProstataStorageService
{
	// ReSharper disable once UnusedMember.Global -> used in MainApp
	public ProstataStorageService()
	{
		_configRepository = new StorageConfigRepository(
			_core.OpenDatabase,
			_core.EnsureStoreExists,
			_core.IsStorageReady,
			StorageCore.ConfigId,
			"config"
		);
	}

	private readonly StorageCore _core = new();
	private readonly StorageConfigRepository _configRepository;

	public void Init(string centerKey)
	{
		_core.Init(centerKey);
	}
}

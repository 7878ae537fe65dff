/*
 * Takes a named system-wide mutex per instance key and Windows user without blocking. Aquire
 * always returns an instance; callers check IsLockAcquired, and Dispose releases the mutex only
 * when it was taken. It must be disposed on the thread that acquired it.
 */
using System.Security.Principal;

namespace OncoBox2.Features._Shared.Services;

public sealed class InstanceLock : IDisposable
{
    private Mutex? _mutex;
    private bool _disposed;

    public bool IsLockAcquired { get; private set; }

    private InstanceLock()
    {
    }

    public static InstanceLock Aquire(string instanceKey)
    {
        // The Global\ prefix makes the name visible across all sessions, and the SID suffix keeps
        // different users' locks apart.
        var mutexName = $@"Global\obx2_{instanceKey}_{GetUserId()}";
        var instance = new InstanceLock { _mutex = new Mutex(false, mutexName), IsLockAcquired = false };

        try
        {
            instance.IsLockAcquired = instance._mutex.WaitOne(0); // hot path: 0ms sync
        }
        catch (AbandonedMutexException)
        {
            instance.IsLockAcquired =
                true; // previous owner crashed; mutex abandoned but now owned by us — treat as acquired
        }

        return instance;
    }

    private static string GetUserId()
    {
        try
        {
            var sid = WindowsIdentity.GetCurrent().Owner;
            if (sid == null)
                sid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);

            return sid.ToString().Replace("-", "");
        }
        catch
        {
            return "err";
        }
    }

    public void Dispose()
    {
        if (_disposed) return;
        _disposed = true;

        if (IsLockAcquired) _mutex?.ReleaseMutex();
        _mutex?.Dispose();
    }
}

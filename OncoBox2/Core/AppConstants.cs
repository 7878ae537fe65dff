/*
 * Holds application-wide constants and flags. AuditYear goes into every CenterInfo key hash, so
 * changing it changes all center keys.
 */
using OncoBox2.Core;

namespace OncoBox2.Core;

public static class AppConstants
{
	public const int AuditYear = 2026;
	public const string ApplicationVersion = "2.2.0";
	public const string AppReleaseDate = "16.09.2026";

	public const string CopyrightText = "© RenveRen 2024-";

	public const string THREE_DASHES = "---";

	// Hardcoded folder name:
	public const string StorageFolderName = "OncoBox2";

	/// <summary>
	/// Always false, so code gated on debug mode never runs.
	/// </summary>
	public static bool IsDebugModeON => false;
	public static OrganSystem OrganUsedForDebugging = OrganSystem.Darm;
}

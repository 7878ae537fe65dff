using OncoBox2.Features._Shared.Models;
using OncoBox2.Features._Shared.Services;

namespace OncoBox2.Features._Shared.LoginWindow.Models;

/// <summary>
/// Steps that every organ's activation strategy shares.
/// </summary>
public static class LoginActivationCommon
{
	public static IReadOnlyCollection<XmlValidationProblem> MissingFile(string message)
	{
		return [new XmlValidationProblem { Message = message }];
	}

	/// <summary>
	/// Validates and loads the file off the UI thread; null when it loaded, else its problems.
	/// </summary>
	public static async Task<IReadOnlyCollection<XmlValidationProblem>?> TryLoadAsync(BaseXmlLoader loader, string filePath)
	{
		var loaded = await Task.Run(() => loader.ValidateAndLoadFile(filePath));
		return loaded ? null : loader.ValidationProblems.ToList();
	}
}

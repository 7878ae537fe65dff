/*
 * Checks the parsers and checkers for code value lists: OPS codes matched by prefix, histology
 * codes and bracketed codes in spec-sheet lines.
 */
using OncoBox2.Features._Shared.Util;
using OncoBox2.Xml;
using Xunit;

namespace OncoBox2.Tests.Shared;

public class ValueRuleTests
{
	[Fact]
	public void OpsCodesMatchByPrefix()
	{
		// A code matches when it starts with a listed code, and list text without a code is
		// ignored.
		Assert.True(OpsValueChecker.IsValidOPS("5-324.11", "5-323 | 5-324 | Text ohne Code"));
		// A code shorter than every listed one does not match.
		Assert.False(OpsValueChecker.IsValidOPS("5-32", "5-323|5-324"));
		var codes = OpsValueParser.ExtractValues("5-323 | 5-324 | Text ohne Code");
		Assert.Equal(["5-323", "5-324"], codes);
		// An empty code list counts as all valid, while null counts as none valid.
		Assert.True(OpsValueChecker.AllOPSCodesAreValid([], codes));
		Assert.False(OpsValueChecker.AnyOPSCodeIsValid(null, codes));
		Assert.True(OpsValueChecker.NoOPSCodeIsValid(["1-620"], codes));
		Assert.False(OpsValueChecker.ValidOperationGroup(new { Ops = (string[]?)null }, codes, g => g.Ops));
	}

	[Fact]
	public void HistologyCodesNeedFourDigitsSlashDigit()
	{
		// 814/3 is dropped for having only three digits before the slash, as is the trailing empty
		// entry; text before a valid code stays with it.
		Assert.Equal(["8140/3", "Adenokarzinom 8480/3"], Icd03ValueParser.ExtractValues("8140/3 | 814/3 | Adenokarzinom 8480/3 | "));
	}

	[Fact]
	public void SpecSheetLinesGiveTheirBracketedCodes()
	{
		var bad = new List<string>();
		// Lines without a bracketed code go to the callback trimmed, and blank lines are skipped.
		var keys = "Hauptbronchus (C34.0)\n   Lunge o.n.A (C34.9)\n\n  ohne Code".GetValueListKeys(bad.Add);
		Assert.Equal(["C34.0", "C34.9"], keys);
		Assert.Equal(["ohne Code"], bad);
	}
}

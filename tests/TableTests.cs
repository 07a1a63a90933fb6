/*
 * Tests the spreadsheet tables: finding rows by enum id and by name, reading cells by column name
 * and by index, and how row constructors parse text cells into typed fields. A parse failure is
 * logged through Unity's log and leaves the field at its default; an unknown name returns null and
 * logs an error. The harness's Errors list carries those logs for the assertions.
 */
using System.Linq;
using Google2u;
using Xunit;

public class TableTests : SceneTest
{
	[Fact]
	public void RowsAreFoundByIdAndByNameAndReadByColumn()
	{
		GentelmenListRow chop = GentelmenList.Instance.GetRow("Chop");
		Assert.Same(chop, GentelmenList.Instance.GetRow(GentelmenList.rowIds.Chop));
		// Row fields are typed: _Locked and _Hidden are bools and _ToUnlock an int.
		Assert.Equal(("Chop Sue E.", "Chan", true, false, 1), (chop._Name, chop._VO_ID, chop._Locked, chop._Hidden, chop._ToUnlock));
		IGoogle2uRow wizard = GentelmenList.Instance.GetGenRow("Wizard");
		// The generic row reads the same cells by column name or index; index 16 is the last of
		// its 17 cells.
		Assert.Equal(("Wizard", "The Greasy Wizard", "-1", 17), (wizard.GetStringData("VO_ID"), wizard[0], wizard.GetStringDataByIndex(16), wizard.Length));
		Assert.Equal(("WIZARD", "WIZARD"), (wizard.GetStringData("Vulnerability"), wizard[9]));
		// ToString writes cells as {Column : value} pairs.
		Assert.Contains("{Vulnerability : WIZARD} ", wizard.ToString());

		SceneListRow westWorld = SceneList.Instance.GetRow(SceneList.rowIds.WestWorld);
		Assert.Same(westWorld, SceneList.Instance.GetRow("WestWorld"));
		Assert.Equal(("Potter", "TRUE", 5, "westworld"), (westWorld._OwnerGentelmanID, westWorld._OwnerStartsIntro, westWorld._PortraitIndex, westWorld.GetStringData("UnitySceneName")));
		// An empty Owner cell reads as the empty string.
		Assert.Equal(("Marilyn", string.Empty), (SceneList.Instance.GetGenRow("Gym")[5], SceneList.Instance.GetGenRow(SceneList.rowIds.Gym).GetStringData("Owner")));
		// Every stage's Unity scene is its id in lower case.
		Assert.Equal(SceneList.Instance.rowNames.Select(name => name.ToLowerInvariant()), SceneList.Instance.Rows.Select(row => row._UnitySceneName));

		// The constructor trims the text, reads (5) as -5, 1,000 as 1000 and true
		// case-insensitively, and splits tags on | dropping empty entries.
		var atom = new AtomsListRow("Gold", "", " gold ", "golds", "Object", "true", "Metal", "Western", "Gold Rush", "shiny||west|", "(5)", "", "", "", "1,000", "2");
		Assert.Equal(("gold", -5, 1000, true), (atom._Text, atom._FinisherValue, atom._Count, atom._GiveToCloud));
		Assert.Equal(new[] { "shiny", "west" }, atom._Tags);
		Assert.Equal(("Gold Rush", "Gold Rush", string.Empty, 15), (atom.GetStringData("ComboDesc"), atom[7], atom[15], atom.Length));
		Assert.Empty(Errors);
	}

	[Fact]
	public void ACellThatFailsToParseIsLoggedAndLeftAtItsDefault()
	{
		// Five cells across the two rows fail; each field keeps its default, e.g. two for
		// _PortraitIndex gives 0 and 1 for _GiveToCloud gives false.
		var row = new SceneListRow("Moon", "Moon", "moon", "two", "1", "", "Potter", "TRUE", "yes", "FALSE", "2.5");
		Assert.Equal((0, false, 0, 1), (row._PortraitIndex, row._Locked, row._ToUnlock, row._GentelmanToStartIndex));
		var atom = new AtomsListRow("Gold", "", "gold", "golds", "Object", "1", "", "", "", "", "2.5", "", "", "", "1", "1");
		Assert.Equal((false, 0), (atom._GiveToCloud, atom._FinisherValue));
		Assert.Equal(5, Errors.Count);
		Assert.Contains("Failed To Convert _PortraitIndex string: two to int", Errors);
	}

	[Fact]
	public void ANameThatIsNotARowIdGivesNullAndAnError()
	{
		// Names must match the enum exactly: lower-case potter fails, and null is reported with an
		// empty name.
		Assert.Null(GentelmenList.Instance.GetRow("potter"));
		Assert.Null(SceneList.Instance.GetGenRow("Moon"));
		Assert.Null(GentelmenList.Instance.GetGenRow(null));
		Assert.Equal(new[] { "potter is not a member of the rowIds enumeration.", "Moon is not a member of the rowIds enumeration.", " is not a member of the rowIds enumeration." }, Errors);
	}
}

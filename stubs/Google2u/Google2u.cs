// Small replacement for the Google2u asset's interfaces, which the generated data tables implement:
// a row read by column, and a table that fetches a row by its name.
namespace Google2u
{
	public interface IGoogle2uRow
	{
		int Length { get; }
		string this[int i] { get; }
		string GetStringDataByIndex(int index);
		string GetStringData(string colID);
	}

	public interface IGoogle2uDB
	{
		IGoogle2uRow GetGenRow(string rowString);
	}
}

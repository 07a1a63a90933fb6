/// <summary>
/// A word piece of the game, made from its AtomsList row.
/// </summary>
public class Atom
{
	private Google2u.AtomsListRow Row;
	
	public Atom(Google2u.AtomsListRow row)
	{
		Row = row;
	}
	
	public string ComboDesc
	{
		get
		{
			return Row._ComboDesc;
		}
	}
}

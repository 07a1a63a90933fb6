/// <summary>
/// The controller of a local game.
/// </summary>
public class GameController : GameBaseController
{
	/// <summary>
	/// Instance, when that is a GameController.
	/// </summary>
	public static GameController GCInstance
	{
		get
		{
			return Instance as GameController;
		}
	}
}

/// <summary>
/// A fail of one player, whose penalty is taken from that player's points.
/// </summary>
public class Fail
{
	public int PlayerIndex;
	
	public Fail(int playerIndex)
	{
		PlayerIndex = playerIndex;
	}
	
	public void OnInflicting(int points)
	{
		GameBaseController.Instance.Points[PlayerIndex] -= points;
	}
}

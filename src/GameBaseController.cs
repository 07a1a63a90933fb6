using UnityEngine;

/// <summary>
/// Runs the turns of a round over the match's players, driving the scene's indicator, and keeps
/// each player's points.
/// </summary>
public class GameBaseController : MonoBehaviour
{
	public Indicator Indicator;
	
	/// <summary>
	/// Each player's points, in GameSettings.GentelmenInGame order.
	/// </summary>
	public int[] Points;
	
	private bool DuringGame;
	private int CurrentPlayerIndex;
	
	private static GameBaseController m_Instance;
	public static GameBaseController Instance
	{
		get
		{
			return m_Instance;
		}
	}
	
	void Awake()
	{
		m_Instance = this;
	}
	
	void Start()
	{
		Points = new int[GameSettings.Instance.GentelmenInGame.Count];
	}
	
	public void BeginRound(int startingPlayerIndex)
	{
		DuringGame = true;
		CurrentPlayerIndex = startingPlayerIndex;
		Indicator.OnRoundBegin(startingPlayerIndex);
	}
	
	/// <summary>
	/// The turn passes to the next player, wrapping round after the last one.
	/// </summary>
	public void NextTurn()
	{
		CurrentPlayerIndex = (CurrentPlayerIndex + 1) % GameSettings.Instance.GentelmenInGame.Count;
		Indicator.Switch();
	}
	
	public void EndRound()
	{
		DuringGame = false;
		Indicator.Disable();
	}
	
	public bool IsDuringGame()
	{
		return DuringGame;
	}
	
	public int GetCurrentPlayerIndex()
	{
		return CurrentPlayerIndex;
	}
}

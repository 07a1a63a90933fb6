/// <summary>
/// State of the running game shared by every scene; made on first use. The platform layer sets the
/// Steam flags; nothing here talks to Steam.
/// </summary>
public class GameState
{
	public bool SteamEnabled;
	public bool SteamWorkshopEnabled;
	
	private static GameState m_Instance;
	public static GameState Instance
	{
		get
		{
			if(m_Instance == null)
			{
				m_Instance = new GameState();
			}
			return m_Instance;
		}
	}
}

using UnityEngine;

/// <summary>
/// The scene's own controller: which SceneList stage this is, and its intro.
/// </summary>
public class SceneController : MonoBehaviour
{
	/// <summary>
	/// The SceneList row id, such as "WestWorld".
	/// </summary>
	public string SceneName;
	public GameObject Intro;
	
	private static SceneController m_Instance;
	public static SceneController Instance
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
	
	/// <summary>
	/// Whether the stage's owner is one of the match's characters.
	/// </summary>
	public bool IsSceneOwnerInGame()
	{
		Google2u.SceneListRow row = Google2u.SceneList.Instance.GetRow(SceneName);
		return row != null && GameSettings.Instance.GentelmenInGame.Contains(row._OwnerGentelmanID);
	}
}

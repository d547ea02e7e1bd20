using UnityEngine;

/// <summary>
/// The game's start, on "Main Camera": the debug label that DatabaseManager writes into and the
/// bundled game database (run.bytes).
/// </summary>
public class MainLogic : MonoBehaviour
{
	public UILabel m_debug;
	public TextAsset m_data;

	void Start ()
	{
		AssetManager.LoadUiAsset();
		UIMenu.Instance.Show();
	}
}

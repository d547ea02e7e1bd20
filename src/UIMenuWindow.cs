using UnityEngine;

/// <summary>
/// Main menu window, opened through UIMenu.
/// </summary>
public class UIMenuWindow : MonoBehaviour 
{
	public TweenScale m_sc;

	/// <summary>
	/// Brings the menu into view; UIMenu calls it on every show.
	/// </summary>
	public void Show()
	{
		gameObject.SetActive (true);
	}

	public void Closed()
	{
		m_sc.Play (true);
		// Destruction waits 2s so the closing scale tween can play first.
		Destroy (this.gameObject, 2f);
	}
}

using UnityEngine;

/// <summary>
/// Option window, opened through UIOption.
/// </summary>
public class UIOptionWindow : MonoBehaviour 
{
	public TweenScale m_sc;

	public void Closed()
	{
		m_sc.Play (true);
		// Destruction waits 2s so the closing scale tween can play first.
		Destroy (this.gameObject, 2f);
	}
}

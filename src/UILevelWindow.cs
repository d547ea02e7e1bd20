using UnityEngine;

/// <summary>
/// Level window in two parts, opened through UILevel.
/// </summary>
public class UILevelWindow : MonoBehaviour 
{
	public GameObject m_pt1;
	public GameObject m_pt2;
	public TweenScale m_sc;

	/// <summary>
	/// Brings the window back to its second part; UILevel calls it on every show.
	/// </summary>
	public void BackPt2()
	{
		m_pt1.SetActive (false);
		m_pt2.SetActive (true);
	}

	public void Closed()
	{
		m_sc.Play (true);
		// Destruction waits 2s so the closing scale tween can play first.
		Destroy (this.gameObject, 2f);
	}
}

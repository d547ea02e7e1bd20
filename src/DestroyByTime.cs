using UnityEngine;

/// <summary>
/// Destroys its object m_time seconds after it is first enabled.
/// </summary>
public class DestroyByTime : MonoBehaviour {

	public float m_time = 3f;

	void Start () {
		Destroy(gameObject, m_time);
	}
}

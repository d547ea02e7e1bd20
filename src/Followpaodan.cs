using UnityEngine;

/// <summary>
/// The player's following shell; carries its damage as paodan does.
/// </summary>
public class Followpaodan : MonoBehaviour {

	int mDamage;

	public void SetDamge(int _mDamage)
	{
		mDamage = _mDamage;
	}

	public int GetDamge()
	{
		return mDamage;
	}
}

/*
 * Moves a fired shell forward every physics tick. On entering a Scene-tagged mesh collider it
 * spawns an explosion with sound and destroys itself; otherwise it is destroyed after six seconds.
 * Damage and torpedo flag are only stored here for other code to read.
 */
using UnityEngine;

public class paodan : MonoBehaviour {
 
	int mDamage;
	bool IsTorpedo;
	
    float mSpeed = 3;

	public void SetTorpedo(bool _isTorpedo)
	{
		IsTorpedo = _isTorpedo;
	}

	public bool GetTorpedo()
	{
		return IsTorpedo;
	}


	public void SetDamge(int _mDamage)
	{
		mDamage = _mDamage;
	}

    public void SetSpeedRatio(float _ratio)
    {
        // Compounds across calls: the base 3 times ratio 2, then times 0.5, gives 3 again.
        mSpeed *= _ratio;
    }

	public int GetDamge()
	{
		return mDamage;
	}
	
	// Use this for initialization
	void Start () {
		Invoke("Des", 6);
	}
	
	void FixedUpdate () {
		Move ();
	}
	
	void Move()
	{
		// Moves a fixed distance per physics step along the local forward axis.
		this.transform.Translate (Vector3.forward * mSpeed);
		
		if(!IsTorpedo)
		{
			ChecHeight();
		}
	}

	void OnTriggerEnter(Collider hit)
	{
		if (hit.gameObject.tag == "Scene" && hit.GetType ().ToString() == "UnityEngine.MeshCollider")
		{
			GameObject hitObj = AssetManager.Instantiate ("Prefab/Player/ByPlaneAttackBig");
			AudioManager.Instance.PlayEffects(hitObj,"boom", 0.3f);
			hitObj.transform.position = this.gameObject.transform.position;
			hitObj.SetActive (true);
			
			Destroy (this.gameObject);
		}

	}

	void ChecHeight()
	{
	
	}


	void CheckPos()
	{

	}
	void Des()
	{
        Destroy(gameObject);
	}
	
}

/*
 * Drives an enemy ship that sails forward each physics step while slowly turning toward a target
 * drawn at random from m_targetList. It fires salvos of shells at the player from its gun
 * children, launches planes, and loses health to player projectiles. InitShip sets the stats and
 * has to run before Start, because Start's FindAllPao reads m_ship. Firing, flash cleanup,
 * distance checks and obstacle turning run on repeating Invoke timers. CheckHealth switches the
 * fire effects by health share and, below 1, stops the timers and switches Move to sinking.
 */
using UnityEngine;
using System.Collections.Generic;

public class enemy : MonoBehaviour {

	//export destroy effect
	public GameObject m_fire;
	public GameObject m_boom;
	private Vector3 m_rotate;
	public List<GameObject> m_EnemyList = new List<GameObject>();
	public List<GameObject> m_targetList  = new List<GameObject>();
	private GameObject m_target;
	
	private float m_health;

	private List<GameObject>	mPaoKou	=	new List<GameObject>();
	private List<GameObject>	mPaoHuo	=	new List<GameObject>();
	
	private float				mSpeed	=	0.1f;
	private GameObject			m_boomb;
	public GameObject			m_paodan;
	private GameObject			m_player;

	public GameObject 			m_PlaneParent;

	private	List<GameObject>	mListObj			=	new List<GameObject>();

	private	float				m_targetx,m_targety;
	
	private DB_Ship m_ship;
	
	private float mReload = 1.0f;
	private float mPaoSpeed = 6.0f;

	bool		m_islookat		=	true;
	bool 		m_befirst		=	true;
	
	float 		m_downspeed		=	0.01f;

	public GameObject mFire2;

	private bool mDeath;

	private int	mCurrentPaoIndex;
	private int mTotalPao;


	private GameObject mPlaneBirth;


	private float mTotalHeath;
	private float mDamge;
	private int mPlaneNum;


	List<int> mListPaoHuoClose = new List<int> ();


	BoxCollider[] mBoxs;


	int  m_oldindex;
	GameObject m_oldtar;
	bool m_NavHit;
	GameObject mOtherThings;
	public GameObject m_flag1;
	public GameObject m_flag2;


	private int mPaoCount;
	private int mAvailablePaoCount;

	void Start () {


		mOtherThings = GameObject.Find("Other");
		// Picks the roll direction StartRotate uses while sinking, left or right with equal odds.
		if (Random.Range (0, 2) == 0) {
			m_rotate = Vector3.left;				
		} else {
			m_rotate = Vector3.right;								
		}
		
		m_player = GameObject.Find("Main Camera/player");
		// The first salvo comes 4 to 10 seconds in, then one every mReload seconds; the interval
		// is read once here.
		InvokeRepeating("Fire",Random.Range(4f,10f),mReload);	
		// After 5 seconds, once a second, breaks off from the player when closer than 60 units.
		InvokeRepeating("CheckDistance",5f,1f);	

		FindAllPao();
		ShowPlane();
		FindAllBox();

		// While m_NavHit is set by a Scene-tagged overlap, turns the ship one degree about Y every
		// 0.02 seconds.
		InvokeRepeating("CheckNavMesh",0.01f,0.02f);
	}

	private void CheckNavMesh()
	{
		NavChangeRotate();
	}

	private void NavChangeRotate()
	{
		if(m_NavHit)
		{
			transform.Rotate(0,1,0);
		}
	}


	private void CheckDistance()
	{
		if(m_target != m_player)
			return;
		
		float dis = Vector3.Distance(transform.position,m_player.transform.position);
		
		if(dis < 60)
		{
			ChangeTarget();
		}
	}
	
	private void FindAllBox()
	{
		mBoxs = transform.GetComponentsInChildren<BoxCollider>();
	}
	
	private void CloseAllBox()
	{
		// Making every child box a trigger stops the sinking hull from colliding physically.
		for(int i=0;i<mBoxs.Length;i++)
		{
			mBoxs[i].isTrigger = true;
		}
	}
	
	
	
	private void Hideflag()
	{
		Destroy(m_flag1);
		m_flag2.SetActive(false);
	}
	
	
	private void ShowPlane()
	{
		// Schedules one plane per mPlaneNum at 10, 11, 12 seconds and so on; for example, 3 planes
		// spawn at 10, 11 and 12 seconds, leaving mPlaneNum at 0.
		int time = 10;
		
		while (mPlaneNum > 0)
		{			
			Invoke("RefreshPlayerPlane",time);
			time = time + 1;
			mPlaneNum = mPlaneNum - 1;
		}
	}
	
	public void RefreshPlayerPlane(){

		GameObject planegun =  AssetManager.Instantiate("Prefab/EnemyShip/plane_enemy",mOtherThings);
		planegun.name = "enemyplayerPlane";
		planegun.SetActive (true);
		planegun.transform.localScale = new Vector3(0.3f,0.3f,0.3f);
		// The spawn point is the PlaneBirth child located in FindAllPao.
		planegun.transform.position = mPlaneBirth.transform.position;				
		
	} 
	
	public void Fire(){
	
		// Each salvo starts from the first gun; FireEx fires one gun every 0.2 seconds and
		// CloseFireEffect trails it to hide each muzzle flash.
		mCurrentPaoIndex = 0;
		
		InvokeRepeating("FireEx",0.02f,0.2f);
		InvokeRepeating("CloseFireEffect",0.2f,0.2f);
		
		mAvailablePaoCount = mPaoCount;
	}


	private void FireEx()
	{
		GameObject bullet = AssetManager.Instantiate(m_paodan);
		bullet.name = "enemypaodan";
		bullet.GetComponent<paodan>().SetSpeedRatio(mPaoSpeed);
		bullet.transform.parent = mOtherThings.transform;
		bullet.SetActive(true);
		bullet.GetComponent<paodan>().SetDamge((int)mDamge);
		// The shell starts at the gun's X and Z, at a fixed height of 1.
		bullet.transform.position = new Vector3(mPaoKou[mCurrentPaoIndex].transform.position.x,1f,mPaoKou[mCurrentPaoIndex].transform.position.z);
		
		bullet.transform.LookAt(m_player.transform.position);
		
		// Zeroing pitch keeps the shell level while it still faces the player horizontally.
		bullet.transform.eulerAngles  = new Vector3 (0.0f, bullet.transform.eulerAngles.y , bullet.transform.eulerAngles.z);
		
		AudioManager.Instance.PlayEffects(bullet,"shipfire");
		
		mPaoHuo[mCurrentPaoIndex].SetActive(true);
		
		// Queues this gun's flash for CloseFireEffect to hide, in firing order.
		mListPaoHuoClose.Add (mCurrentPaoIndex);
		
		mCurrentPaoIndex = mCurrentPaoIndex + 1;
		// Wraps to gun 0, so a salvo larger than the gun count reuses guns; for example, 3 shots
		// over 2 guns fire 0, 1, 0.
		if(mCurrentPaoIndex >= mTotalPao)
		{
			mCurrentPaoIndex = 0;
		}
		
		
		mAvailablePaoCount = mAvailablePaoCount - 1;
		// The count is checked only after a shot, so a salvo size of 0 still fires one shell.
		if(mAvailablePaoCount <= 0)
		{
			// -1 marks the end of the salvo so CloseFireEffect cancels itself after hiding the
			// last flash.
			mListPaoHuoClose.Add (-1);
			CancelInvoke("FireEx");
		}
	}
	
	void FixedUpdate(){
		Move();
		// Steering stops once dead, while Move keeps running to sink the ship.
		if(!mDeath)
			StartLerp();
	}
	
	
	public void StartMove()
	{
	}
	
	
	
	public void InitShip(DB_Ship ship,float HealthAddition,float AttackAddition,int index,int _paoNum,float _paoSpeed,float _reload, int _planeNum)
	{
		
		m_ship = ship;
		// For example, Armor 200 with HealthAddition 1.5 gives 300 health, which is also the full
		// value for CheckHealth's thresholds.
		m_health = m_ship.Armor * HealthAddition;
		mTotalHeath = m_health;
		mDamge = m_ship.Damage * AttackAddition;
		
		// Speed 10 becomes 0.03 units moved per physics step in Move.
		mSpeed = m_ship.Speed * 0.003f;
		
		
		// Storing index as the previous target makes ChangeTarget choose a different one.
		m_oldindex = index;
		ChangeTarget();
		
		mPlaneNum = _planeNum;
		mReload = _reload;
		mPaoSpeed = _paoSpeed;
		mPaoCount = _paoNum;
	}
	
	
	private void ChangeTarget()
	{
		// Redraws until the index differs from the previous one, so ChangeTarget never picks the
		// same index twice in a row.
		int index = Random.Range(0,m_targetList.Count);
		if(m_oldindex == index)
		{
			ChangeTarget();
			return;
		}
		
		
		m_oldindex  = index;		
		m_target = m_targetList[index];
		
		if(m_befirst)
		{
			m_befirst = false;
		}
	}

	public void ChangeToLookAtPlayer()
	{
		m_target = m_player;

	}
	
	
	
	
	public bool GetDeath()
	{
		return mDeath;
	}
	
	private void CheckHealth()
	{
		// From 30% to 60% of full health shows mFire2; from 1 up to 30% swaps to m_fire. With 300
		// full, 150 shows mFire2 and 60 shows m_fire.
		if(m_health >= mTotalHeath * 0.3f && m_health < mTotalHeath * 0.6f)
		{
			mFire2.SetActive(true);
		}
		else if(m_health >= 1f && m_health < mTotalHeath * 0.3f)
		{
			m_fire.SetActive(true);
			mFire2.SetActive(false);
		}
		else if(m_health < 1f)
		{
			// mDeath makes the death steps run once, even when more hits arrive.
			if(mDeath)
				return;
			
			mDeath = true;
			AudioManager.Instance.PlayEffects(gameObject,"enemydeath");

			//block shoot
			SendDestroyMessage();
			
			//line mission
			move.m_EnemyList.Remove(gameObject);
			
			CancelInvoke("CheckDistance");
			CancelInvoke("Fire");
			CancelInvoke("StartLerp");
			
			m_fire.SetActive(true);
			
			GameObject boomObject = AssetManager.Instantiate("Prefab/Player/big Explosion",transform);
			boomObject.transform.position = transform.position;
			boomObject.SetActive(true);
			
			Invoke("HideBoom",5);
			
			rigidbody.isKinematic = false;
			rigidbody.useGravity = false;
			CloseAllBox();
			
			NewEnemy.DestroyEnemy(gameObject);
			Hideflag();
			

			// After 15 seconds the private Destroy below detaches the fire effect and removes the
			// ship.
			Invoke("Destroy",15);
		}		
	}
	
	void OnTriggerEnter(Collider hit)
	{
		if(hit.gameObject.name == "playerpaodan")
		{
			// mListObj makes each projectile count once, even if it enters several child
			// colliders.
			if(mListObj.Contains(hit.gameObject))
				return;
			
			mListObj.Add(hit.gameObject);
			
			paodan shell = hit.gameObject.GetComponent<paodan>();
			
			// Shells without a paodan component are read as Followpaodan for their damage.
			if(shell == null)
			{
				m_health -= hit.gameObject.GetComponent<Followpaodan>().GetDamge();
			}
			else
			{
				m_health -= shell.GetDamge();
			}


			GameObject boomObject = AssetManager.Instantiate("Prefab/Player/ByPlaneAttackBig");
			AudioManager.Instance.PlayEffects(boomObject,"boom",0.3f);
			boomObject.transform.position = hit.gameObject.transform.position;
			boomObject.SetActive(true);
			
			Destroy(hit.gameObject);
			CheckHealth();
		}		
		else if(hit.gameObject.name == "playerpaodanFollow")
		{			
			if(mListObj.Contains(hit.gameObject))
				return;
			
			mListObj.Add(hit.gameObject);
			
			paodan shell = hit.gameObject.GetComponent<paodan>();
			
			if(shell == null)
			{
				m_health -= hit.gameObject.GetComponent<Followpaodan>().GetDamge();
			}
			else
			{
				m_health -= shell.GetDamge();
			}
			
			GameObject boomObject = AssetManager.Instantiate("Prefab/Player/boom");
			AudioManager.Instance.PlayEffects(boomObject,"boom",0.3f);
			boomObject.transform.position = hit.gameObject.transform.position;
			boomObject.SetActive(true);
			
			Destroy(hit.gameObject);
			CheckHealth();
		}
		
		
		else if(hit.gameObject.name == "playerplanepaodan")
		{
			if(mListObj.Contains(hit.gameObject))
				return;
			
			mListObj.Add(hit.gameObject);
			

				// Plane bullets deal a fixed 5 damage.
				m_health -= 5;
			
			
			GameObject boomObject = AssetManager.Instantiate("Prefab/Player/ByPlaneAttack");
			AudioManager.Instance.PlayEffects(boomObject,"boom",0.3f);
			boomObject.transform.position = hit.gameObject.transform.position;
			boomObject.SetActive(true);
			
			Destroy(hit.gameObject);
			CheckHealth();
		}
		
		//change vector
		else if(hit.gameObject.tag == "Finish"||hit.gameObject.tag=="enemy")
		{
			// Touching a Finish- or enemy-tagged collider sends the ship to another random target.
			ChangeTarget();
		}

		// Every trigger entry rewrites m_NavHit, true only for Scene tags; OnTriggerStay and
		// OnTriggerExit keep it in step while overlapping.
		if(hit.gameObject.tag == "Scene")
		{
			m_NavHit = true;
		}
		else
		{
			m_NavHit = false;
		}
	}

	void OnTriggerStay(Collider other)
	{
		if(other.gameObject.tag == "Scene")
		{
			
			m_NavHit = true;
		}
	}

	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag == "Scene")
		{
			m_NavHit = false;
		}
	}
	
	private void CloseFireEffect()
	{
		if(mListPaoHuoClose.Count>0)
		{
			// The -1 marker ends flash cleanup for this salvo.
			if(mListPaoHuoClose[0] == -1)
			{
				mListPaoHuoClose.RemoveAt(0);
				CancelInvoke("CloseFireEffect");
			}
			else
			{
				mPaoHuo[mListPaoHuoClose[0]].SetActive(false);
				mListPaoHuoClose.RemoveAt(0);
			}
		}
	}
	
	public void FindAllPao()
	{
		int index=1;		
		Transform t = transform.FindChild(m_ship.ShipName + "/PlaneBirth");		
		mPlaneBirth = t.gameObject;		
		// Collects guns L1, L2 and so on, then R1, R2 and so on under the ShipName model, stopping
		// at the first missing number; each gun's Fire child is stored at the same index as its
		// flash.
		while (true)
		{			
			Transform Pao = transform.FindChild(m_ship.ShipName + "/L" + index.ToString());
			if(Pao == null)
				break;
			
			GameObject huo = Pao.FindChild("Fire").gameObject;
			
			mPaoKou.Add(Pao.gameObject);
			mPaoHuo.Add(huo);
			
			index = index + 1;
		}	
		index=1;
		
		while (true)
		{			
			Transform Pao = transform.FindChild(m_ship.ShipName + "/R" + index.ToString());
			if(Pao == null)
				break;
			
			GameObject huo = Pao.FindChild("Fire").gameObject;
			
			mPaoKou.Add(Pao.gameObject);
			mPaoHuo.Add(huo);
			
			index = index + 1;
		}		
		
		mTotalPao = mPaoHuo.Count;
	}
	
	
	
	private void CheckTarget(){
		
		// Counts as stuck when it moved less than 1 unit in X and Y since the last check, and then
		// retargets.
		if(Mathf.Abs(m_targetx - transform.position.x) < 1)
		{
			if(Mathf.Abs(m_targety - transform.position.y) < 1)
			{
				ChangeTarget();
			}
		}
		
		m_targetx = transform.position.x;
		m_targety	=	transform.position.y;
	}
	
	private void LookAtNext()
	{
		m_islookat = false;
		// Flattens pitch and roll, records in m_targetlau the yaw that LookAt gives toward the
		// target, then restores the old rotation.
		transform.localEulerAngles = new Vector3 (0.0f, transform.localEulerAngles.y, 0.0f);
		Vector3 rotateori = transform.localEulerAngles;
		if(m_target)
		{
			transform.LookAt(m_target.transform);
		}
		m_targetlau = new Vector3 (0.0f, transform.localEulerAngles.y, 0.0f);		
		transform.localEulerAngles = rotateori;
		InvokeRepeating("StartLerp",0.01f,0.02f);
	}
	
	private void CancleLerp()
	{
		m_islookat = true;	
		CancelInvoke("StartLerp");
	}
	
	private Vector3 m_targetlau;
	private void StartLerp()
	{
		// Steering pauses while touching scenery, leaving the turning to NavChangeRotate.
		if(m_NavHit)
		{
			return;
			
		}
		
		
		if(m_target)
		{
			Quaternion _LookRotation = Quaternion.LookRotation(m_target.transform.position - transform.position);
			// Each call closes 0.5% of the gap toward facing the target, so turns are gradual.
			transform.rotation = Quaternion.Lerp(transform.rotation, _LookRotation, 0.005f);
		
		}
	}
	
	private void Move(){

		//check death
		if(!mDeath)
		{
			transform.Translate(Vector3.forward * mSpeed);
		}
		else
		{
			// Sinking speeds up by 0.0001 per step, from 0.0101 to 0.0102 and on, moving in world
			// space.
			m_downspeed += 0.0001f;
			transform.Translate(Vector3.down * m_downspeed,Space.World);
			StartRotate();
		}
	}
	
	private void CheckPy()
	{
		if(transform.position.y > 2)
		{
			// Caps height: above 2, the ship is set back to 1.5.
			transform.position = new Vector3(transform.position.x,1.5f,transform.position.z);
		}
	}
	
	void SendDestroyMessage()
	{
	}
	
	private void Destroy()
	{
		m_fire.transform.parent = null;
		m_fire.GetComponent<DestroyByTime>().enabled = true;
		// Lowers the enemy count kept on move before the ship is removed.
		move.m_enemycount--;
		
		DestroyImmediate(gameObject);
	}
	
	void StartRotate()
	{
		// Rolls 0.1 degrees each physics step about the side axis chosen in Start.
		transform.Rotate(m_rotate * 0.1f);
	}
	
	//DestoryBody
	void HideBoom()
	{
		// Runs 5 seconds after death.
		m_boom.SetActive(false);
	}
}

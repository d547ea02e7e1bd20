/*
 * Runs a pick-one-of-three gift popup. GetItemGift stores the tapped box in m_item and schedules
 * three steps by method-name Invoke: ChangeInfo reveals and credits a random coin amount, OpenAll
 * flips the other boxes, and Closed shrinks and destroys the window. m_item is the state these
 * timed steps share, and it blocks later picks. Each box must have children named b1, b2, money
 * and Label, and b3 for the texture path.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIGiftWindow : MonoBehaviour 
{
	public GameObject m_item1;
	public GameObject m_item2;
	public GameObject m_item3;
	/// <summary>
	/// The picked box stays null until the first GetItemGift, and OpenAll compares each box against
	/// it.
	/// </summary>
	GameObject m_item;
	public TweenScale m_sc;
	
	public List<Texture> m_texturelist = new List<Texture>();

	// Use this for initialization
	void Start () 
	{
	}
	
	/// <summary>
	/// Timeline from the pick: reveal at 0.25s, open the rest at 1.5s, close at 5s. Only the first
	/// pick counts; disabling the collider also stops a second tap on the same box.
	/// </summary>
	public void GetItemGift(GameObject obj)
	{
		if(m_item != null)
			return;
		obj.GetComponent<TweenRotation>().Play (true);
		obj.collider.enabled = false;
		m_item = obj;
		// Invoke finds these methods by their string names on this component, so renaming a method
		// breaks its step.
		Invoke ("ChangeInfo", 0.25f);
		Invoke ("OpenAll", 1.5f);
		Invoke ("Closed", 5f);
	}

	void ChangeInfo()
	{
		this.m_item.transform.FindChild("b1").gameObject.SetActive (false);
		// Integer Random.Range excludes the upper bound, so this draws 1 to 20 and gives 100 to
		// 2000 in steps of 100; a draw of 7 gives 700.
		int tempmoney = Random.Range (1, 21)*100;
		this.m_item.transform.FindChild ("Label").GetComponent<UILabel>().text = tempmoney.ToString();
		// Only the picked box adds to the money; amounts on the other boxes are for display.
		UIShopData.Money += tempmoney;
	}
	void ChangeWithOutMoney1()
	{
		this.m_item1.transform.FindChild("b1").gameObject.SetActive (false);
		int tempmoney = Random.Range (1, 21)*100;
		this.m_item1.transform.FindChild ("Label").GetComponent<UILabel>().text = tempmoney.ToString();
	}
	void ChangeWithOutMoney2()
	{
		this.m_item2.transform.FindChild("b1").gameObject.SetActive (false);
		int tempmoney = Random.Range (1, 21)*100;
		this.m_item2.transform.FindChild ("Label").GetComponent<UILabel>().text = tempmoney.ToString();
	}
	void ChangeWithOutMoney3()
	{
		this.m_item3.transform.FindChild("b1").gameObject.SetActive (false);
		int tempmoney = Random.Range (1, 21)*100;
		this.m_item3.transform.FindChild ("Label").GetComponent<UILabel>().text = tempmoney.ToString();
	}

	/// <summary>
	/// Flips an unpicked box, dims b2 and blocks taps, then after 0.25s runs ChangeWithOutMoney
	/// plus the index, so index 2 runs ChangeWithOutMoney2.
	/// </summary>
	void OpenOther(GameObject obj, int index)
	{
		obj.GetComponent<TweenRotation>().Play (true);
		obj.transform.FindChild ("b2").GetComponent<UISprite>().alpha = 0.3f;
		obj.collider.enabled = false;
		Invoke ("ChangeWithOutMoney"+index.ToString (), 0.25f);
	}
	/// <summary>
	/// The delayed ChangeWithTexture step hides the amount and shows a random texture in b3.
	/// </summary>
	void OpenOtherTexture(GameObject obj, int index)
	{
		obj.GetComponent<TweenRotation>().Play (true);
		obj.collider.enabled = false;
		Invoke ("ChangeWithTexture"+index.ToString (), 0.25f);
	}

	void ChangeWithTexture1()
	{
		this.m_item1.transform.FindChild("b1").gameObject.SetActive (false);
		this.m_item1.transform.FindChild("b2").GetComponent<UISprite>().alpha = 1f;
		this.m_item1.transform.FindChild("money").GetComponent<UISprite>().alpha = 0f;
		this.m_item1.transform.FindChild ("Label").GetComponent<UILabel>().alpha = 0f;

		UITexture tempTex = this.m_item1.transform.FindChild("b3").GetComponent<UITexture>();
		tempTex.enabled = true;
		tempTex.alpha = 0.4f;
		// The index runs from 0 to Count-1, so the list needs at least one texture.
		int tempindex = Random.Range (0, m_texturelist.Count);
		tempTex.mainTexture = m_texturelist[tempindex];
	}

	void ChangeWithTexture2()
	{
		this.m_item2.transform.FindChild("b1").gameObject.SetActive (false);
		this.m_item2.transform.FindChild("b2").GetComponent<UISprite>().alpha = 1f;
		this.m_item2.transform.FindChild("money").GetComponent<UISprite>().alpha = 0f;
		this.m_item2.transform.FindChild ("Label").GetComponent<UILabel>().alpha = 0f;
		this.m_item2.transform.FindChild("b1").gameObject.SetActive(false);

		UITexture tempTex = this.m_item2.transform.FindChild("b3").GetComponent<UITexture>();
		tempTex.enabled = true;
		tempTex.alpha = 0.4f;
		int tempindex = Random.Range (0, m_texturelist.Count);
		tempTex.mainTexture = m_texturelist[tempindex];
	}

	void ChangeWithTexture3()
	{
		this.m_item3.transform.FindChild("b1").gameObject.SetActive (false);
		this.m_item3.transform.FindChild("b2").GetComponent<UISprite>().alpha = 1f;
		this.m_item3.transform.FindChild("money").GetComponent<UISprite>().alpha = 0f;
		this.m_item3.transform.FindChild ("Label").GetComponent<UILabel>().alpha = 0f;
		this.m_item3.transform.FindChild("b1").gameObject.SetActive(false);

		UITexture tempTex = this.m_item3.transform.FindChild("b3").GetComponent<UITexture>();
		tempTex.enabled = true;
		tempTex.alpha = 0.4f;
		int tempindex = Random.Range (0, m_texturelist.Count);
		tempTex.mainTexture = m_texturelist[tempindex];
	}

	/// <summary>
	/// Runs at 1.5s, when m_item is already set, so the picked box is skipped.
	/// </summary>
	void OpenAll()
	{
		if(m_item1 != m_item)
		{
			OpenOther (m_item1, 1);
		}
		if(m_item2 != m_item)
		{
			OpenOther (m_item2, 2);
		}
		if(m_item3 != m_item)
		{
			OpenOther (m_item3, 3);
		}
	}

	public void Closed()
	{
		// The 2s destroy delay leaves time for the scale tween to play.
		m_sc.Play (true);
		Destroy (this.gameObject, 2f);
	}
}

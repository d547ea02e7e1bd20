/*
 * A lazily created singleton whose Show only instantiates the UIOptionWindow prefab when none
 * exists, leaving an existing window as it is. Hide closes the window if present.
 */
using UnityEngine;

public class UIOption {

	public UIOptionWindow ui;
	private static UIOption m_UIOption = null;
	public static UIOption Instance
	{
		get
		{
			if (m_UIOption == null)
			{
				m_UIOption = new UIOption();
			}
			return m_UIOption;
		}
	}
	public void Show()
	{
		if(ui == null)
		{
			GameObject parent = GameObject.Find("UI Root/Camera/UI");
			ui = AssetManager.Instantiate("Prefab/UI/UIOptionWindow", parent).GetComponent<UIOptionWindow>();
		}
	}
	
	public void Hide()
	{
		if(ui)
		{
			ui.Closed();
		}
	}
}

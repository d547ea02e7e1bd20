/*
 * A lazily created singleton spawns the UIMenuWindow prefab on the first Show and calls the
 * window's Show each time. Hide closes the window only if it exists.
 */
using UnityEngine;

public class UIMenu
{
	public UIMenuWindow ui;
	private static UIMenu m_UIMenu = null;
	public static UIMenu Instance
	{
		get
		{
			if (m_UIMenu == null)
			{
				m_UIMenu = new UIMenu();
			}
			return m_UIMenu;
		}
	}

	public void Show()
	{
		if(ui == null)
		{
			GameObject parent = GameObject.Find("UI Root/Camera/UI");
			ui = AssetManager.Instantiate("Prefab/UI/UIMenuWindow", parent).GetComponent<UIMenuWindow>();
		}
		ui.Show();
	}
	
	public void Hide()
	{
		if(ui)
		{
			ui.Closed();
		}
	}
}

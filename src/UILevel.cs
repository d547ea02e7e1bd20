/*
 * A lazily created singleton spawns the UILevelWindow prefab under UI Root/Camera/UI when ui is
 * null or destroyed. It then calls BackPt2 on every Show, and Hide closes the window if one
 * exists.
 */
using UnityEngine;

public class UILevel
{
	public UILevelWindow ui;
	private static UILevel m_UILevel = null;
	public static UILevel Instance
    {
        get
        {
            if (m_UILevel == null)
            {
                m_UILevel = new UILevel();
            }
            return m_UILevel;
        }
    }
	
	public void Show()
	{
		if(ui == null)
		{
			GameObject parent = GameObject.Find("UI Root/Camera/UI");
			ui = AssetManager.Instantiate("Prefab/UI/UILevelWindow", parent).GetComponent<UILevelWindow>();
		}
		ui.BackPt2();
	}
	
	public void Hide()
	{
		if(ui)
		{
			ui.Closed();
		}
	}
}

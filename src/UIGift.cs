/*
 * Lazily created single UIGift that builds the gift window prefab under the UI root on the first
 * Show, reuses it afterwards, and closes it on Hide.
 */
using UnityEngine;

public class UIGift{
    public UIGiftWindow ui;
    private static UIGift m_UIGift = null;
    public static UIGift Instance
    {
        get{
            if (m_UIGift == null){
                m_UIGift = new UIGift();
            }
            return m_UIGift;
        }
    }

    public void Show(){
        if (ui == null){
            var parent = GameObject.Find("UI Root/Camera/UI");
            GameObject go = AssetManager.Instantiate("Prefab/UI/UIGiftWindow", parent);
            ui = go.GetComponent<UIGiftWindow>();
        }
    }

    public void Hide(){
        if (ui){
            ui.Closed();
        }
    }
}

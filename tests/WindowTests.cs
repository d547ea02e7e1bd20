/*
 * These tests drive UI windows through their singletons' Show and Hide over EngineLoop time. They
 * check the gift boxes, the reuse of windows already made and the closing animations. Part reaches
 * a named child of a box, and Amount reads that box's label as a number.
 */
using UnityEngine;
using Xunit;

public class WindowTests
{
	static GameObject Part(GameObject box, string name) { return box.transform.FindChild(name).gameObject; }
	static int Amount(GameObject box) { return int.Parse(Part(box, "Label").GetComponent<UILabel>().text); }

	[Fact]
	public void APickedGiftBoxCreditsItsCoinsAndTheWindowClosesItself()
	{
		Game.Start();
		UIGift.Instance.Show();
		UIGiftWindow window = UIGift.Instance.ui;
		Assert.Same(GameObject.Find("UI Root/Camera/UI").transform, window.transform.parent);
		int money = UIShopData.Money;
		// Picking box 2 must show its b1 by 0.2 seconds and hide it by 0.3. This reveals a
		// multiple of 100 between 100 and 2000, added to the money once, and the box's collider is
		// turned off.
		window.gameObject.SendMessage("GetItemGift", window.m_item2);
		EngineLoop.Run(0.2f);
		Assert.True(Part(window.m_item2, "b1").activeSelf);
		EngineLoop.Run(0.1f);
		Assert.False(Part(window.m_item2, "b1").activeSelf);
		int amount = Amount(window.m_item2);
		Assert.True(amount >= 100 && amount <= 2000 && amount % 100 == 0);
		Assert.Equal(money + amount, UIShopData.Money);
		Assert.False(window.m_item2.collider.enabled);
		Assert.True(Part(window.m_item1, "b1").activeSelf);
		// A second box tapped before the rest open gives nothing more.
		window.gameObject.SendMessage("GetItemGift", window.m_item1);

		// After 1.5 more seconds the other two boxes must be revealed too, dimmed to alpha 0.3
		// with their colliders off. The picked box stays at alpha 1, and the money is unchanged.
		EngineLoop.Run(1.5f);
		foreach (GameObject box in new[] { window.m_item1, window.m_item3 })
		{
			Assert.False(Part(box, "b1").activeSelf);
			Assert.InRange(Amount(box), 100, 2000);
			Assert.Equal(0.3f, Part(box, "b2").GetComponent<UISprite>().alpha);
			Assert.False(box.collider.enabled);
		}
		Assert.Equal(1f, Part(window.m_item2, "b2").GetComponent<UISprite>().alpha);
		Assert.Equal(money + amount, UIShopData.Money);

		// About 5.3 seconds after the pick the window must be shrinking, and by 7.3 it must be
		// gone; Hide then Show must make a new one.
		EngineLoop.Run(3.5f);
		Assert.True(window && window.transform.localScale.x < 1);
		EngineLoop.Run(2f);
		Assert.False(window);
		UIGift.Instance.Hide();
		UIGift.Instance.Show();
		Assert.True(UIGift.Instance.ui && UIGift.Instance.ui != window);
	}

	[Fact]
	public void AWindowIsMadeOnceShownEachTimeAndMadeAfreshAfterItCloses()
	{
		Game.Start();
		UIMenuWindow menu = UIMenu.Instance.ui;
		Assert.Same(GameObject.Find("UI Root/Camera/UI/UIMenuWindow(Clone)"), menu.gameObject);
		// Show must reactivate the existing menu rather than make another.
		menu.gameObject.SetActive(false);
		UIMenu.Instance.Show();
		Assert.Same(menu, UIMenu.Instance.ui);
		Assert.True(menu.gameObject.activeSelf);

		UILevel.Instance.Show();
		UILevelWindow level = UILevel.Instance.ui;
		// The level window must set pt2 on and pt1 off at each Show, even when it is reused.
		Assert.True(level.m_pt2.activeSelf && !level.m_pt1.activeSelf);
		level.m_pt1.SetActive(true);
		level.m_pt2.SetActive(false);
		UILevel.Instance.Show();
		Assert.Same(level, UILevel.Instance.ui);
		Assert.True(level.m_pt2.activeSelf && !level.m_pt1.activeSelf);

		UIOption.Instance.Show();
		UIOptionWindow option = UIOption.Instance.ui;
		UIOption.Instance.Show();
		Assert.Same(option, UIOption.Instance.ui);
		Assert.Equal(3, GameObject.Find("UI Root/Camera/UI").transform.GetComponentsInChildren<UITweener>().Length);

		UIMenu.Instance.Hide();
		UILevel.Instance.Hide();
		UIOption.Instance.Hide();
		// Hidden windows must still exist and shrink at 1 second and be destroyed by 2.1; Show
		// then makes new ones.
		EngineLoop.Run(1f);
		Assert.True(menu && level && option && level.transform.localScale.x < 1);
		EngineLoop.Run(1.1f);
		Assert.False(menu || level || option);
		UIMenu.Instance.Show();
		UILevel.Instance.Show();
		UIOption.Instance.Show();
		Assert.True(UIMenu.Instance.ui && UIMenu.Instance.ui != menu && UILevel.Instance.ui != level && UIOption.Instance.ui != option);
	}
}

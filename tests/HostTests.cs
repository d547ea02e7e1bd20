/*
 * These tests check the helpers the game leans on: AssetManager's cache of loaded assets and its
 * placing of copies, Escape handling, UI scaling for screen size, the player ship's sway and the
 * UI viewport camera. Each test starts a fresh scene. Assets are swapped through
 * Resources.Register so that a cached asset can be told apart from a newly loaded one.
 */
using System;
using UnityEngine;
using Xunit;

public class HostTests
{
	[Fact]
	public void AnAssetIsLoadedOnceByPathUntilReleased()
	{
		Game.Start();
		GameObject boom = (GameObject)Resources.Load("Prefab/Player/boom");
		AssetManager.Instantiate("Prefab/Player/boom");
		// Registering a new asset under the same path must not reach AssetManager, which keeps the
		// asset it loaded first; InstantiateObject must hand back that same asset.
		Resources.Register("Prefab/Player/boom", new GameObject("newer boom"));
		Assert.Equal("boom(Clone)", AssetManager.Instantiate("Prefab/Player/boom").name);
		Assert.Same(boom, AssetManager.InstantiateObject("Prefab/Player/boom"));

		// The windows of the battle were preloaded at the start, and preloading them again, as a
		// reloaded scene does, works.
		AssetManager.LoadUiAsset();
		Resources.Register("Prefab/UI/UIFailWindow", new GameObject("newer fail"));
		Assert.Equal("UIFailWindow(Clone)", AssetManager.Instantiate("Prefab/UI/UIFailWindow").name);

		// ReleaseAsset drops one path, so the next Instantiate loads the newer asset;
		// ReleaseAllAsset must drop the rest, the preloaded UI windows included.
		AssetManager.ReleaseAsset("Prefab/Player/boom");
		Assert.Equal("newer boom(Clone)", AssetManager.Instantiate("Prefab/Player/boom").name);
		AssetManager.ReleaseAllAsset();
		Assert.Equal("newer fail(Clone)", AssetManager.Instantiate("Prefab/UI/UIFailWindow").name);
	}

	[Fact]
	public void EachCopyIsPlacedAsAsked()
	{
		Game.Start();
		GameObject parent = GameObject.Find("Other");
		// The parent's scale of 2 shows whether a copy keeps a local scale of one.
		parent.transform.position = new Vector3(5, 0, 0);
		parent.transform.localScale = new Vector3(2, 2, 2);
		Transform at = GameObject.Find("Waypoint1").transform;

		GameObject byPosition = AssetManager.Instantiate("Prefab/Player/boom", new Vector3(1, 2, 3));
		Assert.Equal(new Vector3(1, 2, 3), byPosition.transform.position);
		// A copy placed by a transform takes its position and heading but gets no parent.
		GameObject byTransform = AssetManager.Instantiate("Prefab/Player/boom", at);
		Assert.Equal(at.position, byTransform.transform.position);
		Assert.Equal(at.eulerAngles.y, byTransform.transform.eulerAngles.y, 3);
		Assert.Null(byTransform.transform.parent);
		// Under the parent at x 5 with scale 2, world (1, 2, 3) means local ((1-5)/2, 2/2, 3/2) =
		// (-2, 1, 1.5).
		GameObject underParent = AssetManager.Instantiate("Prefab/Player/boom", new Vector3(1, 2, 3), parent);
		Assert.Same(parent.transform, underParent.transform.parent);
		Assert.Equal(new Vector3(1, 2, 3), underParent.transform.position);
		// A copy placed in a parent with no position given sits at the parent's origin with local
		// scale one, which is world scale 2 here.
		GameObject inParent = AssetManager.Instantiate("Prefab/Player/boom", parent);
		Assert.Equal(parent.transform.position, inParent.transform.position);
		Assert.Equal(Vector3.one, inParent.transform.localScale);
		GameObject copy = AssetManager.Instantiate(byPosition, parent.transform);
		Assert.Same(parent.transform, copy.transform.parent);
		Assert.Equal(Vector3.one, copy.transform.localScale);
	}

	[Fact]
	public void EscapeShowsTheExitScreen()
	{
		Game.Start();
		// A pressed key is seen on the next frame, which must log showExitCP; the frame before the
		// press must not.
		Assert.DoesNotContain("showExitCP", Game.Log(() => EngineLoop.Frame()));
		Input.Press(KeyCode.Escape);
		Assert.Contains("showExitCP", Game.Log(() => EngineLoop.Frame()));
	}

	[Theory]
	[InlineData(1024, 768, 0.85f)]
	[InlineData(1920, 1080, 1f)]
	public void ATabletScreenScalesTheUi(int width, int height, float scale)
	{
		// The size is set before Start so the first frame sees it, and it is put back at once so
		// later tests get the default; 1024×768 must give a UI scale of 0.85, and 1920×1080 a
		// scale of 1.
		Screen.SetResolution(width, height, true);
		Game.Start();
		Screen.SetResolution(1920, 1080, true);
		Assert.Equal(new Vector3(scale, scale, scale), GameObject.Find("UI Root").transform.localScale);
	}

	[Fact]
	public void TheShipSwaysWithinItsAmplitudes()
	{
		Game.Start();
		Transform player = GameObject.Find("Main Camera/player").transform;
		ShipRotation sway = player.GetComponent<ShipRotation>();
		Vector3 last = player.localEulerAngles;
		float lastY = player.position.y, lowest = 0, highest = 0;
		// Over 500 frames, each frame's change in roll, pitch and height must stay within the
		// ShipRotation amplitudes plus a small tolerance, and yaw must stay 0; roll must also
		// swing past half its amplitude both ways.
		for (int i = 0; i < 500; i++)
		{
			EngineLoop.Frame();
			Vector3 now = player.localEulerAngles;
			float roll = Game.Turn(now.x - last.x), pitch = Game.Turn(now.z - last.z), bob = player.position.y - lastY;
			Assert.InRange(roll, -sway.m_ChangeRX - 0.0015f, sway.m_ChangeRX + 0.0015f);
			Assert.InRange(pitch, -sway.m_ChangeRZ - 0.0015f, sway.m_ChangeRZ + 0.0015f);
			Assert.InRange(bob, -sway.m_ChangePY - 0.00015f, sway.m_ChangePY + 0.00015f);
			Assert.Equal(0f, Game.Turn(now.y), 2);
			lowest = Math.Min(lowest, roll);
			highest = Math.Max(highest, roll);
			last = now;
			lastY = player.position.y;
		}
		Assert.True(lowest < -sway.m_ChangeRX / 2 && highest > sway.m_ChangeRX / 2);
	}

	[Fact]
	public void TheViewportFollowsItsCorners()
	{
		Game.Start();
		Transform source = GameObject.Find("Main Camera").transform;
		UIViewport viewport = GameObject.Find("UI Root/Camera").GetComponent<UIViewport>();
		// up is half the view's height 40 units ahead at a 60-degree field of view, 40 × tan 30° ≈
		// 23.09; these corners must put the viewport in the top-left quarter: x 0, y 0.5, width
		// and height 0.5.
		float up = 40 * (float)Math.Tan(Math.PI / 6), aspect = (float)Screen.width / Screen.height;
		// The source camera's top left screen corner, and its centre.
		viewport.topLeft.position = source.position + source.rotation * new Vector3(-up * aspect, up, 40);
		viewport.bottomRight.position = source.position + source.rotation * new Vector3(0, 0, 40);
		viewport.fullSize = 2;
		EngineLoop.Frame();
		Camera camera = viewport.GetComponent<Camera>();
		Assert.Equal(0, camera.rect.x, 3);
		Assert.Equal(0.5, camera.rect.y, 3);
		Assert.Equal(0.5, camera.rect.width, 3);
		Assert.Equal(0.5, camera.rect.height, 3);
		// With fullSize 2 and a rect height of 0.5, the orthographic size must come out as 1.
		Assert.Equal(1, camera.orthographicSize, 3);
	}
}

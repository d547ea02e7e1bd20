// Stand-in for NGUI, the UI library the windows are built with: the widgets' alpha and text, and
// tweens that really play over their duration.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public float alpha = 1f;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget { }

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public float tweenFactor;
	int mDirection;

	/// <summary>Plays toward the end (forward) or back toward the start from where the tween stands.</summary>
	public void Play(bool forward)
	{
		mDirection = forward ? 1 : -1;
		enabled = true;
	}

	void Update()
	{
		if (mDirection == 0) return;
		tweenFactor = Mathf.Clamp01(tweenFactor + mDirection * Time.deltaTime / duration);
		Sample(tweenFactor);
		if (tweenFactor == 0f || tweenFactor == 1f) mDirection = 0;
	}

	protected abstract void Sample(float factor);
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;
	protected override void Sample(float factor) { transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, factor)); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void Sample(float factor) { transform.localScale = Vector3.Lerp(from, to, factor); }
}

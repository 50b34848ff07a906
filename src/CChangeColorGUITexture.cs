using UnityEngine;

/// <summary>
/// Changes a GUITexture's colour linearly from its colour at start to the end colour.
/// </summary>
public class CChangeColorGUITexture : CAction
{
	GUITexture mTexture;
	Color mStart;
	Color mEnd;

	public void actionWith(GUITexture texture, Color end, float duration)
	{
		mTexture = texture;
		mEnd = end;
		mfDuration = duration;
	}

	public override void startAction()
	{
		base.startAction();
		mStart = mTexture.color;
	}

	public override void updateAction(float t)
	{
		mTexture.color = new Color(mStart.r + (mEnd.r - mStart.r) * t, mStart.g + (mEnd.g - mStart.g) * t,
			mStart.b + (mEnd.b - mStart.b) * t, mStart.a + (mEnd.a - mStart.a) * t);
	}
}

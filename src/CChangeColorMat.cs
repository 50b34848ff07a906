using UnityEngine;

/// <summary>
/// Changes a material's colour linearly from its colour at start to the end colour.
/// </summary>
public class CChangeColorMat : CAction
{
	Material mMaterial;
	Color mStart;
	Color mEnd;

	public void actionWith(Material material, Color end, float duration)
	{
		mMaterial = material;
		mEnd = end;
		mfDuration = duration;
	}

	public override void startAction()
	{
		base.startAction();
		mStart = mMaterial.color;
	}

	public override void updateAction(float t)
	{
		mMaterial.color = new Color(mStart.r + (mEnd.r - mStart.r) * t, mStart.g + (mEnd.g - mStart.g) * t,
			mStart.b + (mEnd.b - mStart.b) * t, mStart.a + (mEnd.a - mStart.a) * t);
	}
}

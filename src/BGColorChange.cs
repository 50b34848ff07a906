using UnityEngine;

/// <summary>
/// A background colour that moves from each entry of _Colors to the next over _ChangeTime seconds and
/// wraps around.
/// </summary>
public class BGColorChange : MonoBehaviour {
	public static BGColorChange instance;

	public Color[] _Colors;
	public float _ChangeTime = 1.0f;

	void Awake()
	{
		instance = this;
	}

	public Color GetColor()
	{
		float fStep = Time.time / _ChangeTime;
		int iFrom = (int)fStep % _Colors.Length;
		return Color.Lerp(_Colors[iFrom], _Colors[(iFrom + 1) % _Colors.Length], fStep - (int)fStep);
	}
}

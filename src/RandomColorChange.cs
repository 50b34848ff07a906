using UnityEngine;

/// <summary>
/// Holds the current obstacle colour, picked at random from _Colors, and has the tunnel change its
/// texture.
/// </summary>
public class RandomColorChange : MonoBehaviour {
	public static RandomColorChange instance;

	public Color[] _Colors;
	public tunnel _Tunnel;

	Color mCurrentColor = Color.white;

	void Awake()
	{
		instance = this;
	}

	public void ChangeTunnelTex()
	{
		_Tunnel.ChangeTunnelTex();
	}

	public void UpdateColorChange()
	{
		mCurrentColor = _Colors[Random.Range(0, _Colors.Length)];
	}

	public Color GetColor()
	{
		return mCurrentColor;
	}
}

using UnityEngine;

/// <summary>
/// A click released over this GUITexture is passed to the nearest GUIItemsManager above it.
/// </summary>
public class GUIItem : MonoBehaviour
{
	protected bool mbDisabled;

	void Update()
	{
		if(mbDisabled)
			return;

		if(Input.GetMouseButtonUp(0) && GetComponent<GUITexture>().HitTest(Input.mousePosition))
		{
			for(Transform parent = transform.parent; parent != null; parent = parent.parent)
			{
				GUIItemsManager manager = parent.GetComponent<GUIItemsManager>();
				if(manager != null)
				{
					manager.OnSelectedEvent(this);
					return;
				}
			}
		}
	}
}

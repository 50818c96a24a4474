// Stand-in for the minimap asset's item, not the asset itself: it records that the item's icon is
// gone and leaves the object in the scene, where the next stop finds it again.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour
{
	public int IconsDestroyed { get; private set; }

	public void DestroyItem(bool immediate)
	{
		IconsDestroyed++;
		Debug.Log("bl_MiniMapItem: icon of " + name + " removed");
	}
}

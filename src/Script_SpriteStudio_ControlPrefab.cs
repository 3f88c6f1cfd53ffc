/*
 * When this object starts, it instantiates the assigned prefab as its child. If the instance
 * carries a Script_SpriteStudio_Root, the root is pointed back at this object.
 */
using UnityEngine;


[ExecuteInEditMode]
[System.Serializable]
public class Script_SpriteStudio_ControlPrefab : MonoBehaviour
{
	public Script_SpriteStudio_ManagerDraw InstanceManagerDraw;
	public Object PrefabUnderControl;

	void Start()
	{
		if(null != PrefabUnderControl)
		{
			GameObject GameObjectInstance = Library_SpriteStudio.Miscellaneousness.Asset.PrefabInstantiateChild(gameObject, (GameObject)PrefabUnderControl, null, false);
			if(null != GameObjectInstance)
			{
				Script_SpriteStudio_Root Script = GameObjectInstance.GetComponent<Script_SpriteStudio_Root>();
				if(null != Script)
				{
					Script.InstanceGameObjectControl = gameObject;
					// Only a missing draw manager is filled in, so a draw manager already set on
					// the prefab's root is kept.
					if(null == Script.InstanceManagerDraw)
					{
						Script.InstanceManagerDraw = InstanceManagerDraw;
					}
				}
			}
		}
	}
}

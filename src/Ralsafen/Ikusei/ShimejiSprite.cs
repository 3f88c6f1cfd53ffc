/*
 * Forwards NGUI press and drag-over events to the linked ShimejiObject, which acts only once.
 */
using UnityEngine;
using Ralsafen.Data.Model.Master;
using Ralsafen.Data.Model.User;

namespace Ralsafen.Ikusei
{
//しめじオブジェクトについているやつ
public class ShimejiSprite : MonoBehaviour
{
	[SerializeField]	private		ShimejiObject	so;
	
	void OnPress (bool isDown)
	{
		so.CollectShimeji ();
	}
	
	void OnDragOver (GameObject draggedObject)
	{
		so.CollectShimeji ();
	}
}
}

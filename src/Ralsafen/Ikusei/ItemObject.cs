/*
 * Component holding an item's index in its list, set by ScrollViewBase.InitItem.
 */
using UnityEngine;

namespace Ralsafen.Ikusei
{public class ItemObject:MonoBehaviour {
		public int index;
	}
}

/*
 * Component tagging a GameObject with the ButtonType it represents.
 */
using UnityEngine;

namespace Ralsafen.Ikusei
{
	public class ButtonObject:MonoBehaviour {
		public ButtonType type;
	}
}

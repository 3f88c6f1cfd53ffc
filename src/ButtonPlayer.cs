/*
 * Plays the sound effect chosen in type whenever the UIButton on the same object is clicked,
 * wiring ClickCallback by name in Start.
 */
using UnityEngine;

public class ButtonPlayer : MonoBehaviour
{
	[SerializeField]
	public SEType type = SEType.switch1;

	public void ClickCallback()
	{
		SEManager.instance.Play ( type );
	}

	void Start () {
		var button = this.GetComponent<UIButton> ();
		if ( button != null ) {
			var _delegate = new EventDelegate ( this , "ClickCallback" );
			button.onClick.Add ( _delegate );
		}
	}
}

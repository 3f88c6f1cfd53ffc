using UnityEngine;

public class RegistDialog : MonoBehaviour {
	[SerializeField]
	private UIInput nameInput;
	[SerializeField]
	private UIInput birthdayInput; // yyyy-MM-dd
	[SerializeField]
	private UIInput genderInput;

	// The dialog's OK button calls this.
	public void OnOK () {
		int gender;
		int.TryParse ( genderInput.value, out gender ); // 0 when it is not a number
		Ralsafen.Connection.Controller.ApiStartupRegist.Send ( nameInput.value, birthdayInput.value, gender, MonoSingleton<ApiManager>.instance.RegistCallback );
		Destroy ( gameObject );
	}
}

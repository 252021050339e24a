/*
 * Onrenzhen checks the form. An empty name or an ID field that is not exactly 18 characters shows
 * an alert; otherwise the form's GameObject is deactivated.
 */
using UnityEngine;
using com.priravo.admin;
using UnityEngine.UI;

public class Authentication :  MonoBehaviour   {
	public InputField nameField;
	public InputField sfzField;



	GameObject go;

	// Use this for initialization
	void Start () {
		// Setmsg uses this cached object, so Start must have run before Onrenzhen is called.
		go = this.gameObject;
	
	}
	public void Onrenzhen(){
		string nametest = nameField.text;
		string sfztest = sfzField.text;

		if (nametest == string.Empty) {
			Alert.alert ("姓名不能为空！", delegate(int ynCode) {
				
				if(ynCode == Alert.YES){
				}
			});
		} else if (sfztest.Length == 18) {

			Setmsg ();

		} else {
			Alert.alert ("身份证格式有误！", delegate(int ynCode) {
				
				if(ynCode == Alert.YES){
				}
			});
		}

	}

	void Setmsg(){

		go.SetActive (false);

	}

}

/*
 * Blinks the Image: one second on, half a second off, seven times. On the eighth call it
 * deactivates its GameObject.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Finger : MonoBehaviour {
	Image tex;

	int c;
	void Awake () {
		c = 0;
		tex = GetComponent<Image> ();
		muestra ();
	}
	void muestra(){
		if(c > 6){
			gameObject.SetActive(false);
			return;
		}
		c++;
		tex.enabled = true;
		StartCoroutine (oculta());
	}
	IEnumerator oculta(){
		yield return new WaitForSeconds (Constants.One);
		tex.enabled = false;
		yield return new WaitForSeconds (Constants.Half);
		muestra ();

	}

}

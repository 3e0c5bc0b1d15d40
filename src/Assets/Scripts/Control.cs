/*
 * Starts the Anim sequence on pointer release, but only when the pointer moved at least 200 screen
 * pixels from where it was pressed.
 */
using UnityEngine;
using UnityEngine.Events;

using UnityEngine.SceneManagement;
using UnityEngine.Assertions;
using UnityEngine.EventSystems;

public class Control : MonoBehaviour, IPointerUpHandler, IPointerDownHandler{

	public Anim anim;

	int n, max;
	float mag;
	const float humbral=200f;
	
	void Awake(){
		
    }

    #region IPointerDownHandler implementation
	public void OnPointerDown(PointerEventData eventData){
	}
    #endregion

    #region IPointerUpHandler implementation
    public void OnPointerUp(PointerEventData eventData){
		mag = (eventData.pressPosition - eventData.position).magnitude;
		// Taps and short drags return here without triggering anything.
		if(mag < humbral){
			return;
		}
		anim.Activa();

	}
    #endregion
}

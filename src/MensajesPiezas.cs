/*
 * Offers five public toggles, each flipping the active state of one assigned GameObject. Each part
 * has its own bool, and the five pairs never share state.
 */
using UnityEngine;

public class MensajesPiezas : MonoBehaviour {

    public GameObject parte1;
    public GameObject parte2;
    public GameObject parte3;
    public GameObject parte4;
    public GameObject parte5;

    /// <summary>
    /// Default to false, so the first call on any toggle hides its part and the second shows it
    /// again.
    /// </summary>
    bool activa1;
    bool activa2;
    bool activa3;
    bool activa4;
    bool activa5;

	public void ControlPieza1 () {
        // activa1 holds the state to apply on the next call, not the current visibility: true
        // means the next call shows the part.
        if (activa1 == true)
        {
            parte1.gameObject.SetActive(true);
			activa1 = false;
        }
        else
        {
            parte1.gameObject.SetActive(false);
			activa1 = true;
        }
    }

    public void ControlPieza2() {
        if (activa2 == true)
        {
            parte2.gameObject.SetActive(true);
			activa2 = false;
        }
        else
        {
            parte2.gameObject.SetActive(false);
			activa2 = true;
        }
    }

    public void ControlPieza3() {
        if (activa3 == true)
        {
            parte3.gameObject.SetActive(true);
			activa3 = false;
        }
        else
        {
            parte3.gameObject.SetActive(false);
			activa3 = true;
        }
    }

    public void ControlPieza4() {
        if (activa4 == true)
        {
            parte4.gameObject.SetActive(true);
			activa4 = false;
        }
        else
        {
            parte4.gameObject.SetActive(false);
			activa4 = true;
        }
    }

    public void ControlPieza5()
    {
        if (activa5 == true)
        {
            parte5.gameObject.SetActive(true);
            activa5 = false;
        }
        else
        {
            parte5.gameObject.SetActive(false);
            activa5 = true;
        }
    }
}

/*
 * Drives a chat Text line. Start shows an opening line and fills a 40-entry table of short
 * phrases. Each call to Mensaje then replaces the text with one phrase picked at random.
 * RaycastObjetos calls Mensaje through SendMessage each time the Heart is hit.
 */
using UnityEngine.UI;
using UnityEngine;

public class ChatBrain : MonoBehaviour {

    public Text chat;
    /// <summary>
    /// Fixed size of 40, and Start fills every slot from 0 to 39. Some phrases appear twice, so
    /// those come up more often.
    /// </summary>
    string[] mensajes = new string[40];

	// Use this for initialization
	void Start () {
        chat.text = "Time to work!";
        mensajes[0] = "Get this!";
        mensajes[1] = "Take this!";
        mensajes[2] = "You're a real problem bro!";
        mensajes[3] = "Let me think!";
        mensajes[4] = "I need to relax!";
        mensajes[5] = "I need to work!";
        mensajes[6] = "Is this enough??";
        mensajes[7] = "You want more?";
        mensajes[8] = "I need to study!";
        mensajes[9] = "This is for you!";
        mensajes[10] = "Go!!";
        mensajes[11] = "I really need to work!";
        mensajes[12] = "I have enough!";
        mensajes[13] = "I get tired!";
        mensajes[14] = "I need to work!";
        mensajes[15] = "Go somewhere else!!";
        mensajes[16] = "Leave us alone!";
        mensajes[17] = "Don't bother me anymore!";
        mensajes[18] = "Go to sleep!!!";
        mensajes[19] = "There you are!";
        mensajes[20] = "Get this!";
        mensajes[21] = "Take this!";
        mensajes[22] = "You're a real problem bro!";
        mensajes[23] = "Let me think!";
        mensajes[24] = "I need to relax!";
        mensajes[25] = "I need to think calmly!";
        mensajes[26] = "I need time for myself!";
        mensajes[27] = "Let me concentrate!";
        mensajes[28] = "I have to do many things!";
        mensajes[29] = "Want to sleep !";
        mensajes[30] = "I want to rest for a while!";
        mensajes[31] = "I don't want to feel bad!";
        mensajes[32] = "I don't want to do this!";
        mensajes[33] = "You have to go!";
        mensajes[34] = "Are you happy now??";
        mensajes[35] = "Is this what you want??";
        mensajes[36] = "You know how to fly?";
        mensajes[37] = "Time to go!";
        mensajes[38] = "Let's dance!";
        mensajes[39] = "Fly away!!!";

    }
	
	public void Mensaje () {
        // Random.Range with integer arguments excludes the upper bound, so this gives 0 to 39,
        // always a valid index. Repeated calls can pick the same phrase twice in a row.
        int mensajeNum = Random.Range(0, mensajes.Length);
        chat.text = mensajes[mensajeNum];
    }
}

/*
 * Runs the shooting game. Each left click casts a ray from the main camera, draws a laser from
 * emisorLaser to the hit point for 0.1 s, and spawns sparks. Hitting the Heart-tagged object
 * raises damage, shrinks the health bar, changes the chat line, and knocks the heart back. Hitting
 * a Cajas-tagged object destroys it. When damage reaches 1, the win sequence runs. It blocks
 * further input, plays a sound, shows spriteWin after 2 s, and loads the "Finish" scene 3 s after
 * that.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RaycastObjetos : MonoBehaviour {

    public GameObject chispas;
    public GameObject chispasWinner;
    public GameObject emisorLaser;
    public GameObject spriteWin;
    public GameObject chat;
    public GameObject heart;
    public Image barraHeart;
    /// <summary>
    /// Starts at 0, and each Heart hit adds 0.02, so it takes about 50 hits to reach 1.
    /// </summary>
    float damage;

    public AudioClip sonidoLaser;
    public AudioClip sonidoWin;

    private LineRenderer laser;
    /// <summary>
    /// Once true, Update ignores all clicks for the rest of the scene.
    /// </summary>
    private bool win;

	void Update () {
		if(win == false)
        {
            if (Input.GetMouseButtonDown(0))
            {
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit))
                {
                    Debug.DrawLine(ray.origin, hit.point, Color.green);

                    // The laser line is shown on any hit, whatever its tag. Retardo hides it again
                    // 0.1 s later.
                    laser.enabled = true;
                    laser.SetPosition(0, emisorLaser.transform.position);
                    laser.SetPosition(1, hit.point);

                    print(hit.transform.gameObject.tag);
                    GetComponent<AudioSource>().PlayOneShot(sonidoLaser);
                    GameObject t = Instantiate(chispas, hit.point, Quaternion.identity);
                    Destroy(t, 4);
                    StartCoroutine(Retardo());
                    if (hit.transform.gameObject.tag == "Heart")
                    {
                        chat.SendMessage("Mensaje");
                        damage = damage + 0.02f;
                        // The bar scales along x from 1 down toward 0. After 10 hits damage is
                        // about 0.2, so the bar is at about 0.8 width.
                        barraHeart.transform.localScale = new Vector3(1-damage,1,1);
                        hit.transform.gameObject.SendMessage("GolpeRaycast", this.gameObject);
                        if (damage >= 1)
                        {
                            // Setting the scale to exactly 0 keeps float error in damage from
                            // leaving a sliver or a negative width.
                            barraHeart.transform.localScale = new Vector3(0, 1, 1);
                            GameObject newChispasWinner = Instantiate(chispasWinner, heart.transform.position, Quaternion.identity);
                            Destroy(newChispasWinner, 4);
                            StartCoroutine(RetardoOver());
                        }
                    }
                    if (hit.transform.gameObject.tag == "Cajas")
                    {
                        Destroy(hit.transform.gameObject);
                    }
                        
                }
            }
        }

        
    }

    IEnumerator RetardoOver()
    {
        // win is set before the first wait, so clicks during the 2 s delay cannot hit the Heart
        // again. Another hit would re-enter the damage >= 1 branch and start a second win
        // sequence.
        win = true;
        GetComponent<AudioSource>().PlayOneShot(sonidoWin);
        yield return new WaitForSeconds(2);
        spriteWin.gameObject.SetActive(true);
        StartCoroutine(RetardoFinish());


    }

    IEnumerator RetardoFinish()
    {
        
        // Together with the 2 s in RetardoOver, the Finish scene loads 5 seconds after the winning
        // hit.
        yield return new WaitForSeconds(3);
        SceneManager.LoadScene("Finish");


    }

    IEnumerator Retardo()
    {
        yield return new WaitForSeconds(0.1f);
        laser.enabled = false;
    }

    /// <summary>
    /// Resets the bar to full width and hides the win sprite so each play of the scene starts the
    /// same way. The laser LineRenderer is cached here because Update uses it on every hit.
    /// </summary>
    void Start()
    { 
        laser = GetComponent<LineRenderer>();
        barraHeart.transform.localScale = new Vector3(1, 1, 1);
        spriteWin.gameObject.SetActive(false);
        win = false;
    }
}

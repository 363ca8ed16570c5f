/*
 * Runs the mould-and-door step, in which a button starts a timed fill bar and a full bar reveals
 * Next. Input is chained: Start disables Btn, Click_Door disables the door button, Move_Mould
 * enables Btn only at its end, and Btn_Click disables Btn again. GameManager.Fill_bar gates the
 * bar: true means idle, Btn_Click sets it false, and Update sets it true once the bar is full.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;
public class Scene4 : MonoBehaviour 
{
	public GameObject Indicator;
	public GameObject Door;
	public Image BarBase;
	public Image Bar;
	public GameObject BaseBar2;
	public GameObject Next;
	// Use this for initialization
	void Awake()
	{
		// Places the shared Mould object on the left and enables its collider before Start runs.
		GameObject.Find ("Mould").transform.position = new Vector3 (-7.41f,-0.8386157f,0f);
		GameObject.Find ("Mould").GetComponent<BoxCollider> ().enabled = true;
	}
	void Start () 
	{	
		GameManager.Instance.Fill_bar = true;
		GameManager.Instance.Fill_Amount = 0;
		GameObject.Find ("Btn").GetComponent<tk2dButton> ().enabled = false;
		Indicator.transform.DOMove (new Vector3 (-2.988794f, 0.3906453f, 0f), 0.7f).SetEase (Ease.Linear);
		// Loops of -1 with Yoyo scale the indicator back and forth forever, so it keeps pulsing
		// while it moves between targets.
		Indicator.transform.DOScale (new Vector3 (0.9f,0.9f,0),0.4f).SetEase (Ease.InBounce).SetLoops (-1, LoopType.Yoyo);
	}
	void Click_Door()
	{
		Door.GetComponent<tk2dSprite> ().SetSprite ("door-open");
		Door.transform.position = new Vector3 (-0.8069801f,-1.23f);
		Indicator.transform.DOMove (new Vector3 (-6.02f, 0.3906453f), 0.7f).SetEase (Ease.Linear);
		Door.GetComponent<tk2dButton> ().enabled = false;
		// The 0.5 second delay lets the open-door sprite show before the mould slides toward it.
		GameObject.Find("Mould").transform.DOMove(new Vector3(-2.22f, -0.8386157f, 0), 0.7f).SetEase(Ease.Linear).SetDelay(0.5f);
		GameObject.Find ("Click_Sound").GetComponent<AudioSource>().Play();
	}
	IEnumerator Move_Mould()
	{
		GameObject.Find("Mould").transform.DOMove(new Vector3(-0.6746504f, 0.3857763f, 0), 0.4f).SetEase(Ease.Linear);
		GameObject.Find("Mould").transform.DOScale(new Vector3(0.7f, 0.7f, 0), 0.4f).SetEase(Ease.Linear);
		GameObject.Find ("Move_Sound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (0.5f);
		// Raising the door's sorting order to 12 after the mould has mostly arrived draws the door
		// over the mould, so the closed door hides it.
		Door.GetComponent<Renderer> ().sortingOrder = 12;
		yield return new WaitForSeconds (0.1f);
		Door.GetComponent<tk2dSprite> ().SetSprite ("door-close");
		Door.transform.position = new Vector3 (-0.8069801f,0.4110218f);
		Indicator.transform.DOMove (new Vector3 (0.83f, 0.06f), 0.5f).SetEase (Ease.Linear);
		GameObject.Find ("Btn").GetComponent<tk2dButton> ().enabled = true;
	}
	void Btn_Click()
	{
		GameObject.Find ("Click_Sound").GetComponent<AudioSource>().Play();
		// The near-instant rotation to 0 resets the dial before the 7 second turn to 149.57
		// degrees, which starts 0.2 seconds later.
		GameObject.Find("Btn").transform.DORotate(new Vector3(0, 0, 0), 0.001f).SetEase(Ease.Linear);
		GameObject.Find("Btn").transform.DORotate(new Vector3(0, 0, 149.57f), 7.0f).SetEase(Ease.Linear).SetDelay(0.2f);
		Indicator.transform.DOMove (new Vector3 (-6.02f, 0.06f), 0.5f).SetEase (Ease.Linear);
		Door.GetComponent<tk2dSpriteAnimator> ().Play ();
		BaseBar2.SetActive (true);
		GameManager.Instance.Fill_bar = false;
		GameObject.Find ("Btn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("Timer_Sound").GetComponent<AudioSource>().Play();
	}
	IEnumerator Go_Next()
	{	
		GameObject.Find ("Click_Sound1").GetComponent<AudioSource>().Play();
		Destroy (GameObject.Find ("Mould"));
		yield return new WaitForSeconds (0.6f);
		SceneManager.LoadScene (5);
	}
	void Update () 
	{
		// GetKey is true on every frame the key is held, not only the first.
		if (Input.GetKey (KeyCode.Escape)) 
		{
			Destroy (GameObject.Find ("Mould"));
			SceneManager.LoadScene (3);
		}
		if (GameManager.Instance.Fill_bar == false) 
		{
			if (Bar.GetComponent<Image> ().fillAmount < 1) 
			{
				// The fill grows by 0.002 each frame, so an empty bar fills in 500 frames, about
				// 8.3 seconds at 60 frames per second. The speed therefore follows the frame rate,
				// not elapsed time.
				Bar.GetComponent<Image> ().fillAmount += 0.002f;
				if (Bar.GetComponent<Image> ().fillAmount >= 1) 
				{
					GameObject.Find ("Particle_1").GetComponent<ParticleSystem> ().Play ();
					iTween.MoveTo (Next, iTween.Hash ("x", 4.18f, "y", 0.4110218f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBack));
					// Setting Fill_bar back to true stops any further fill steps, so this
					// completion block runs once.
					GameManager.Instance.Fill_bar = true;
					Door.GetComponent<tk2dSpriteAnimator> ().Stop ();
					GameObject.Find ("Clapping_Sound").GetComponent<AudioSource>().Play();
					GameObject.Find ("Timer_Sound").GetComponent<AudioSource>().Stop();
					Door.GetComponent<tk2dSprite> ().SetSprite ("door-close2-");
				}
			}
		}
	}
}

/*
 * Runs the decorating and eating stage. Awake picks the cup, cover and cream sprites from the
 * GameManager choices. A Select_Toppings button clears one Create_ flag, and Update then places
 * that topping on each click inside the cup area, while the Creat1 to Creat4 flags record which
 * types have been placed. Go_Next brings in the Eat control. Click_Eat clears Eat_It, after which
 * each click stamps and counts a bite mask; after 15 bites the buttons rearrange.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
public class Scene6 : MonoBehaviour 
{
	public GameObject[] Items;
	public Vector3 Position;
	public GameObject[] Jally;
	public GameObject[] Sprin;
	public GameObject[] Fruit;
	public GameObject[] Candy;
	public GameObject Icons;
	public GameObject Eat;
	public GameObject EatMask;
	public int Count_Click;
	public GameObject Replay1;
	public GameObject Home1;
	public GameObject Rate1;
	void Awake()
	{
		
		// Sprite names are built from the stored choices. For example, CupSelect 2 gives "C2",
		// Select_Cover 3 gives "L (3)" and Select_Cream 1 gives "CR-1".
		GameObject.Find ("Cup").GetComponent<tk2dSprite> ().SetSprite ("C"+GameManager.Instance.CupSelect);
		GameObject.Find ("Cover").GetComponent<tk2dSprite> ().SetSprite ("L ("+GameManager.Instance.Select_Cover+")");
		GameObject.Find ("Cover2").GetComponent<tk2dSprite> ().SetSprite ("L ("+GameManager.Instance.Select_Cover+")");
		GameObject.Find ("Cream").GetComponent<tk2dSprite> ().SetSprite ("CR-"+GameManager.Instance.Select_Cream);
	}
	// Use this for initialization
	void Start () 
	{	
		// True means a mode is off, so no placing or eating happens until a selection clears a
		// flag. The Creat flags start true, so Next waits until each topping type has been placed.
		GameManager.Instance.Create_Jallies = true;
		GameManager.Instance.Create_Sprincle = true;
		GameManager.Instance.Create_Fruit = true;
		GameManager.Instance.Create_Candy = true;
		GameManager.Instance.Eat_It = true;
		GameManager.Instance.Creat1 = true;
		GameManager.Instance.Creat2 = true;
		GameManager.Instance.Creat3 = true;
		GameManager.Instance.Creat4 = true;
		Count_Click = 0;
		AdsHandler.Instance.ShowUnityAd ();
	}
	public void Select_Toppings1(int D)
	{
		switch (D) 
		{
		// Only values 1 to 4 switch panels. Any other D leaves the panels as they are but still
		// turns placement off below.
		case 1:
			Items [0].SetActive (true);
			Items [1].SetActive (false);
			Items [2].SetActive (false);
			Items [3].SetActive (false);
			break;
		case 2:
			Items [0].SetActive (false);
			Items [1].SetActive (true);
			Items [2].SetActive (false);
			Items [3].SetActive (false);
			break;
		case 3:
			Items [0].SetActive (false);
			Items [1].SetActive (false);
			Items [2].SetActive (true);
			Items [3].SetActive (false);
			break;
		case 4:
			Items [0].SetActive (false);
			Items [1].SetActive (false);
			Items [2].SetActive (false);
			Items [3].SetActive (true);
			break;
		}
		// Opening a panel turns off any active topping mode, so the player must pick a variant
		// again before clicks place anything.
		GameManager.Instance.Create_Candy = true;
		GameManager.Instance.Create_Fruit = true;
		GameManager.Instance.Create_Jallies = true;
		GameManager.Instance.Create_Sprincle = true;

		GameObject.Find ("Click_Sound").GetComponent<AudioSource> ().Play ();
	}
	IEnumerator Go_Next()
	{
		GameObject.Find ("Click_Sound2").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.3f);
		Icons.SetActive(false);
		Items[0].SetActive (false);
		Items[1].SetActive (false);
		Items[2].SetActive (false);
		Items[3].SetActive (false);
		Eat.transform.DOMove (new Vector3 (3.121786f, 1.88803f, 0f), 0.5f).SetEase (Ease.InBounce);
		GameObject.Find ("Next").transform.DOMove (new Vector3 (6.92f, -1.250183f, 0f), 0.3f).SetEase (Ease.Linear);
		GameManager.Instance.Create_Candy = true;
		GameManager.Instance.Create_Fruit = true;
		GameManager.Instance.Create_Jallies = true;
		GameManager.Instance.Create_Sprincle = true;
	}
	void Click_Eat()
	{
		Eat.transform.DOMove (new Vector3 (6.121786f, 1.88803f, 0f), 0.5f).SetEase (Ease.InBounce);
		GameManager.Instance.Eat_It = false;
		// Destroy takes effect at the end of the frame, so childCount stays the same while the
		// loop walks the children.
		for (int i = 0; i < GameObject.Find ("Parent").transform.childCount; i++)
		{
			Destroy (GameObject.Find ("Parent").transform.GetChild (i).gameObject);
		}
		Replay1.transform.DOMove (new Vector3 (-5.96f, 1.88803f, 0f), 0.5f).SetEase (Ease.InBounce).SetDelay (0.3f);
		Home1.transform.DOMove (new Vector3 (-5.96f, 0.39f, 0f), 0.5f).SetEase (Ease.InBounce).SetDelay (0.6f);
		Rate1.transform.DOMove (new Vector3 (6.121786f, 0.4f, 0f), 0.5f).SetEase (Ease.InBounce).SetDelay (1.0f);
		// Count_Click restarts, so 15 new bites are needed before the buttons rearrange.
		Count_Click = 0;
		GameObject.Find ("Click_Sound2").GetComponent<AudioSource> ().Play ();
	}
	IEnumerator Replay2()
	{	
		GameObject.Find ("Click_Sound2").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.5f);
		SceneManager.LoadScene (1);
	}
	IEnumerator Home2()
	{	
		GameObject.Find ("Click_Sound2").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.5f);
		SceneManager.LoadScene (0);
	}
	IEnumerator Rate2()
	{	
		GameObject.Find ("Click_Sound2").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.5f);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.rainbow.cup.cake");
	}
	void Update () 
	{
		if (GameManager.Instance.Creat1 == false && GameManager.Instance.Creat2 == false 
			&& GameManager.Instance.Creat3 == false && GameManager.Instance.Creat4 == false) 
		{
			GameObject.Find ("Next").transform.DOMove (new Vector3 (2.92f, -1.250183f, 0f), 0.7f).SetEase (Ease.Linear);
			// Only Creat1 is reset. Placing another jelly while the other three are still false
			// triggers this move again.
			GameManager.Instance.Creat1 = true;
		}
		// Moving the count to 16 makes this run once per eating round; later bites raise the count
		// past 16 with no effect.
		if (Count_Click == 15)
		{
			Replay1.transform.DOMove (new Vector3 (-3.87f, 1.88803f, 0f), 0.5f).SetEase (Ease.InBounce).SetDelay (0.3f);
			Home1.transform.DOMove (new Vector3 (-3.87f, 0.39f, 0f), 0.5f).SetEase (Ease.InBounce).SetDelay (0.6f);
			Eat.transform.DOMove (new Vector3 (3.62f, 1.88803f, 0f), 0.5f).SetEase (Ease.InBounce).SetDelay (0.8f);
			Rate1.transform.DOMove (new Vector3 (3.62f, 0.4f, 0f), 0.5f).SetEase (Ease.InBounce).SetDelay (1.0f);
			Count_Click = 16;
		}
		if (Input.GetMouseButtonDown (0))
		{
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			// The ray origin gives the click point in world space, flattened to z 0.
			Position = new Vector3 (ray.origin.x , ray.origin.y ,0.0f);
			if (GameManager.Instance.Create_Jallies == false || GameManager.Instance.Create_Sprincle == false
				|| GameManager.Instance.Create_Fruit == false || GameManager.Instance.Create_Candy == false 
				|| GameManager.Instance.Eat_It == false) 
			{
				// Toppings are placed only inside x -1.71 to 1.64 and y -1.85 to 2.79. Modes are
				// checked in the order jelly, sprinkle, fruit, candy, and the first cleared one
				// wins.
				if (ray.origin.x > -1.71f) 
				{
					if (ray.origin.x < 1.64f) 
					{
						if (ray.origin.y > -1.85f) 
						{
							if (ray.origin.y < 2.79f) 
							{
								if (GameManager.Instance.Create_Jallies == false) 
								{
									// Selection numbers are 1-based, so Jallies 1 uses Jally[0].
									// The integer Random.Range gives an angle from 0 to 359
									// degrees.
									GameObject Make1 = (GameObject)Instantiate (Jally[GameManager.Instance.Jallies-1], Position, Quaternion.Euler (0,0,Random.Range(0,360)));
									// Jumping to the spawn point makes the piece bounce twice in
									// place, 0.6 units high, over 0.7 seconds.
									Make1.transform.DOJump (Position, 0.6f,2, 0.7f, false);
									GameObject.Find ("Particle_1").GetComponent<ParticleSystem> ().Play ();
									GameObject.Find ("Click_Sound3").GetComponent<AudioSource> ().Play ();
									GameObject.Find ("Particle_1").transform.position = Position;
									GameManager.Instance.Creat1 = false;
									// Returning ends this frame's Update, so a placement click is
									// never also counted as a bite.
									return;
								} 
								else if (GameManager.Instance.Create_Sprincle == false) 
								{
									GameObject Make2 = (GameObject)Instantiate (Sprin[GameManager.Instance.Sprincle-1], Position, Quaternion.Euler (0,0,Random.Range(0,360)));
									Make2.transform.DOJump (Position, 0.6f,2, 0.7f, false);
									GameManager.Instance.Creat2 = false;
									GameObject.Find ("Particle_2").GetComponent<ParticleSystem> ().Play ();
									GameObject.Find ("Click_Sound3").GetComponent<AudioSource> ().Play ();
									GameObject.Find ("Particle_2").transform.position = Position;
									return;
								} 
								else if (GameManager.Instance.Create_Fruit == false) 
								{
									GameObject Make3 = (GameObject)Instantiate (Fruit[GameManager.Instance.Fruits-1], Position, Quaternion.Euler (0,0,Random.Range(0,360)));
									Make3.transform.DOJump (Position, 0.6f,2, 0.7f, false);
									GameManager.Instance.Creat3 = false;
									GameObject.Find ("Particle_3").GetComponent<ParticleSystem> ().Play ();
									GameObject.Find ("Click_Sound3").GetComponent<AudioSource> ().Play ();
									GameObject.Find ("Particle_3").transform.position = Position;
									return;
								}
								else if (GameManager.Instance.Create_Candy == false) 
								{
									GameObject Make4 = (GameObject)Instantiate (Candy[GameManager.Instance.Candies-1], Position, Quaternion.Euler (0,0,Random.Range(0,360)));
									Make4.transform.DOJump (Position, 0.6f,2, 0.7f, false);
									GameManager.Instance.Creat4 = false;
									GameObject.Find ("Particle_1").GetComponent<ParticleSystem> ().Play ();
									GameObject.Find ("Click_Sound3").GetComponent<AudioSource> ().Play ();
									GameObject.Find ("Particle_1").transform.position = Position; 
									return;
								}
							}
						}
					}
				}
				// This larger bite area, x -2.24 to 2.14 and y -1.74 to 2.92, is reached only when
				// no topping was placed on this click.
				if (ray.origin.x > -2.24f) 
				{
					if (ray.origin.x < 2.14f) 
					{
						if (ray.origin.y > -1.74f) 
						{
							if (ray.origin.y < 2.92f) 
							{
								if (GameManager.Instance.Eat_It == false) 
								{
									GameObject Eaten = (GameObject)Instantiate (EatMask, Position, Quaternion.identity);
									// Keeping bites under Parent lets Click_Eat remove them all
									// together.
									Eaten.transform.parent = GameObject.Find ("Parent").transform;
									Count_Click++;
									// Checking isPlaying keeps rapid bites from restarting the eat
									// sound.
									if (!GameObject.Find ("Eat_Sound").GetComponent<AudioSource> ().isPlaying) {
										GameObject.Find ("Eat_Sound").GetComponent<AudioSource> ().Play ();
									}
								}
							}
						}
					}
				}
			}
		}
	}
}

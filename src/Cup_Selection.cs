/*
 * Handles the cup, cover and cream picks. Each pick stores its number in the shared GameManager
 * singleton, swaps in the matching sprite, animates it with DOTween or iTween, and plays a
 * particle effect or a click sound. The cup and cover picks bring the Next object into view.
 * Fill_It and Stop_It switch GameManager's Fill_Cream flag and the piping sound.
 */
using UnityEngine;

using UnityEngine.UI;   
using DG.Tweening;

public class Cup_Selection : MonoBehaviour {

	public GameObject Cover;
	public GameObject Cream;
	public Sprite[] MyImag; 

	public GameObject Image2;
		
	public void SelectOne(int a)
	{
		// The chosen number also names the sprite: a = 3 shows "C3".
		GameManager.Instance.CupSelect = a;

		GameObject.Find ("Cup").transform.localScale = new Vector2 (1f, 1f);
		GameObject.Find ("Cup").transform.DOJump(new Vector3(0f, -0.5320147f, 0f), 0.6f, 5, 0.7f, false);
		// Sorting order 7 draws the cup above its shadow at order 3.
		GameObject.Find ("Cup").GetComponent<Renderer>().sortingOrder = 7;
		GameObject.Find ("CupShadow").GetComponent<Renderer>().sortingOrder = 3;
		GameObject.Find ("Cup").GetComponent<tk2dSprite>().SetSprite ("C"+a);
		GameObject.Find ("Particle_1").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Next").transform.DOMove(new Vector3(4.05f, -0.21f, 0f), .7f).SetEase(Ease.Linear);
			
		GameObject.Find("Cup_Click").GetComponent<AudioSource>().Play();
	}

	public void Select_Cover(int b)
	{
		GameManager.Instance.Select_Cover = b;

		GameObject.Find ("Cover").transform.localScale = new Vector2 (1f, 1f);

		// Covers numbered 22 or less land at y -0.99, and higher numbers stop a little higher at
		// -0.86.
		if (GameManager.Instance.Select_Cover <= 22) 
		{
			GameObject.Find ("Cover").transform.DOJump (new Vector3 (0f, -0.99f, 0f), 0.6f, 2, 0.3f, false);
		}
		else
		{
			GameObject.Find ("Cover").transform.DOJump (new Vector3 (0f, -0.86f, 0f), 0.6f, 2, 0.3f, false);
		}
			
		GameObject.Find ("Cover").GetComponent<Renderer>().sortingOrder = 9;
		GameObject.Find ("Cover").GetComponent<tk2dSprite>().SetSprite ("L ("+b+")");
		GameObject.Find ("Next").transform.DOMove(new Vector3(4.05f, -0.21f, 0f), .7f).SetEase(Ease.Linear);
		GameObject.Find ("Particle_2").GetComponent<ParticleSystem> ().Play ();

		GameObject.Find("Cup_Click").GetComponent<AudioSource>().Play();
	}

	public void Select_Cream(int c)
	{
		Image2.SetActive (true);

		GameManager.Instance.Select_Cream = c;
		// c is 1-based: c = 1 reads MyImag[0], and c = 0 would fall outside the array. A
		// fillAmount of 0 starts the image empty.
		GameObject.Find ("Image").GetComponent<Image> ().sprite = MyImag[c-1];
		GameObject.Find ("Image").GetComponent<Image>().fillAmount = 0;	
		// This moves Next away, while the cup and cover picks move it into view.
		GameObject.Find ("Next").transform.DOMove(new Vector3(10.05f, 2.5f, 0f), .7f).SetEase(Ease.Linear);
		iTween.MoveTo (GameObject.Find ("PipingBag"), iTween.Hash ("x", 46.87f, "y",189.1f, "time",0.4f, "easetype",iTween.EaseType.linear, "Islocal", true));

	}

	public void Fill_It()
	{
		// Fill_It and Stop_It work as a pair: this clears Fill_Cream and starts the piping sound,
		// and Stop_It sets the flag back to true and stops the sound.
		GameManager.Instance.Fill_Cream = false;

		GameObject.Find ("Pip_Sound").GetComponent<AudioSource> ().Play ();
	}

	public void Stop_It()
	{
		GameManager.Instance.Fill_Cream = true;
		GameObject.Find ("Pip_Sound").GetComponent<AudioSource> ().Stop ();

	}

}

/*
 * Drives a colour-mixing step that can repeat over several bowls. Its progress is kept in
 * GameManager, so Start must reset it first. Move_Color takes a colour number C from 1 to 7, tilts
 * bottle "C"+C over the bowl, and picks the drop material, the sprites and the Color flag for C.
 * It then starts Rotate_It, which after 3.9 s returns the bottle to Position[C-1] and brings in
 * the spoon. Move_Bowl_Next clears the bowl, slides it back in, gives the spoon a fresh Drag and
 * counts the bowl, and Update shows the Next button once that count reaches 2.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class Scene2 : MonoBehaviour
{
	public GameObject Bowl;
	/// <summary>
	/// Indexed by C - 1, so it needs at least as many entries as the highest colour number used;
	/// Position follows the same rule.
	/// </summary>
	public Material[] materials;
	public Vector3[] Position;
	public GameObject Col;
	public GameObject Drop;
	public GameObject Mix_Color;
	public GameObject Spoon1;
	
	void Start()
	{
		GameManager.Instance.Select_Color = 0;
		GameManager.Instance.Count_Bowl = 0;
		Bowl.transform.DOMove (new Vector3 (0f, -0.5137132f, 0f), 0.7f, false).SetEase (Ease.Linear);

		GameManager.Instance.Color1 = 0;
		GameManager.Instance.Color2 = 0;
		GameManager.Instance.Color3 = 0;
		GameManager.Instance.Color4 = 0;
		GameManager.Instance.Color5 = 0;
		GameManager.Instance.Color6 = 0;
		GameManager.Instance.Color7 = 0;
	}
	
	void Move_Color(int C)
	{
		GameManager.Instance.Select_Color = C;

		GameObject.Find ("C" + C).transform.DOMove (new Vector3 (0.4f, 0.96f, 0), 0.7f, false).SetEase (Ease.Linear);
		GameObject.Find ("C" + C).transform.DORotate (new Vector3 (0, 0, 135.6f), 0.3f).SetEase (Ease.Linear).SetDelay(0.8f);
		GameObject.Find ("C" + C).GetComponent<tk2dButton> ().enabled = false;

		// With C = 3, materials[2] is used; a C of 0, or one above the array length, throws here.
		GameObject.Find ("Particle_Drop").GetComponent<Renderer> ().material = materials [C-1];
		GameObject.Find ("Particle_Drop").GetComponent<ParticleSystem> ().Play ();
		// The drop fills over 2.9 s after a 1 s delay, so it ends at 3.9 s, the same moment
		// Rotate_It rights the bottle.
		Drop.transform.DOScale (new Vector3 (1, 1, 0), 2.9f).SetEase (Ease.Linear).SetDelay(1f);
		
		Mix_Color.GetComponent<tk2dSprite> ().SetSprite ("G" + GameManager.Instance.Select_Color);
		Drop.GetComponent<tk2dSprite> ().SetSprite ("D-" + GameManager.Instance.Select_Color);

		Col.SetActive (true);
		
		StartCoroutine ("Rotate_It");

		// Only C from 1 to 7 sets a flag; any other value leaves all seven unchanged.
		switch (GameManager.Instance.Select_Color) 
		{ 
		case 1:
			GameManager.Instance.Color1 = 1;
			break;
		case 2:
			GameManager.Instance.Color2 = 1;
			break;
		case 3:
			GameManager.Instance.Color3 = 1;
			break;
		case 4:
			GameManager.Instance.Color4 = 1;
			break;
		case 5:
			GameManager.Instance.Color5 = 1;
			break;
		case 6:
			GameManager.Instance.Color6 = 1;
			break;
		case 7:
			GameManager.Instance.Color7 = 1;
			break;
		}

		GameObject.Find ("Click_Sound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Color_Sound").GetComponent<AudioSource> ().Play ();
	}
	
	IEnumerator Rotate_It()
	{
		yield return new WaitForSeconds(3.9f);
		// Select_Color is read again after the wait, so a Move_Color started during these 3.9 s
		// changes which bottle is returned.
		GameObject.Find ("C" + GameManager.Instance.Select_Color).transform.DORotate (new Vector3 (0, 0, 0), 0.3f).SetEase (Ease.Linear);

		switch (GameManager.Instance.Select_Color) 
		{ 
		case 1:
		case 2:
		case 3:
			GameObject.Find ("Particle_2").GetComponent<ParticleSystem> ().Play ();
			break;
		case 4:
		case 5:
			GameObject.Find ("Particle_1").GetComponent<ParticleSystem> ().Play ();
			break;
		case 6:
		case 7:
			GameObject.Find ("Particle_3").GetComponent<ParticleSystem> ().Play ();
			break;
		}

		GameObject.Find ("Particle_Sound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("C" + GameManager.Instance.Select_Color).transform.DOMove (Position[GameManager.Instance.Select_Color-1], 0.7f, false).SetEase (Ease.Linear);
		Spoon1.transform.DOMove (new Vector3 (3.230904f, -0.9553898f, 0), 0.7f, false).SetEase (Ease.Linear).SetDelay(0.9f);
	}

	IEnumerator Move_Bowl_Next()
	{
		// The check runs before the waits and the count rises 0.9 s later, so two quick calls can
		// both pass it.
		if(GameManager.Instance.Count_Bowl <=7)
		{
			yield return new WaitForSeconds(0.8f);
			Mix_Color.GetComponent<tk2dSprite>().color = new Vector4 (1, 1, 1, 0);
			Drop.GetComponent<tk2dSprite>().color = new Vector4 (1, 1, 1, 1);
			Drop.transform.localScale = new Vector2(0f,0f);
			Bowl.transform.position = new Vector3(-9.6f,-0.5137132f, 0f);	
			yield return new WaitForSeconds(0.1f);
			Bowl.transform.DOMove (new Vector3 (0f, -0.5137132f, 0f), 0.7f, false).SetEase (Ease.Linear);
			Col.SetActive(false);
			Spoon1.GetComponent<Renderer>().sortingOrder = 7;
			Spoon1.AddComponent<Drag>();
			GameManager.Instance.Count_Bowl++;
		}
	}
	
	IEnumerator Go_Next()
	{
		GameObject.Find ("Click_Sound").GetComponent<AudioSource> ().Play ();
	
		yield return new WaitForSeconds(0.6f);
		SceneManager.LoadScene (3);
	}

	void Update()
	{

		if (Input.GetKeyDown(KeyCode.Escape))
		{ 
			SceneManager.LoadScene(1);     
		}

		// Setting the count to 3 makes this fire only once; Move_Bowl_Next then counts on from 3.
		if (GameManager.Instance.Count_Bowl == 2) 
		{
			iTween.MoveTo(GameObject.Find ("Next"),iTween.Hash("x", 4.337367f,"y",2.766935f,"time", .5f, "easetype", iTween.EaseType.easeInOutBack));
			GameManager.Instance.Count_Bowl = 3;
		}
	}
}

/*
 * Sets up the piping stage from the colour choices in GameManager and reveals the Next control
 * once every fill flag has been cleared. Start shows one piping object for each colour whose flag
 * equals 1 and packs them into consecutive Pos slots. It also raises the six Fill flags that
 * Update checks, so whatever clears those flags is what ends the stage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
public class Scene3 : MonoBehaviour 
{
	public Vector3[] Pos;
	public GameObject[] Piping;
	public int Count_C;
	public GameObject Next;
	// Use this for initialization

	void Start()
	{	
		GameManager.Instance.Do_Color = true;
		GameManager.Instance.Fill1 = true;
		GameManager.Instance.Fill2 = true;
		GameManager.Instance.Fill3 = true;
		GameManager.Instance.Fill4 = true;
		GameManager.Instance.Fill5 = true;
		GameManager.Instance.Fill6 = true;

		if (GameManager.Instance.Color1 == 1)
		{
			Piping[0].SetActive(true);
			// Slots are taken in colour order. If only colours 1 and 3 are chosen and Count_C
			// starts at 0, Piping[0] goes to Pos[0] and Piping[2] goes to Pos[1]. Pos needs
			// Count_C plus one entry for each chosen colour.
			Piping [0].transform.position = Pos [Count_C];
			Count_C++;
		}
		if (GameManager.Instance.Color2 == 1)
		{
			Piping[1].SetActive(true);
			Piping [1].transform.position = Pos [Count_C];
			Count_C++;
		}
		if (GameManager.Instance.Color3 == 1)
		{
			Piping[2].SetActive(true);
			Piping [2].transform.position = Pos [Count_C];
			Count_C++;
		}
		if (GameManager.Instance.Color4 == 1)
		{
			Piping[3].SetActive(true);
			Piping [3].transform.position = Pos [Count_C];
			Count_C++;
		}
		if (GameManager.Instance.Color5 == 1)
		{
			Piping[4].SetActive(true);
			Piping [4].transform.position = Pos [Count_C];
			Count_C++;
		}
		if (GameManager.Instance.Color6 == 1)
		{
			Piping[5].SetActive(true);
			Piping [5].transform.position = Pos [Count_C];
			Count_C++;
		}	
		if (GameManager.Instance.Color7 == 1)
		{
			Piping[6].SetActive(true);
			Piping [6].transform.position = Pos [Count_C];
			Count_C++;
		}
		AdsHandler.Instance.ShowChartbost ();
	}
	IEnumerator Go_Next() 
	{
		GameObject.Find ("Click_Sound").GetComponent<AudioSource> ().Play ();
		// The 0.6 second wait lets the click sound play before the scene is replaced.
		yield return new WaitForSeconds (0.6f);
		SceneManager.LoadScene (4);
	}
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			Destroy (GameObject.Find ("Mould"));
			SceneManager.LoadScene (2);
		}
		if (GameManager.Instance.Fill1 == false && GameManager.Instance.Fill2 == false 
			&& GameManager.Instance.Fill3 == false && GameManager.Instance.Fill4 == false
			&& GameManager.Instance.Fill5 == false && GameManager.Instance.Fill6 == false) 
		{
			Next.transform.DOMove (new Vector3 (4.102823f, -0.0814054f, 0), 0.7f).SetEase (Ease.Linear);
			GameObject.Find ("Clapping_Sound").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("Piping_Sound").GetComponent<AudioSource> ().Stop ();
			// Setting Fill1 back to true breaks the all-false condition, so this reward block runs
			// once instead of every frame.
			GameManager.Instance.Fill1 = true;
		}
	}
}

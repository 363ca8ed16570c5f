/*
 * Drives the cream step. Start slides Container in two timed moves, and Go_Next steps through
 * three panels before loading scene 6. Update fills the "Image" bar while GameManager.Fill_Cream
 * is false. GameManager.Count_Click holds the current panel step and is reset to 0 in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;
public class Scene5 : MonoBehaviour 
{
	public GameObject Container;
	public GameObject Next;
	public GameObject Panel1;
	public GameObject Panel2;
	public GameObject Panel3;
	public GameObject Cream;
	public GameObject Img;
	// Use this for initialization
	void Start () 
	{	
		GameManager.Instance.Count_Click = 0;
		GameManager.Instance.Fill_Cream = true;
		iTween.MoveTo (Container, iTween.Hash ("x", 128.98f, "y", 0.3999634f, "time", 0.4f, "easetype", iTween.EaseType.linear, "Islocal",true));
		// The 0.4 second delay equals the first move's duration, so the second move begins as the
		// first one ends.
		iTween.MoveTo (Container, iTween.Hash ("x", 644, "y", 0.3999634f, "time", 0.4f, "delay", 0.4f, "easetype", iTween.EaseType.linear, "Islocal", true));
	}
	IEnumerator Go_Next() 
	{
		if (GameManager.Instance.Count_Click == 0)
		{
			Panel1.SetActive (false);
			Panel2.SetActive (true);
			GameManager.Instance.Count_Click += 1;
			Next.transform.DOMove (new Vector3 (7.05f, -0.21f, 0), 0.7f).SetEase (Ease.Linear);
		} 
		else if (GameManager.Instance.Count_Click == 1) 
		{
			Panel2.SetActive (false);
			Panel3.SetActive (true);
			GameManager.Instance.Count_Click += 1;
			Next.transform.DOMove (new Vector3 (7.05f, -0.21f, 0), 0.7f).SetEase (Ease.Linear);
		}
		else 
		{
			// Only the third call, when Count_Click is 2 or more, waits and loads scene 6. In that
			// path the click sound below plays only after the wait.
			yield return new WaitForSeconds (0.5f);
			SceneManager.LoadScene (6);
		}
		GameObject.Find ("Click_Sound").GetComponent<AudioSource>().Play();
	}

	// Update is called once per frame
	void Update () 
	{
		if (GameManager.Instance.Fill_Cream == false) 
		{
			if (GameObject.Find ("Image").GetComponent<Image> ().fillAmount < 1) 
			{
				// At 0.003 per frame an empty bar fills in about 334 frames.
				GameObject.Find ("Image").GetComponent<Image> ().fillAmount += 0.003f;
				if (GameObject.Find ("Image").GetComponent<Image> ().fillAmount >= 1) 
				{
					GameObject.Find ("Next").transform.DOMove (new Vector3 (2.67f, 2.50f, 0), 0.7f).SetEase (Ease.Linear);
					iTween.MoveTo (GameObject.Find("PipingBag"), iTween.Hash ("x", 748.3f, "y", 189.1f, "time", 0.4f, "easetype", iTween.EaseType.linear, "Islocal", true));
					// Resetting Fill_Cream to true stops the filling, so these completion moves
					// run once.
					GameManager.Instance.Fill_Cream = true;
				}
			}
		}
	}
}

/*
 * Runs the title screen. On start it keeps the background music going, then brings in five cups,
 * the title text and the Play button one at a time, half a second apart. After that the button and
 * text pulse without end, and Repeat_It makes the cups hop in turn. Play1 and Policy play a click,
 * wait, then load scene 1 or open a web page. Escape quits.
 */
using UnityEngine;
using System.Collections;

using DG.Tweening;

public class Main_Menu : MonoBehaviour {

	public GameObject Text;
	public GameObject Cup1,Cup2,Cup3,Cup4,Cup5;
	public GameObject Play;

	IEnumerator Start ()
	{
		// The music only starts when it is not already playing, so it is never restarted from the
		// beginning.
		if (!GameObject.Find ("Bg_Sound").GetComponent<AudioSource> ().isPlaying) 
		{
			GameObject.Find ("Bg_Sound").GetComponent<AudioSource> ().Play ();
		}

		// Each jump lands on the cup's resting spot. The 0.5 s waits are shorter than the 0.7 s
		// jumps, so the landings overlap.
		Cup1.transform.DOJump(new Vector3(-3.668341f, -0.1164612f, 0f), 5f, 1, 0.7f, false);

		yield return new WaitForSeconds(0.5f);	

		Cup2.transform.DOJump (new Vector3 (-2.34415f, -0.4312278f, 0f), 5f, 1, 0.7f, false);
		GameObject.Find("Move_Sound").GetComponent<AudioSource>().Play();

		yield return new WaitForSeconds(0.5f);	

		Cup4.transform.DOJump(new Vector3(2.215187f, -0.3150545f, 0f), 5f, 1, 0.7f, false);
		GameObject.Find("Move_Sound").GetComponent<AudioSource>().Play();

		yield return new WaitForSeconds(0.5f);	

		Cup5.transform.DOJump(new Vector3(3.61161f, -0.008424029f, 0f), 5f, 1, 0.7f, false);
		GameObject.Find("Move_Sound").GetComponent<AudioSource>().Play();

		yield return new WaitForSeconds(0.5f);	

		// Cup3, the middle cup, comes in last.
		Cup3.transform.DOJump(new Vector3(-0.0984793f, -0.07360232f, 0f), 5f, 1, 0.7f, false);
		GameObject.Find("Move_Sound").GetComponent<AudioSource>().Play();

		yield return new WaitForSeconds(0.5f);	

		Text.transform.DOMove(new Vector3(-2.54817f, 2.047299f, 0f), .8f).SetEase(Ease.InBounce);
		GameObject.Find("Move_Sound").GetComponent<AudioSource>().Play();

		yield return new WaitForSeconds(0.5f);	

		Play.transform.DOScale (new Vector3 (1f, 1f, 0f), .4f).SetEase (Ease.InBounce);
		GameObject.Find("Move_Sound").GetComponent<AudioSource>().Play();

		yield return new WaitForSeconds(0.5f);	

		// A loop count of -1 with Yoyo scales to 0.9 and back forever.
		Play.transform.DOScale (0.9f, 0.9f).SetLoops (-1, LoopType.Yoyo).SetEase (Ease.InBounce);
		Text.transform.DOScale (0.9f, 0.9f).SetLoops (-1, LoopType.Yoyo).SetEase (Ease.OutExpo);

		StartCoroutine ("Repeat_It");

	}
		
	/// <summary>
	/// Each cycle hops the cups in a fixed order, 1.2 s apart, and then starts a fresh copy of
	/// itself, so the hops repeat for as long as this object lives.
	/// </summary>
	IEnumerator Repeat_It()
	{
		yield return new WaitForSeconds(1.2f);

		Cup3.transform.DOJump(new Vector3(-0.0984793f, -0.07360232f, 0f), .5f, 3, 0.7f, false);

		yield return new WaitForSeconds(1.2f);

		Cup2.transform.DOJump (new Vector3 (-2.34415f, -0.4312278f, 0f), .5f, 3, 0.7f, false);

		yield return new WaitForSeconds(1.2f);

		Cup4.transform.DOJump(new Vector3(2.215187f, -0.3150545f, 0f), .5f, 3, 0.7f, false);

		yield return new WaitForSeconds(1.2f);

		Cup5.transform.DOJump(new Vector3(3.61161f, -0.008424029f, 0f), .5f, 3, 0.7f, false);

		yield return new WaitForSeconds(1.2f);

		Cup1.transform.DOJump(new Vector3(-3.668341f, -0.1164612f, 0f), .5f, 3, 0.7f, false);

		StartCoroutine ("Repeat_It");

	}

	IEnumerator Play1()
	{
		GameObject.Find("Click_Sound").GetComponent<AudioSource>().Play();

		yield return new WaitForSeconds(0.5f);

		// The 0.5 s wait lets the click sound play before the scene at build index 1 replaces this
		// one.
		Application.LoadLevel (1);
	}

	IEnumerator Policy()
	{
		GameObject.Find("Click_Sound").GetComponent<AudioSource>().Play();

		yield return new WaitForSeconds(0.5f);

		Application.OpenURL ("http://www.bellelix.example/privacy-policy.htm");
	}
		
	void Update () 
	{
		// Unity reports the Android back button as Escape, so back also quits.
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			Application.Quit();
		}

	}
}

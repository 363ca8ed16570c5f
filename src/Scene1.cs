/*
 * Plays a fixed cooking sequence. Each ingredient is brought to a shared pickup spot at (3.38,
 * -0.534); once its Move_ method runs, it is tweened over the bowl, tipped, emptied with particles
 * and sound, righted and sent off to x = 7. The last step of each pour coroutine slides the next
 * ingredient to the pickup spot, so the order is set in code: Powder from Start, then Butter,
 * Sugar, Salt, Flour, Egg, Milk and finally the spoon. Each coroutine's waits are matched to its
 * tween lengths, so changing a duration means changing the wait that follows it. When the stirring
 * animation completes, Next1 retires the spoon and brings in the Next button, and Go_Next shows an
 * interstitial and loads build index 2.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class Scene1 : MonoBehaviour
{
	public GameObject Flour;
	public GameObject Powder;
	public GameObject Butter;
	public GameObject Sugar;
	public GameObject Salt;
	public GameObject Egg;
	/// <summary>
	/// Scaled from its scene size to (1, 1, 0) over 3.6 s while the powder pours in Rotate_Powder.
	/// </summary>
	public GameObject P_Layer;
	/// <summary>
	/// B1 to B4 are not read through these fields; Rotate_Butter looks up scene objects with those
	/// names using GameObject.Find("B" + i).
	/// </summary>
	public GameObject B1;
	public GameObject B2;
	public GameObject B3;
	public GameObject B4;
	public GameObject Milk;
	public GameObject Spoon;
	/// <summary>
	/// Moved on screen by iTween in Next1.
	/// </summary>
	public GameObject Next;

	void Start()
	{
		// Every coroutine below brings the next item in with this same target and the same 0.7 s
		// duration.
		Powder.transform.DOMove (new Vector3 (3.38f, -0.5342029f, 0f), 0.7f, false).SetEase (Ease.Linear);
	}
	
	/// <summary>
	/// The non-coroutine Move_ methods here are started by name from Drag, when an ingredient is
	/// dragged into the bowl; Drag also calls Play_Animation while the spoon stirs.
	/// </summary>
	void Move_Powder()
	{
		Powder.transform.DOMove (new Vector3 (0.52f, 1.3f, 0f), 0.3f, false).SetEase (Ease.Linear);

		// Started by string, so the coroutine's name must match exactly; a rename fails only at
		// run time.
		StartCoroutine ("Rotate_Powder");
	}

	IEnumerator Rotate_Powder()
	{
		// The tilt starts 0.2 s into the 0.3 s move, so the two overlap for the last 0.1 s.
		yield return new WaitForSeconds(0.2f);
		Powder.transform.DORotate (new Vector3 (0, 0, 95.22f), 0.4f).SetEase (Ease.Linear);

		yield return new WaitForSeconds (0.4f);
		GameObject.Find ("Particle_Flour").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Flour_Sound").GetComponent<AudioSource> ().Play ();

		yield return new WaitForSeconds (0.4f);
		// The layer grows over 3.6 s and the next wait is 3.7 s, so it is full before the powder
		// is righted; the whole coroutine takes 0.2 + 0.4 + 0.4 + 3.7 + 0.3 = 5.0 s.
		P_Layer.transform.DOScale (new Vector3 (1f, 1f, 0), 3.6f).SetEase (Ease.Linear);

		yield return new WaitForSeconds (3.7f);
		GameObject.Find ("Particle_Sound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Particle_1").GetComponent<ParticleSystem> ().Play ();
		Powder.transform.DORotate (new Vector3 (0, 0, 0), 0.3f).SetEase (Ease.Linear);

		yield return new WaitForSeconds (0.3f);
		Powder.transform.DOMove (new Vector3 (7f, 1.3f, 0f), 0.3f, false).SetEase (Ease.Linear);

		// The exit and the next arrival start in the same frame; Butter's 0.7 s arrival runs
		// alongside this 0.3 s exit.
		Butter.transform.DOMove (new Vector3 (3.38f, -0.5342029f, 0f), 0.7f, false).SetEase (Ease.Linear);
	}

	void Move_Butter()
	{
		Butter.transform.DOMove (new Vector3 (0.86f, 1.99f, 0f), 0.3f, false).SetEase (Ease.Linear);
		
		StartCoroutine ("Rotate_Butter");
	}
	
	IEnumerator Rotate_Butter()
	{
		yield return new WaitForSeconds(0.2f);
		Butter.transform.DORotate (new Vector3 (0, 0, 54.99f), 0.4f).SetEase (Ease.Linear);

		yield return new WaitForSeconds (0.4f);
		GameObject.Find ("Particle_Butter").GetComponent<ParticleSystem> ().Play ();

		yield return new WaitForSeconds (0.4f);
		// i runs from 1 to 4, so B1..B4 each scale to half size in 0.2 s, 0.5 s apart, which takes
		// 2 s in total. If any of them is missing from the scene, Find returns null and the
		// coroutine throws here.
		for (int i = 1; i < 5; i++) {
			GameObject.Find ("B" + i).transform.DOScale (new Vector3 (0.5f, 0.5f, 0), 0.2f).SetEase (Ease.Linear);
			yield return new WaitForSeconds (0.5f);
		}

		yield return new WaitForSeconds (0.2f);
		GameObject.Find ("Particle_Sound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Particle_3").GetComponent<ParticleSystem> ().Play ();
		Butter.transform.DORotate (new Vector3 (0, 0, 0), 0.2f).SetEase (Ease.Linear);

		yield return new WaitForSeconds (0.3f);
		Butter.transform.DOMove (new Vector3 (7f, 1.3f, 0f), 0.3f, false).SetEase (Ease.Linear);
	
		Sugar.transform.DOMove (new Vector3 (3.38f, -0.5342029f, 0f), 0.7f, false).SetEase (Ease.Linear);
	}

	void Move_Sugar()
	{
		Sugar.transform.DOMove (new Vector3 (0.11f, 1.99f, 0f), 0.3f, false).SetEase (Ease.Linear);
		
		StartCoroutine ("Rotate_Sugar");
	}
	
	IEnumerator Rotate_Sugar()
	{
		yield return new WaitForSeconds(0.2f);
		Sugar.transform.DORotate (new Vector3 (0, 0, 180f), 0.2f).SetEase (Ease.Linear);

		yield return new WaitForSeconds (0.2f);
		GameObject.Find ("Salt_Sound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Particle_Sugar").GetComponent<ParticleSystem> ().Play ();
		// An endless yoyo between y 1.99 and 1.59 shakes the sugar, and it keeps running until
		// DOPause below.
		Sugar.transform.DOMove (new Vector3 (0.11f, 1.59f, 0), 0.3f, false).SetEase (Ease.Linear).SetLoops (-1,LoopType.Yoyo);
		// Sugar_L fills over 2.3 s and the wait is 2.4 s, so the shaking lasts about as long as
		// the fill.
		GameObject.Find ("Sugar_L").transform.DOScale (new Vector3 (1f, 1f, 0), 2.3f).SetEase (Ease.Linear);

		yield return new WaitForSeconds (2.4f);
		GameObject.Find ("Particle_Sound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Particle_2").GetComponent<ParticleSystem> ().Play ();
		// DOPause halts the endless shake tween on this transform; the DOMove created after it is
		// a new tween and is not paused.
		Sugar.transform.DOPause ();
		Sugar.transform.DOMove (new Vector3 (7f, 1.3f, 0f), 0.3f, false).SetEase (Ease.Linear);
	
		Salt.transform.DOMove (new Vector3 (3.38f, -0.5342029f, 0f), 0.7f, false).SetEase (Ease.Linear);
	}

	void Move_Salt()
	{
		Salt.transform.DOMove (new Vector3 (1.06f, 1.99f, 0f), 0.3f, false).SetEase (Ease.Linear);
		
		StartCoroutine ("Rotate_Salt");
	}
	
	IEnumerator Rotate_Salt()
	{
		yield return new WaitForSeconds(0.2f);
		Salt.transform.DORotate (new Vector3 (0, 0, 180f), 0.2f).SetEase (Ease.Linear);

		yield return new WaitForSeconds (0.2f);
		GameObject.Find ("Salt_Sound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Particle_Salt").GetComponent<ParticleSystem> ().Play ();
		// Same shake as the sugar, between y 1.99 and 1.59 at x 1.06.
		Salt.transform.DOMove (new Vector3 (1.06f, 1.59f, 0), 0.3f, false).SetEase (Ease.Linear).SetLoops (-1,LoopType.Yoyo);
		GameObject.Find ("Salt_L").transform.DOScale (new Vector3 (1f, 1f, 0), 2.3f).SetEase (Ease.Linear);

		yield return new WaitForSeconds (2.4f);
		GameObject.Find ("Particle_Sound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Particle_3").GetComponent<ParticleSystem> ().Play ();
		Salt.transform.DOPause ();
		Salt.transform.DOMove (new Vector3 (7f, 1.3f, 0f), 0.3f, false).SetEase (Ease.Linear);

		// Flour comes after Salt, not after Powder, even though both use the same pour spot and
		// 95.22° tilt.
		Flour.transform.DOMove (new Vector3 (3.38f, -0.5342029f, 0f), 0.7f, false).SetEase (Ease.Linear);
	}

	void Move_Flour()
	{
		Flour.transform.DOMove (new Vector3 (0.52f, 1.3f, 0f), 0.3f, false).SetEase (Ease.Linear);
		
		StartCoroutine ("Rotate_Flour");
	}

	IEnumerator Rotate_Flour()
	{
		yield return new WaitForSeconds(0.2f);
		Flour.transform.DORotate (new Vector3 (0, 0, 95.22f), 0.4f).SetEase (Ease.Linear);

		yield return new WaitForSeconds (0.4f);
		GameObject.Find ("Flour_Sound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Particle_Flour1").GetComponent<ParticleSystem> ().Play ();
	
		yield return new WaitForSeconds (0.4f);
		GameObject.Find ("Flour_L").transform.DOScale (new Vector3 (1f, 1f, 0), 3.6f).SetEase (Ease.Linear);

		yield return new WaitForSeconds (3.7f);
		GameObject.Find ("Particle_Sound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Particle_2").GetComponent<ParticleSystem> ().Play ();
		Flour.transform.DORotate (new Vector3 (0, 0, 0), 0.3f).SetEase (Ease.Linear);

		yield return new WaitForSeconds (0.3f);
		Flour.transform.DOMove (new Vector3 (7f, 1.3f, 0f), 0.3f, false).SetEase (Ease.Linear);

		Egg.transform.DOMove (new Vector3 (3.38f, -0.5342029f, 0f), 0.7f, false).SetEase (Ease.Linear);
	}

	void Move_Egg()
	{
		Egg.transform.DOMove (new Vector3 (1.9f, 1.33f, 0), 0.3f, false).SetEase (Ease.Linear);
	
		// Also started by string, like the Rotate_ coroutines, so Move_Egg2 must keep exactly this
		// name.
		StartCoroutine ("Move_Egg2");
	}
	
	IEnumerator Move_Egg2()
	{
		yield return new WaitForSeconds(0.2f);
		// Each yoyo leg lasts 0.3 s, so the 1.2 s wait allows four legs: the egg taps down and
		// back twice before it is paused.
		Egg.transform.DOMove (new Vector3 (1.9f, 0.46f, 0), 0.3f, false).SetEase (Ease.Linear).SetLoops (-1,LoopType.Yoyo);
		GameObject.Find ("Egg_Sound").GetComponent<AudioSource> ().Play ();

		yield return new WaitForSeconds (1.2f);
		Egg.transform.DOPause ();
		Egg.transform.DOMove (new Vector3 (0.52f, 1.3f, 0), 0.2f, false).SetEase (Ease.Linear);

		yield return new WaitForSeconds (0.3f);
		// The sprite is swapped only after the 0.2 s move to the pour spot has finished.
		Egg.GetComponent<tk2dSprite>().SetSprite("B-EGG-2");

		yield return new WaitForSeconds (0.1f);
		// Yolk is reparented to the Scene1 object so it stays behind when the egg slides off;
		// assigning transform.parent keeps its world position.
		GameObject.Find ("Yolk").transform.parent = GameObject.Find ("Scene1").transform;
		GameObject.Find ("Yolk").transform.DOMove (new Vector3 (0.46f, -0.3115766f, 0), 0.2f, false).SetEase (Ease.Linear);

		yield return new WaitForSeconds (0.3f);
		GameObject.Find ("Particle_Sound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Particle_1").GetComponent<ParticleSystem> ().Play ();
		Egg.transform.DOMove (new Vector3 (7f, 1.3f, 0f), 0.3f, false).SetEase (Ease.Linear);

		Milk.transform.DOMove (new Vector3 (3.38f, -0.5342029f, 0f), 0.7f, false).SetEase (Ease.Linear);
	}

	void Move_Milk()
	{
		Milk.transform.DOMove (new Vector3 (0.86f, 1.99f, 0), 0.3f, false).SetEase (Ease.Linear);
		
		StartCoroutine ("Rotate_Milk");
	}

	IEnumerator Rotate_Milk()
	{
		yield return new WaitForSeconds(0.2f);
		Milk.transform.DORotate (new Vector3 (0, 0, 97.47f), 0.4f).SetEase (Ease.Linear);

		yield return new WaitForSeconds (0.4f);
		GameObject.Find ("Particle_Milk").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Milk_Sound").GetComponent<AudioSource> ().Play ();
		// Milk_L fills over 4 s, and the 4.1 s wait keeps the milk tipped until the fill ends.
		GameObject.Find ("Milk_L").transform.DOScale (new Vector3 (1, 1, 0), 4).SetEase (Ease.Linear);
	

		yield return new WaitForSeconds (4.1f);
		GameObject.Find ("Particle_Sound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Particle_3").GetComponent<ParticleSystem> ().Play ();
		Milk.transform.DORotate (new Vector3 (0, 0, 0), 0.3f).SetEase (Ease.Linear);

		yield return new WaitForSeconds (0.3f);
		Milk.transform.DOMove (new Vector3 (7f, 1.3f, 0f), 0.3f, false).SetEase (Ease.Linear);

		// The spoon arrives last and nothing further is chained; the rest is driven through
		// Play_Animation.
		Spoon.transform.DOMove (new Vector3 (3.38f, -0.5342029f, 0), 0.7f, false).SetEase (Ease.Linear);
	}
	
	public void Play_Animation()
	{
		GameObject.Find ("Milk_L").GetComponent<tk2dSpriteAnimator> ().Resume ();
		// Plain assignment replaces any handler already set, so repeated calls still register
		// Next1 only once.
		GameObject.Find ("Milk_L").GetComponent<tk2dSpriteAnimator>().AnimationCompleted = Next1;
		StartCoroutine ("Change_Layer");
	}
	
	IEnumerator Change_Layer()
	{
		// After 2 s the milk layer drops to order 6, under the bowl at 7, because higher sorting
		// orders draw on top.
		yield return new WaitForSeconds (2);
		GameObject.Find ("Milk_L").GetComponent<Renderer> ().sortingOrder = 6;
		GameObject.Find ("Bowl1").GetComponent<Renderer> ().sortingOrder = 7;
	}
	
	void Next1(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip)
	{
		GameObject.Find ("Particle_2").GetComponent<ParticleSystem> ().Play ();
		// Removing Drag stops further dragging of the spoon; Destroy takes effect at the end of
		// the frame.
		Destroy (GameObject.Find ("Spoon").GetComponent<Drag> ());
	
		// Keeps the spoon's current y and slides it off to x 7.55.
		Spoon.transform.DOMove (new Vector3 (7.54817f, Spoon.transform.position.y, 0), 0.8f, false).SetEase (Ease.Linear);
		iTween.MoveTo(Next,iTween.Hash("x", 3.856306f,"y",-0.1188204f,"time", .5f, "easetype", iTween.EaseType.easeInOutBack));
		GameObject.Find ("Clapping_Sound").GetComponent<AudioSource> ().Play ();
	}
	
	IEnumerator Go_Next()
	{
		GameObject.Find ("Click_Sound").GetComponent<AudioSource> ().Play ();
		AdsHandler.Instance.ShowIntestitial ();
		// The 0.6 s delay lets the click sound start before the scene is replaced; 2 is a build
		// index.
		yield return new WaitForSeconds(0.6f);
		SceneManager.LoadScene (2);
	}

	void Update()
	{
		// GetKeyDown is true only on the frame the key goes down, so an Escape still held from the
		// scene before does not go back again.
		if (Input.GetKeyDown(KeyCode.Escape))
		{ 
			// Build index 0.
			SceneManager.LoadScene(0);     
		}
	}
}

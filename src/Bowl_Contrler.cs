using UnityEngine;
using DG.Tweening;

public class Bowl_Contrler : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		// The bowl survives scene loads.
		DontDestroyOnLoad (gameObject);
	}
	// Update is called once per frame
	void Update ()
	{

	} 
}

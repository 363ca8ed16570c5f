/*
 * Button handlers that record which variant of a topping type was chosen, as a 1-based number that
 * Scene6 uses minus one. Each handler makes its own type the only active placement mode by
 * clearing its Create_ flag and setting the other three. A shared click sound confirms each
 * choice.
 */
using UnityEngine;


public class Select_Toppings : MonoBehaviour 
{
	public void Select_Jalies(int D)
	{
		// For example, D 2 makes Scene6 place Jally[1] on each click inside the cup area.
		GameManager.Instance.Jallies = D;
		GameManager.Instance.Create_Jallies = false;
		GameManager.Instance.Create_Sprincle = true;
		GameManager.Instance.Create_Fruit = true;
		GameManager.Instance.Create_Candy = true;
		GameObject.Find ("Click_Sound2").GetComponent<AudioSource> ().Play ();
	}
	public void Select_Sprincle(int E)
	{
		GameManager.Instance.Sprincle = E;
		GameManager.Instance.Create_Sprincle = false;
		GameManager.Instance.Create_Jallies = true;
		GameManager.Instance.Create_Fruit = true;
		GameManager.Instance.Create_Candy = true;
		GameObject.Find ("Click_Sound2").GetComponent<AudioSource> ().Play ();
	}
	public void Select_Fruits (int F)
	{
		GameManager.Instance.Fruits = F;
		GameManager.Instance.Create_Fruit = false;
		GameManager.Instance.Create_Jallies = true;
		GameManager.Instance.Create_Sprincle = true;
		GameManager.Instance.Create_Candy = true;
		GameObject.Find ("Click_Sound2").GetComponent<AudioSource> ().Play ();
	}
	public void Select_Candt (int G)
	{
		GameManager.Instance.Candies = G;
		GameManager.Instance.Create_Candy = false;
		GameManager.Instance.Create_Fruit = true;
		GameManager.Instance.Create_Jallies = true;
		GameManager.Instance.Create_Sprincle = true;
		GameObject.Find ("Click_Sound2").GetComponent<AudioSource> ().Play ();
	}
}

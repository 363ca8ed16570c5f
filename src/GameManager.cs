/*
 * Holds game-wide state in one lazily created instance of a plain class that belongs to no scene.
 * Drag and Part_Collision read and write its fields directly.
 */
using UnityEngine;

public class GameManager
{
	private static GameManager instance;
    public bool check;
	public Vector3 Old_Pos;
	public bool Do_Color;
    public int Select_Color;
	public int Count_Bowl;
	/// <summary>
	/// In this declaration only Color4 and Color7 start at 1; Color1, Color2, Color3, Color5 and
	/// Color6 start at 0.
	/// </summary>
	public int Color1,Color2,Color3,Color4 = 1,Color5,Color6,Color7 = 1;

	public string Myname;
	public int Color_Num;
    public int CupSelect = 9;
    public int Count_Color;
    public int Select_Cover = 5;
    public bool Fill1,Fill2,Fill3,Fill4,Fill5,Fill6;
    public bool Fill_bar;
    public float Fill_Amount;
    public int Count_Click;
    
    public bool Fill_Cream;
    public int Select_Cream = 10;
    
    public int Jallies;
    public bool Create_Jallies;

    public int Sprincle;
    public bool Create_Sprincle;

    public int Fruits;
    public bool Create_Fruit;

    public int Candies;
    public bool Create_Candy;
    public bool Creat1,Creat2,Creat3,Creat4;
    public bool Eat_It;

    private GameManager()
    {
    }

	public static GameManager Instance
	{
		get {
            // The instance is created on first access without locking, and it is never replaced
            // afterward.
            if (instance == null)
                instance = new GameManager();

            return instance;
        }
	}
}

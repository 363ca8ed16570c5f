/*
 * Makes the object it sits on follow the pointer while pressed, keeping the grab offset, and runs
 * per-object rules chosen by the object's name or its Color1 tag. Most objects snap back to
 * GameManager.Instance.Old_Pos on release, but dropping an ingredient or the mould inside a target
 * rectangle removes this component and starts a coroutine on a scene object, so the trigger fires
 * once. The spoon and Sp1 instead react to whether the transform moved since the last frame,
 * driving a mixing animation, sound and a colour fade. Shared state such as Old_Pos, Do_Color,
 * Color_Num and Count_Bowl lives in the GameManager singleton, and Color_Num is later read by
 * Part_Collision.
 */
using UnityEngine;
using System;
using DG.Tweening;

[RequireComponent(typeof(BoxCollider))]

public class Drag : MonoBehaviour
{
   
   public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;

    private Vector3 screenPoint;
    private Vector3 offset;
 	
	void OnMouseDown() 
	{
        // Storing object position minus the pointer's world point keeps the grab spot under the
        // pointer instead of snapping the centre to it. Example: object at (1,0) grabbed at world
        // (0.5,0) gives offset (0.5,0), so a later pointer at (2,0) places it at (2.5,0).
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        Cursor.visible = false;
        if(ActionDownEvent != null){
            ActionDownEvent();
        }
        // There is one shared slot, so it holds the position of the most recently pressed object,
        // and OnMouseUp moves that object back here.
        GameManager.Instance.Old_Pos = transform.position;
        // Clearing Do_Color on press lets one drag into the colour area start piping; the drag
        // code sets it back to true so piping starts only once per press.
        if (gameObject.transform.tag == "Color1") {
			GameManager.Instance.Do_Color = false;

		}
        
    }
	
	void OnMouseDrag() 
	{
        Vector3 mouse = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 dragPosition = Camera.main.ScreenToWorldPoint (mouse) + offset;
        // Written only when it moves, so hasChanged below tells a still spoon from a stirring one.
        if (transform.position != dragPosition)
            transform.position = dragPosition;
        // Listeners run before any name rule below, including on the frame where this component is
        // destroyed.
        if(ActionMoveEvent != null){
            ActionMoveEvent();
        }
        // The test is strict on all four sides: x in (-2.05, 2.18) and y in (-1.67, 1.74), so
        // (0,0) triggers while x = 2.18 does not. Destroy takes effect at the end of the frame,
        // after which this object gets no more drag or release calls, so the coroutine starts once
        // and the item is not snapped back to Old_Pos. The coroutine runs on Scene1 and is looked
        // up by its string name.
        if(gameObject.transform.name=="Powder")
        {
            if(gameObject.transform.position.x > -2.05f)
            {
                if(gameObject.transform.position.x<2.18f)
                {
                    if(gameObject.transform.position.y>-1.67f)
                    {
                        if(gameObject.transform.position.y<1.74f)
                        {
                            Destroy(gameObject.GetComponent<Drag>());
                            GameObject.Find("Scene1").GetComponent<Scene1>().StartCoroutine("Move_Powder");
                        }
                    }
                }
            }
        
        }
        // Butterbg, Sugar, Salt, Flour, Egg1 and Milk below repeat the same rectangle and one-shot
        // pattern, each starting its own named coroutine on Scene1; Egg1 starts Move_Egg.
        if(gameObject.transform.name=="Butterbg")
        {
            if(gameObject.transform.position.x > -2.05f)
            {
                if(gameObject.transform.position.x<2.18f)
                {
                    if(gameObject.transform.position.y>-1.67f)
                    {
                        if(gameObject.transform.position.y<1.74f)
                        {
                            Destroy(gameObject.GetComponent<Drag>());
                            GameObject.Find("Scene1").GetComponent<Scene1>().StartCoroutine("Move_Butter");
                        }
                    }
                }
            }
        
        }
    
        if(gameObject.transform.name=="Sugar")
        {
            if(gameObject.transform.position.x > -2.05f)
            {
                if(gameObject.transform.position.x<2.18f)
                {
                    if(gameObject.transform.position.y>-1.67f)
                    {
                        if(gameObject.transform.position.y<1.74f)
                        {
                            Destroy(gameObject.GetComponent<Drag>());
                            GameObject.Find("Scene1").GetComponent<Scene1>().StartCoroutine("Move_Sugar");
                        }
                    }
                }
            }
        
        }
        if(gameObject.transform.name=="Salt")
        {
            if(gameObject.transform.position.x > -2.05f)
            {
                if(gameObject.transform.position.x<2.18f)
                {
                    if(gameObject.transform.position.y>-1.67f)
                    {
                        if(gameObject.transform.position.y<1.74f)
                        {
                            Destroy(gameObject.GetComponent<Drag>());
                            GameObject.Find("Scene1").GetComponent<Scene1>().StartCoroutine("Move_Salt");
                        }
                    }
                }
            }
        
        }
        if(gameObject.transform.name=="Flour")
        {
            if(gameObject.transform.position.x > -2.05f)
            {
                if(gameObject.transform.position.x<2.18f)
                {
                    if(gameObject.transform.position.y>-1.67f)
                    {
                        if(gameObject.transform.position.y<1.74f)
                        {
                            Destroy(gameObject.GetComponent<Drag>());
                            GameObject.Find("Scene1").GetComponent<Scene1>().StartCoroutine("Move_Flour");
                        }
                    }
                }
            }
        
        }
        if(gameObject.transform.name=="Egg1")
        {
            if(gameObject.transform.position.x > -2.05f)
            {
                if(gameObject.transform.position.x<2.18f)
                {
                    if(gameObject.transform.position.y>-1.67f)
                    {
                        if(gameObject.transform.position.y<1.74f)
                        {
                            Destroy(gameObject.GetComponent<Drag>());
                            GameObject.Find("Scene1").GetComponent<Scene1>().StartCoroutine("Move_Egg");
                        }
                    }
                }
            }
        
        }
        if(gameObject.transform.name=="Milk")
        {
            if(gameObject.transform.position.x > -2.05f)
            {
                if(gameObject.transform.position.x<2.18f)
                {
                    if(gameObject.transform.position.y>-1.67f)
                    {
                        if(gameObject.transform.position.y<1.74f)
                        {
                            Destroy(gameObject.GetComponent<Drag>());
                            GameObject.Find("Scene1").GetComponent<Scene1>().StartCoroutine("Move_Milk");
                        }
                    }
                }
            }
        
        }
        if(gameObject.transform.name=="Spoon")
        {
            // Stays false unless all four bounds pass, so the single pause after the nested tests
            // covers every way of being outside the rectangle.
            bool insideBowl = false;
            // The spoon uses a smaller rectangle: x in (-1.52, 1.44), y in (-0.54, 0.38).
            if(gameObject.transform.position.x > -1.52f)    
            {
                if(gameObject.transform.position.x<1.44f)
                {
                    if(gameObject.transform.position.y>-0.54f)
                    {
                        if(gameObject.transform.position.y<0.38f)
                        {
                            
                            if(gameObject.transform.hasChanged==true)
                            {
                                // Resetting the flag means the next drag frame sees only movement
                                // made after this one.
                                gameObject.transform.hasChanged=false;
                                
                                // Milk_L's default clip is started only when the "Flour" clip is
                                // not playing.
                                if(!GameObject.Find("Milk_L").GetComponent<tk2dSpriteAnimator>().IsPlaying("Flour"))
                                {
                                    GameObject.Find("Milk_L").GetComponent<tk2dSpriteAnimator>().Play();
                                    GameObject.Find("Mixing_Sound").GetComponent<AudioSource>().Play();
                                }
                                // A paused animator is resumed through Scene1.Play_Animation
                                // rather than here.
                                if(GameObject.Find("Milk_L").GetComponent<tk2dSpriteAnimator>().Paused==true)
                                {
                                    GameObject.Find("Scene1").GetComponent<Scene1>().Play_Animation();  
                                    GameObject.Find("Mixing_Sound").GetComponent<AudioSource>().Play();
                                }

                            }
                            else
                            {
                                // Holding the spoon still inside the rectangle pauses both the
                                // animation and the mixing sound.
                                GameObject.Find("Milk_L").GetComponent<tk2dSpriteAnimator>().Pause();  
                                GameObject.Find("Mixing_Sound").GetComponent<AudioSource>().Pause();
                            }
                            insideBowl = true;
                        }
                    }
                }
            }
            if(!insideBowl)
            {
                GameObject.Find("Milk_L").GetComponent<tk2dSpriteAnimator>().Pause(); 
                GameObject.Find("Mixing_Sound").GetComponent<AudioSource>().Pause();
            }
        } 
    if(gameObject.transform.tag == "Color1"){
            // The colour area is x in (-2.42, 2.72), y in (-2.21, 1.6).
            if (gameObject.transform.position.x > -2.42f) {
                if (gameObject.transform.position.x < 2.72f) {
                    if (gameObject.transform.position.y > -2.21f) {
                        if (gameObject.transform.position.y < 1.6f) {
                            if (GameManager.Instance.Do_Color == false) {
                                gameObject.transform.GetChild (0).GetComponent<ParticleSystem> ().Play ();
                                GameObject.Find("Piping_Sound").GetComponent<AudioSource>().Play();
                                GameManager.Instance.Myname = gameObject.name;
                                // The last character of the object's name becomes the colour
                                // number, so a name ending in 3 gives Color_Num 3. That character
                                // must be a digit, or Convert.ToInt32 throws, and Part_Collision
                                // uses the value as a 1-based index into its sprite array.
                                GameManager.Instance.Myname = GameManager.Instance.Myname.Substring (GameManager.Instance.Myname.Length - 1, 1);
                                GameManager.Instance.Color_Num = Convert.ToInt32 (GameManager.Instance.Myname);
                                GameManager.Instance.Do_Color = true;
                            }
                        }
                    }
                }
            }
		}
        if(gameObject.transform.name=="Sp1")
        {
            if(gameObject.transform.hasChanged==true)
            {
                gameObject.transform.hasChanged=false;
                // Each frame with movement raises Mix_Color's alpha by 0.003 and lowers Drop's by
                // 0.003, so going from 0 to 1 takes about 334 moved frames. The < 1 guard keeps
                // the completion block from running again after the frame that reaches 1.
                if(GameObject.Find("Mix_Color").GetComponent<tk2dSprite>().color.a < 1){
                    GameObject.Find("Mix_Color").GetComponent<tk2dSprite>().color = new Vector4(1f,1f,1f,GameObject.Find("Mix_Color").GetComponent<tk2dSprite>().color.a + 0.003f);
                    GameObject.Find("Drop").GetComponent<tk2dSprite>().color = new Vector4(1f,1f,1f,GameObject.Find("Drop").GetComponent<tk2dSprite>().color.a - 0.003f);
                    if(!GameObject.Find("Mixing_Sound").GetComponent<AudioSource>().isPlaying){
                        GameObject.Find("Mixing_Sound").GetComponent<AudioSource>().Play();
                    }
                    if(GameObject.Find("Mix_Color").GetComponent<tk2dSprite>().color.a >= 1){
                        GameObject.Find("Particle_2").GetComponent<ParticleSystem>().Play();
                        GameObject.Find("Mixing_Sound").GetComponent<AudioSource>().Stop();
                        GameObject.Find("Particle_Sound").GetComponent<AudioSource>().Play();
                        // Only while Count_Bowl is below 7 does the bowl leave: dragging stops,
                        // and Bowl and Sp1 tween linearly to x = 7 over 0.7 seconds before
                        // Scene2's Move_Bowl_Next starts.
                        if(GameManager.Instance.Count_Bowl < 7){
                            Destroy(gameObject.GetComponent<Drag>());
                            GameObject.Find("Bowl").transform.DOMove(new Vector3(7f,-0.5137132f,0f),0.7f,false).SetEase(Ease.Linear);
                            gameObject.transform.DOMove(new Vector3(7f,gameObject.transform.position.y,0f),0.7f,false).SetEase(Ease.Linear);
                            GameObject.Find("Scene2").GetComponent<Scene2>().StartCoroutine("Move_Bowl_Next");
                        }
                    }
                }
            }else{
                // A frame without movement pauses the mixing sound, so it plays only while the
                // spoon moves.
                GameObject.Find("Mixing_Sound").GetComponent<AudioSource>().Pause();
            }
            gameObject.GetComponent<Renderer>().sortingOrder = 5;
            // Sp1 is clamped to x in [-1.178309, 0.774677] and y in [-1.220844, 0.3908439]; the
            // Vector2 conversion also sets z to 0. Pulling past an edge still writes the position
            // each frame, so hasChanged stays true there.
            if(gameObject.transform.position.x < -1.178309){
                gameObject.transform.position = new Vector2(-1.178309f,gameObject.transform.position.y);
            }
            if(gameObject.transform.position.x > 0.774677f){
                gameObject.transform.position = new Vector2(0.774677f,gameObject.transform.position.y);
            }
            if(gameObject.transform.position.y < -1.220844f){
                gameObject.transform.position = new Vector2(gameObject.transform.position.x,-1.220844f);
            }
            if(gameObject.transform.position.y > 0.3908439f){
                gameObject.transform.position = new Vector2(gameObject.transform.position.x,0.3908439f);
            }
        }
        // The mould target is x in (-3.15, 2.31), y in (-0.21, 2.58), and it starts Scene4's
        // Move_Mould once.
        if(gameObject.transform.name=="Mould")
        {
            if(gameObject.transform.position.x > -3.15f)
            {
                if(gameObject.transform.position.x<2.31f)
                {
                    if(gameObject.transform.position.y>-0.21f)
                    {
                        if(gameObject.transform.position.y<2.58f)
                        {
                            Destroy(gameObject.GetComponent<Drag>());
                            GameObject.Find("Scene4").GetComponent<Scene4>().StartCoroutine("Move_Mould");
                        }
                    }
                }
            }
        
        }

    }
	
	void OnMouseUp()
	{
        Cursor.visible = true;
        if(ActionUpEvent != null){
            ActionUpEvent();
        }
        // Sp1 stays where it is released and only pauses the mixing sound; every other object
        // snaps back to the shared Old_Pos.
        if(gameObject.transform.name=="Sp1"){
			GameObject.Find ("Mixing_Sound").GetComponent<AudioSource> ().Pause ();
		}else{
			transform.position = GameManager.Instance.Old_Pos;
		}
        if(gameObject.transform.name=="Spoon"){
            GameObject.Find("Milk_L").GetComponent<tk2dSpriteAnimator>().Pause();
            GameObject.Find("Mixing_Sound").GetComponent<AudioSource>().Pause();
        }
        // Setting Do_Color to true blocks piping until the next press clears it, and the next
        // block stops the child particles and piping sound.
        if (gameObject.transform.tag == "Color1") {
			GameManager.Instance.Do_Color = true;
		}
		if (gameObject.transform.tag == "Color1") {
			gameObject.transform.GetChild (0).GetComponent<ParticleSystem> ().Stop ();
			GameObject.Find("Piping_Sound").GetComponent<AudioSource>().Stop();
		}
    }
}

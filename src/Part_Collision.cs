/*
 * Each particle hit on an object named Col1 to Col6 grows the matching M1 to M6 sprite by 0.02 in
 * x and y until its x scale reaches 1. The sprite is swapped on every hit to the entry of Myname
 * picked by GameManager.Instance.Color_Num, which Drag sets from the piping nozzle's name, so the
 * fill shows the colour being piped. When x first reaches 1, a particle burst and sound play and
 * the matching FillN flag is cleared. Starting from scale 0, a sprite needs roughly 50 hits to
 * fill.
 */
using UnityEngine;

public class Part_Collision : MonoBehaviour {
    /// <summary>
    /// Only the sprite names are used, to look up a tk2d sprite by name. Color_Num 1 picks the
    /// first entry, and Color_Num 0, its value before any piping, would index -1 and throw.
    /// </summary>
    public Sprite[] Myname;
    void OnParticleCollision(GameObject other)
    {
        if(gameObject.transform.name=="Col1")
        {
            if(GameObject.Find("M1").transform.localScale.x<1)
            {
                // The z scale is written as 0 each time, whatever its previous value.
                GameObject.Find("M1").transform.localScale = new Vector3(GameObject.Find("M1").transform.localScale.x+0.02f,GameObject.Find("M1").transform.localScale.y+0.02f,0);
                GameObject.Find("M1").GetComponent<tk2dSprite>().SetSprite(Myname[GameManager.Instance.Color_Num-1].name);
                // The check runs after the growth step, and the outer < 1 test blocks later hits,
                // so the burst plays only on the hit that completes the fill.
                if(GameObject.Find("M1").transform.localScale.x>=1)
                {
                    GameObject.Find("Particle_2").GetComponent<ParticleSystem>().Play();
                    GameObject.Find("Particle_Sound").GetComponent<AudioSource>().Play();
                    GameManager.Instance.Fill1 = false;

                }
            }
            
        }
        // Col2 to Col6 repeat the same steps with their own M sprite and Fill flag. Col1 and Col4
        // use Particle_2, Col2 and Col6 use Particle_3, and Col3 and Col5 use Particle_1.
        if(gameObject.transform.name=="Col2")
        {
            if(GameObject.Find("M2").transform.localScale.x<1)
            {
                GameObject.Find("M2").transform.localScale = new Vector3(GameObject.Find("M2").transform.localScale.x+0.02f,GameObject.Find("M2").transform.localScale.y+0.02f,0);
                GameObject.Find("M2").GetComponent<tk2dSprite>().SetSprite(Myname[GameManager.Instance.Color_Num-1].name);
                if(GameObject.Find("M2").transform.localScale.x>=1)
                {
                    GameObject.Find("Particle_3").GetComponent<ParticleSystem>().Play();
                    GameObject.Find("Particle_Sound").GetComponent<AudioSource>().Play();
                    GameManager.Instance.Fill2 = false;

                }
            }
            
        }
        if(gameObject.transform.name=="Col3")
        {
            if(GameObject.Find("M3").transform.localScale.x<1)
            {
                GameObject.Find("M3").transform.localScale = new Vector3(GameObject.Find("M3").transform.localScale.x+0.02f,GameObject.Find("M3").transform.localScale.y+0.02f,0);
                GameObject.Find("M3").GetComponent<tk2dSprite>().SetSprite(Myname[GameManager.Instance.Color_Num-1].name);
                if(GameObject.Find("M3").transform.localScale.x>=1)
                {
                    GameObject.Find("Particle_1").GetComponent<ParticleSystem>().Play();
                    GameObject.Find("Particle_Sound").GetComponent<AudioSource>().Play();
                     GameManager.Instance.Fill3 = false;
                }
            }
            
        }
        if(gameObject.transform.name=="Col4")
        {
            if(GameObject.Find("M4").transform.localScale.x<1)
            {
                GameObject.Find("M4").transform.localScale = new Vector3(GameObject.Find("M4").transform.localScale.x+0.02f,GameObject.Find("M4").transform.localScale.y+0.02f,0);
                GameObject.Find("M4").GetComponent<tk2dSprite>().SetSprite(Myname[GameManager.Instance.Color_Num-1].name);
                if(GameObject.Find("M4").transform.localScale.x>=1)
                {
                    GameObject.Find("Particle_2").GetComponent<ParticleSystem>().Play();
                    GameObject.Find("Particle_Sound").GetComponent<AudioSource>().Play();
                    GameManager.Instance.Fill4 = false;

                }
            }
            
        }
        if(gameObject.transform.name=="Col5")
        {
            if(GameObject.Find("M5").transform.localScale.x<1)
            {
                GameObject.Find("M5").transform.localScale = new Vector3(GameObject.Find("M5").transform.localScale.x+0.02f,GameObject.Find("M5").transform.localScale.y+0.02f,0);
                GameObject.Find("M5").GetComponent<tk2dSprite>().SetSprite(Myname[GameManager.Instance.Color_Num-1].name);
                if(GameObject.Find("M5").transform.localScale.x>=1)
                {
                    GameObject.Find("Particle_1").GetComponent<ParticleSystem>().Play();
                    GameObject.Find("Particle_Sound").GetComponent<AudioSource>().Play();
                    GameManager.Instance.Fill5 = false;

                }
            }
            
        }
        if(gameObject.transform.name=="Col6")
        {
            if(GameObject.Find("M6").transform.localScale.x<1)
            {
                GameObject.Find("M6").transform.localScale = new Vector3(GameObject.Find("M6").transform.localScale.x+0.02f,GameObject.Find("M6").transform.localScale.y+0.02f,0);
                GameObject.Find("M6").GetComponent<tk2dSprite>().SetSprite(Myname[GameManager.Instance.Color_Num-1].name);
                if(GameObject.Find("M6").transform.localScale.x>=1)
                {
                    GameObject.Find("Particle_3").GetComponent<ParticleSystem>().Play();
                    GameObject.Find("Particle_Sound").GetComponent<AudioSource>().Play();
                     GameManager.Instance.Fill6 = false;
                }
            }
            
        }
    }
}

/*
 * Moves a bullet along its up direction on each physics step and destroys it once it leaves the
 * camera's view. A sunbullet moves 0.1 per step and ignores bulletSpeed.
 */
using UnityEngine.UI;
using UnityEngine;


public class bulletone : MonoBehaviour
{
    Vector2 max, min;
    [SerializeField]
    float bulletSpeed = 0.04f;
  public   bool sunbullet;

    void Start()
    {
        
    }
    void FixedUpdate()
    {
        // Movement happens only at a timeScale of exactly 1, but the bounds check below still
        // runs.
        if(Time.timeScale==1)
        {
            if (sunbullet)
            {
                transform.Translate(transform.up * 0.1f, Space.World);

            }
            else
            {
                transform.Translate(transform.up * bulletSpeed, Space.World);

            }
        }

        // Destorys out of screen bullets for boss use x clamp.
       min = Camera.main.ViewportToWorldPoint(new Vector2(0, 0));
        // Viewport corners (0,0) and (1,1) become the visible world rectangle, recomputed each
        // step so camera movement is followed.
        max = Camera.main.ViewportToWorldPoint(new Vector2(1, 1));

        //destory

        if (transform.position.y < min.y || transform.position.y > max.y || transform.position.x > max.x || transform.position.x < min.x)
        {
            Destroy(gameObject);
        }
           
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "sheild")
        {
        }
        if(col.gameObject.tag=="player")
        {
            return;
        }
        if(col.gameObject.tag=="maxattack")
        {
            // The bullet is deactivated here rather than destroyed.
            gameObject.SetActive(false);
        }
    }
}

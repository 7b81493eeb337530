/*
 * Handles the player's trigger contacts with pickups by checking the other object's tag, then
 * changing shared static counters, fields on a nearby dragobject component and saved PlayerPrefs
 * values. The dragobject reference is looked up once in Awake among the parent's children, and
 * every pickup branch except the laser one uses it. A shield pickup starts a coroutine that clears
 * the shield flag after a delay.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PowerUpCollection : MonoBehaviour
{
    private dragobject dragObjectScript;

    void Awake()
    {
        dragObjectScript =
            gameObject.transform.parent.GetComponentInChildren<dragobject>();
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        // spraydouble
        if (col.gameObject.tag == "bulletpowerup")
        {
            // The count stops at 4, but Startnow still runs on every pickup.
            if (dragobject.count < 4)
                dragobject.count++;
            dragObjectScript.Startnow();
            Destroy(col.gameObject);
        }



        //  packpoints or need 
        if (col.gameObject.tag == "star")
        {
            // Stars are scored and returned to the pool only while restart.pausego is true;
            // otherwise the star is left where it is.
            if(restart.pausego)
            {
                enemyPool.Instance.addBackToPool("Stars", col.gameObject);
                playerenter.points += 4;
                health.star += 4;
                dragObjectScript.PlayCoinCollectionSound();
            }

        }
        if(col.gameObject.tag=="shieldpowerup")
        {
            dragObjectScript.sheildpower = true;
            Instantiate(dragObjectScript.sheild,transform.position,Quaternion.identity);
            dragObjectScript.PlayPowerUpCollectionSound();
            // A new pickup restarts the timer, so only the last pickup's timer clears sheildpower.
            StopCoroutine("sheildtimer");
            // The coroutine is started by name because StopCoroutine with a string only stops
            // coroutines that were started with a string.
            StartCoroutine("sheildtimer");
            Destroy(col.gameObject);
        }
        if (col.gameObject.tag == "bullet1powerup")
        {
            dragObjectScript.PlayPowerUpCollectionSound();
            // This only ever raises incbulit from 0 to 1.
            if (dragObjectScript.incbulit < 1)
                dragObjectScript.incbulit++;
          

            Destroy(col.gameObject);
        }
        if(col.gameObject.tag=="rocketpowerup")
        {
            dragObjectScript.PlayPowerUpCollectionSound();
            // The saved count goes up by one and is stored both in the static field and in
            // PlayerPrefs, so a saved 2 becomes 3.
            restart.maxcount = PlayerPrefs.GetInt("mtcount") + 1;
            PlayerPrefs.SetInt("mtcount", restart.maxcount);
            Destroy(col.gameObject);
        }
        if(col.gameObject.tag=="laser")
        {
            return;
        }
    }

    IEnumerator sheildtimer()
    {
        // Realtime waits keep counting while timeScale is 0, so the shield still runs out during a
        // pause.
        if(PlayerPrefs.GetInt("shieldtime")==1)
        {
            // For Upgraded Timings.
            yield return new WaitForSecondsRealtime(15);
            dragObjectScript.sheildpower = false;
        }
        else
        {
            yield return new WaitForSecondsRealtime(10);
            dragObjectScript.sheildpower = false;
        }
       
    }

}

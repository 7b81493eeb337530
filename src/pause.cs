/*
 * Handles one pause or game-over menu button whose action comes from its public bool fields.
 * Releasing it restores its colour, clears BackButton.instance.isPauseEnabled and runs each action
 * whose flag is set. Resume restores Time.timeScale and destroys menudestroy. Replay on game over
 * shows an interstitial and loads levelselect. The other flags set ads.instance.adsType before
 * showing an interstitial.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class pause : MonoBehaviour
{
  
  public bool resume;

  public bool replay;

  public bool menu;

  public bool _menuForGameOver;

  public bool menuGameOver;
  private bool isAdShown;
  public bool isGuf2;

  public GameObject menudestroy;
  private Renderer ren;
  void Start ()
    {


      ren = GetComponent<Renderer> ();
    }
  
  private void OnMouseDown ()
    {

    
      ren.material.color = Color.yellow;
    
    }

  private void OnMouseUp ()
    {
      
       ren.material.color = Color.white;
	  BackButton.instance.isPauseEnabled = false;
        if (isGuf2 == true)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.galaxy.under.fire.space.shooter.two");
        }
	  if (resume == true) {

			Time.timeScale = 1;
			Destroy(menudestroy);



	   	

     	}

	  if (replay == true && menuGameOver == true) {
	  	print("Gameover menu "); 
	  	ads.instance.ShowInterstitial ();
		 // Reset before loading so the next scene runs at normal speed, whatever scale was set
		 // before.
		 Time.timeScale = 1;
		 Destroy(menudestroy);
		 Application.LoadLevel ("levelselect");
      }

	  if (_menuForGameOver == true) {
		  ads.instance.adsType = 5;
		  BackButton.instance.disable = false;
		  BackButton.instance.isPauseEnabled = false;
		  ads.instance.ShowInterstitial ();
	  }
	  
	  if (replay == true && menuGameOver == false) {
		  
		  ads.instance.adsType = 1;
		  ads.instance.ShowInterstitial ();
		  BackButton.instance.disable = false;
		  BackButton.instance.isPauseEnabled = false;
		  
		
      }

	  if (menu == true) {
		  BackButton.instance.disable = false;
		  BackButton.instance.isPauseEnabled = false;
		  

		  ads.instance.adsType = 2;
        
		  ads.instance.ShowInterstitial ();
      }
    }
	
	
  IEnumerator WaitBeforeShowingAd(){
		// This is an unscaled wait, so the two seconds pass even when Time.timeScale is 0.
		yield return new WaitForSecondsRealtime (2f);
		isAdShown = true;
		ads.instance.ShowInterstitial ();
		print("interstitial at start of pause ");
	}
    
}

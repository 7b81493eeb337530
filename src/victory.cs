/*
 * Buttons on the level-complete screen, each kind chosen by an Inspector flag. Start banks the
 * level's score into the saved "point" total for the next button, and hides the double-coins
 * button when there is nothing to double or no video ad is available. On release, menu and next
 * either send a player at level 11 or above who has not rated to the menu scene with the challenge
 * flag set, or hand off to an interstitial ad with a type code. Double coins requests a video ad
 * and doubles the score after a delay, and levelupdate raises the saved unlocked level from the
 * current scene name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class victory : MonoBehaviour
{
      Renderer ren;
       int index;
       public bool next;
       public bool menu;
       public GameObject rateUsPanel;
       public bool isGufButton;
       public bool doubleCoins;
    // Start is called before the first frame update
    void Start()
    {

       
       // Hidden when the level scored nothing, since doubling zero still gives zero.
       if(doubleCoins&&playerenter.points<1)
        {   
            
            this.gameObject.SetActive(false);      
        } 
            
        ren =GetComponent<Renderer>();
              
         // Both branches store the saved total plus this level's score: with 0 saved and 350
         // scored the result is 350, and with 1200 saved it becomes 1550. Because this runs in
         // Start, it happens on each load of the scene holding the next button.
         if(next){
             if(PlayerPrefs.GetFloat("point")==0){
                 
               PlayerPrefs.SetFloat("point",playerenter.points);

             }
             else{
                 
               PlayerPrefs.SetFloat("point",playerenter.points +PlayerPrefs.GetFloat("point"));

             }
        }
        if(!ads.instance.IsVideoAdAvailable()&& doubleCoins)
        {
            gameObject.SetActive(false);
        }
        
         
    }

    private void OnMouseDown(){
        ren.material.color=Color.yellow;
    }
    private void OnMouseUp() {
       ren.material.color=Color.white;
       // Cleared for every button kind, before any of the branches below.
       BackButton.instance.isPauseEnabled = false;
       if(isGufButton)
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
       
        if(menu)
       {
           BackButton.instance.disable = false;
            // Same gate as the next branch: with rate 0 and level 11 or more, the player goes
            // straight to the menu and the ad is skipped.
            if(PlayerPrefs.GetInt("rate") == 0 && PlayerPrefs.GetInt("level")>=11)
                {
                    PlayerPrefs.SetInt("chalenge",1);
                    SceneManager.LoadScene("menu");
                }
            else
                {
            // The type code tells the shared ads object which button asked: 4 here, 3 for next.
            ads.instance.adsType = 4;
            ads.instance.ShowInterstitial();
                }
         
       }

        else if(next)
        {                          
           BackButton.instance.disable = false;
            if(PlayerPrefs.GetInt("rate") == 0 && PlayerPrefs.GetInt("level")>=11)
                {
                    PlayerPrefs.SetInt("chalenge",1);
                    SceneManager.LoadScene("menu");
                }
            else
                {
           ads.instance.adsType = 3;
           ads.instance.ShowInterstitial();
                }
         
        }

        else if(doubleCoins)
        {
            ads.instance.DoubleCoinAd();
            StartCoroutine(DoublePointsOnReward());       
            this.gameObject.SetActive(false);
        
        
        }
        
    }
     /// <summary>
     /// Waits in real time, so a timeScale of 0 does not hold it, then doubles the static score;
     /// for example, 150 becomes 300.
     /// </summary>
     IEnumerator DoublePointsOnReward()
    {
        yield return new WaitForSecondsRealtime (2);
        playerenter.points *= 2;
    }
    public void levelupdate()
    {
        
        // Each scene levelN unlocks N+1 only when the saved level is N or lower, so replaying an
        // early level never lowers progress: finishing level3 with 7 saved leaves 7, and with 3
        // saved it stores 4.
        if(Application.loadedLevelName == "level1")
        {
            if(PlayerPrefs.GetInt("level")<=1)
            PlayerPrefs.SetInt("level",2);
        }
        if(Application.loadedLevelName == "level2")
        { 
            if(PlayerPrefs.GetInt("level")<=2)
                PlayerPrefs.SetInt("level",3);
                
        }
         if(Application.loadedLevelName == "level3")
        {
            if(PlayerPrefs.GetInt("level")<=3)
            PlayerPrefs.SetInt("level",4);
        }
         if(Application.loadedLevelName == "level4")
        {
            if(PlayerPrefs.GetInt("level")<=4)
                PlayerPrefs.SetInt("level",5);
        }
          if(Application.loadedLevelName == "level5")
        {
            if(PlayerPrefs.GetInt("level")<=5)
                PlayerPrefs.SetInt("level",6);
        }
         if(Application.loadedLevelName == "level6")
        {
            if(PlayerPrefs.GetInt("level")<=6)
                    PlayerPrefs.SetInt("level",7);
        }
         if(Application.loadedLevelName == "level7")
        {
            if(PlayerPrefs.GetInt("level")<=7)
                 PlayerPrefs.SetInt("level",8);
        }
          if(Application.loadedLevelName == "level8")
        {
            if(PlayerPrefs.GetInt("level")<=8)
                PlayerPrefs.SetInt("level",9);
        }
         if(Application.loadedLevelName == "level9")
        {
            if(PlayerPrefs.GetInt("level")<=9)
            PlayerPrefs.SetInt("level",10);  
        }
           if(Application.loadedLevelName == "level10")
        {
            if(PlayerPrefs.GetInt("level")<=10)
                {
                // Finishing level10 reaches 11, the value at which the menu and next buttons start
                // routing to the menu, and sets the same challenge flag they set.
                PlayerPrefs.SetInt("level",11);
                PlayerPrefs.SetInt("chalenge",1);
                }
                
           
        }
         
    }
    void Update()
    {
        
    }
}

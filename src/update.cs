/*
 * Shop button that buys one-time upgrades with saved points, keeping all its state in PlayerPrefs.
 * Inspector flags choose which upgrade the button sells. On release, OnMouseUp checks that
 * upgrade's purchased key and the "point" balance, then writes the upgrade value, deducts the
 * price, marks it purchased, plays a sound and hides the button. Update reads the same purchased
 * keys every frame, so a button bought in this or an earlier session disables its collider and
 * deactivates itself.
 */
using UnityEngine;

public class update : MonoBehaviour
{
 /// <summary>
 /// Each flag enables one purchase block in OnMouseUp and the matching hide check in Update; the
 /// blocks are separate ifs, so a button with several flags ticked tries each in turn.
 /// </summary>
 public bool assist;
 public bool attackppwer;
 public bool attackpower2;
  public bool shieldtime;
  public bool maxattack; 
 public bool boostpower;
 Renderer ren;
 /// <summary>
 /// Only the first element is read, in every purchase and hide branch.
 /// </summary>
 public GameObject[] sp;
 SpriteRenderer sr;
    
    // Start is called before the first frame update
    void Start()
    {
        ren=GetComponent<Renderer>();
          sr=GetComponent<SpriteRenderer>();
         
        
        

    }

   
    /// <summary>
    /// Tinting through ren.material gives this renderer its own material instance instead of
    /// changing the shared one, so other buttons keep their colour.
    /// </summary>
    private void OnMouseDown(){
        

        ren.material.color=Color.yellow;
    }
    private void OnMouseUp() {
       
       ren.material.color=Color.white;

       if(assist){   
           // GetFloat returns 0 for a missing key, so a fresh install counts as not bought; the
           // check is >=, so an exact balance buys: with 2000 points the balance drops to 0, with
           // 2500 it drops to 500.
           if(PlayerPrefs.GetFloat("assists")==0&&PlayerPrefs.GetFloat("point")>=2000f){
 
           // The int key carries the upgrade level for other code, while the float key set below
           // is this button's own purchased marker that Update reads.
           PlayerPrefs.SetInt("assist",1);
           
           PlayerPrefs.SetFloat("point",PlayerPrefs.GetFloat("point")-2000);

           sr = sp[0].GetComponent<SpriteRenderer>();
           PlayerPrefs.SetFloat("assists",1f);
            
        
        
        
        
    
          audiomanager.instance.PlayUpgradeButtonSound();
          // Deactivating does not end this call; the remaining flag blocks still run on the same
          // release.
          gameObject.SetActive(false);

       }}
        if(attackppwer){
             if(PlayerPrefs.GetFloat("at")==0&&PlayerPrefs.GetFloat("point")>=2400){
              PlayerPrefs.SetInt("attackpower",1);
           
           PlayerPrefs.SetFloat("point",PlayerPrefs.GetFloat("point")-2400);

           sr = sp[0].GetComponent<SpriteRenderer>();
           PlayerPrefs.SetFloat("at",1f);



              audiomanager.instance.PlayUpgradeButtonSound();
          gameObject.SetActive(false);

        }}
          if(attackpower2){
             if(PlayerPrefs.GetFloat("at2")==0&&PlayerPrefs.GetFloat("point")>=2800){
              // Writes 2 into the same key the first attack upgrade sets to 1, so this purchase
              // raises that level rather than adding a new key; it does not check whether "at" was
              // bought first.
              PlayerPrefs.SetInt("attackpower",2);
           
           PlayerPrefs.SetFloat("point",PlayerPrefs.GetFloat("point")-2800);

           sr = sp[0].GetComponent<SpriteRenderer>();
           PlayerPrefs.SetFloat("at2",1f);



              audiomanager.instance.PlayUpgradeButtonSound();
          gameObject.SetActive(false);

        }}
          if(shieldtime){
             if(PlayerPrefs.GetFloat("st")==0&&PlayerPrefs.GetFloat("point")>=2200){
              PlayerPrefs.SetInt("shieldtime",1);
           
           PlayerPrefs.SetFloat("point",PlayerPrefs.GetFloat("point")-2200);
            sr = sp[0].GetComponent<SpriteRenderer>();
           PlayerPrefs.SetFloat("st",1f);



              audiomanager.instance.PlayUpgradeButtonSound();
          gameObject.SetActive(false);
        }}


         if(maxattack){
             if(PlayerPrefs.GetFloat("mt")==0&&PlayerPrefs.GetFloat("point")>=2700){
              PlayerPrefs.SetInt("maxattack",1);
           
           PlayerPrefs.SetFloat("point",PlayerPrefs.GetFloat("point")-2700);
            sr = sp[0].GetComponent<SpriteRenderer>();
           PlayerPrefs.SetFloat("mt",1f);



              audiomanager.instance.PlayUpgradeButtonSound();
          gameObject.SetActive(false);

        }}
          if(boostpower){
             if(PlayerPrefs.GetFloat("bt")==0&&PlayerPrefs.GetFloat("point")>=3000){
              PlayerPrefs.SetInt("boostpower",1);
           
           PlayerPrefs.SetFloat("point",PlayerPrefs.GetFloat("point")-3000);
            sr = sp[0].GetComponent<SpriteRenderer>();
           PlayerPrefs.SetFloat("bt",1f);
            

              audiomanager.instance.PlayUpgradeButtonSound();
          gameObject.SetActive(false);

        }}
       
        
    }
    /// <summary>
    /// Runs every frame, so a purchase made here or saved earlier hides the button on the first
    /// frame after Start; only a purchased key equal to 1 hides it.
    /// </summary>
    void Update()
    {
         if(assist){
        if(PlayerPrefs.GetFloat("assists")==1){
           

             sr = sp[0].GetComponent<SpriteRenderer>(); 
              GetComponent<Collider2D>().enabled=false;
             gameObject.SetActive(false);
           
        }}
         if(attackppwer){
        if(PlayerPrefs.GetFloat("at")==1){
           

             sr = sp[0].GetComponent<SpriteRenderer>(); 
              GetComponent<Collider2D>().enabled=false;
             gameObject.SetActive(false);
           
        }}
           if(attackpower2){
        if(PlayerPrefs.GetFloat("at2")==1){
           

             sr = sp[0].GetComponent<SpriteRenderer>(); 
              GetComponent<Collider2D>().enabled=false;
             gameObject.SetActive(false);
           
        }}
         if(shieldtime){
        if(PlayerPrefs.GetFloat("st")==1){
           

             sr = sp[0].GetComponent<SpriteRenderer>(); 
              GetComponent<Collider2D>().enabled=false;
             gameObject.SetActive(false);

}}

 if(maxattack){
        if(PlayerPrefs.GetFloat("mt")==1){
           

            sr = sp[0].GetComponent<SpriteRenderer>(); 
              GetComponent<Collider2D>().enabled=false;
             gameObject.SetActive(false);
                    
        }}

if(boostpower){
        if(PlayerPrefs.GetFloat("bt")==1){

            sr = sp[0].GetComponent<SpriteRenderer>(); 
              GetComponent<Collider2D>().enabled=false;
             gameObject.SetActive(false);
                    
        }}
    }
}

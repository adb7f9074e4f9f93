using UnityEngine;
using System.Collections;

/// <summary>
/// Scores a waste that hits this bin: points for the right bin, and a time penalty once wrong sorts
/// form a combo.
/// </summary>
public class GrabWaste : MonoBehaviour 
{
    public int trashIndex;
    public Sprite[] trashAnims = new Sprite[3]; //0: normal, 1: good collision, 2: bad collision
    public float animDelay = 0.8f;
    public AudioClip[] trashSounds = new AudioClip[2];
	GameObject interface_GO;
    
    ScoreDisplay scoreD_script;
    Timer Timer_script;
    RuleBehaviour ruleB_script;
    PointDisplayBubble pointDisplay_script;
    FirstWasteDetection firstWasteDetection_script;
    
    int counter = 0;
    float secondMalus = -3;
    
	void Start () 
	{
        interface_GO = GameObject.Find("Interface"); 
        scoreD_script = interface_GO.GetComponent<ScoreDisplay>();
        Timer_script = interface_GO.GetComponent<Timer>();
        ruleB_script = interface_GO.GetComponent<RuleBehaviour>();
        pointDisplay_script = transform.parent.gameObject.GetComponent<PointDisplayBubble>();
        firstWasteDetection_script = transform.parent.GetComponentInChildren<FirstWasteDetection>();
        
        // The penalty value from the rules overrides the default of -3.
        secondMalus = ruleB_script.secondMalus;
	}
	
	
	void OnTriggerEnter2D(Collider2D other)
	{
        WasteInfos other_script = other.gameObject.GetComponent<WasteInfos>();
        GameObject wasteDetected = other.gameObject;
        
        //Check if the waste has already been detected, therefore if it is already supposed to be destroyed
        
        if (firstWasteDetection_script.isDetected(wasteDetected))
        {
            //Bonus
		    if(other_script.trashIndex == trashIndex)
		    {
		    	//Score
		    	scoreD_script.score+=other_script.points;
                
                StartCoroutine(TrashAnim(1));
                PlaySound(0);
                
                /****** DEBUG  ******/
                Debug.Log("Good");
                pointDisplay_script.DisplayBonus(other_script.points);
                /********************/

                //Reinitialisation
                counter = 0;
                // A correct sort resets the wrong-sort combo.
                ruleB_script.resetComboMalus();
		    }
		    else //Malus
		    {
                StartCoroutine(TrashAnim(2));
                PlaySound(1);

                /****** DEBUG  ******/
		    	Debug.Log("Bad");
		    	counter++;
                /********************/

                ruleB_script.addComboMalus(1); //comboMalus is incremented once, when a waste is destroyed and it didn't belong to the same trash index

                if (ruleB_script.isComboMalus())
                {
                    // The penalty is negative, so it removes time from the countdown.
                    Timer_script.ChangeTime(secondMalus);
                    counter = 0;
                    
                    /****** DEBUG  ******/
                    pointDisplay_script.DisplayMalus(secondMalus);
                    /********************/
                }
		    }
		    
		    //Waste destruction
            Destroy(wasteDetected);
        }
        else
        {
            Destroy(wasteDetected); //Waste destroyed when the collision happens with the bin, when the waste hasn't been detected by 'firstWasteDetection' object
        }
	}
    
   IEnumerator TrashAnim(int id)
   {
       this.GetComponent<SpriteRenderer>().sprite = trashAnims[id];
       
       // Starting one frame below zero makes the first loop pass count from zero.
       float currentTime = -Time.deltaTime;
       
       while (currentTime < animDelay)
       {
           currentTime += Time.deltaTime;
           yield return null;
       }
       
       // The normal sprite returns after the delay.
       this.GetComponent<SpriteRenderer>().sprite = trashAnims[0];
   }
   
   void PlaySound(int id)
   {
        this.GetComponent<AudioSource>().clip = trashSounds[id];
        this.GetComponent<AudioSource>().audio.Play();
   }
}

/*
 * Runs the sand-hauling steps of the crane levels. Update reloads the truck, the crane and the
 * current parking marker each frame. OnTriggerExit then uses StaticVariables.LevelCounter to pick
 * the rules for the collider that just left. The OneTime flag links the two steps: a pickup
 * shrinks a sand pile and shows the crane's load, and a later drop either starts the success
 * coroutine or hands control over to the truck. Success can also unlock the next level in
 * PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class PickSand : MonoBehaviour {



    
   
    public GameObject CraneSand;
    public GameObject CraneSand1;
    public GameObject TruckControls;
    public GameObject CraneControls;
    public GameObject SuccessScreen;
    public GameObject CraneHand;
    public GameObject TruckSand, TruckSand1;
    public GameObject truckPivot, cranePivot;
    public GameObject truck;
    public GameObject crane;
    public GameObject cube;
    public GameObject parking;
    public GameObject obj;
    public Text objtext;



    /// <summary>
    /// Indexed by LevelCounter minus one in Update, so it needs at least as many entries as the
    /// highest level played; level 3 reads element 2.
    /// </summary>
    public GameObject[] parkingPoints;
    /// <summary>
    /// Latch for the pickup step: cleared after sand is taken so further passes cannot shrink a
    /// pile again, and set back to true once the load is dropped.
    /// </summary>
    public bool OneTime=true;

	// Use this for initialization
	void Start () {
	

	}
	
	// Update is called once per frame
	void Update () {
        // Looked up again every frame, so the handlers below act on whatever tagged objects exist
        // now; FindWithTag gives null when no active object carries the tag.
        truck = GameObject.FindWithTag("Truck");
        crane = GameObject.FindWithTag("Crane");
        print(StaticVariables.LevelCounter);
        parking = parkingPoints[StaticVariables.LevelCounter-1];
	}

    /// <summary>
    /// Both steps fire when a collider leaves the trigger, not when it enters. Only levels 2, 5, 6,
    /// 8, 9 and 10 react here; on any other level this handler changes nothing.
    /// </summary>
    void OnTriggerExit(Collider other)
    {

        if (StaticVariables.LevelCounter==2)
        {
            // Pickup needs the parking marker to be inactive, so loading only counts after the
            // parking step is done.
            if (other.gameObject.tag == "Sand" && !parking.activeInHierarchy && OneTime)
            {
                // Shrinks the pile by 10 on each axis to show sand taken out; a scale of 30
                // becomes 20.
                other.transform.localScale = new Vector3(other.gameObject.transform.localScale.x -10, other.gameObject.transform.localScale.y - 10, other.gameObject.transform.localScale.z - 10);
                CraneSand.SetActive(true);
                // The loaded crane gets drag 0.15 and its vehicle controller turned back on.
                crane.GetComponent<Rigidbody>().drag = .15f;
                crane.GetComponent<RCCCarControllerV2>().enabled = true;
                OneTime = false;
            }

            // Delivery moves the sand from the crane to the truck, freezes the crane as kinematic,
            // resets the latch and starts the delayed success screen.
            if (other.gameObject.tag == "Dumper" && CraneSand.activeInHierarchy)
            {
                CraneSand.SetActive(false);
                TruckSand.SetActive(true);
                crane.GetComponent<Rigidbody>().isKinematic = true;

                OneTime = true;
                StartCoroutine(success());

            }
        }

        if (StaticVariables.LevelCounter ==5)
        {
            if (other.gameObject.tag == "Sand" && OneTime)
            {
                other.transform.localScale = new Vector3(other.gameObject.transform.localScale.x - 10, other.gameObject.transform.localScale.y - 10, other.gameObject.transform.localScale.z - 10);
                CraneSand.SetActive(true);
                OneTime = false;
            }

            // Level 5 has no dumper: the load is dropped onto the Sand1 pile, which grows by 10 on
            // each axis, the same amount a pickup removes.
            if (other.gameObject.tag == "Sand1" && CraneSand.activeInHierarchy)
            {
                other.transform.localScale = new Vector3(other.gameObject.transform.localScale.x + 10, other.gameObject.transform.localScale.y + 10, other.gameObject.transform.localScale.z +10);
                CraneSand.SetActive(false);
                OneTime = true;
                StartCoroutine(success());
            }
        }

        if (StaticVariables.LevelCounter==6)
        {
            // Level 6 follows the level 2 steps but loads from the Sand1 pile.
            if (other.gameObject.tag == "Sand1" && OneTime && !parking.activeInHierarchy)
            {
                other.transform.localScale = new Vector3(other.gameObject.transform.localScale.x - 10, other.gameObject.transform.localScale.y - 10, other.gameObject.transform.localScale.z - 10);
                CraneSand.SetActive(true);
                crane.GetComponent<Rigidbody>().drag = .15f;
                crane.GetComponent<RCCCarControllerV2>().enabled = true;
                OneTime = false;
            }
            if (other.gameObject.tag == "Dumper" && CraneSand.activeInHierarchy)
            {
                CraneSand.SetActive(false);
                TruckSand.SetActive(true);
                crane.GetComponent<Rigidbody>().isKinematic = true;
                
                
                  
                
                OneTime = true;
                StartCoroutine(success());

            }
        }


        if (StaticVariables.LevelCounter == 9)
        {
            print("jhvkhd");
            if (other.gameObject.tag == "Sand" && !parking.activeInHierarchy && OneTime)
            {
                print("sand tag");
                other.transform.localScale = new Vector3(other.gameObject.transform.localScale.x - 10, other.gameObject.transform.localScale.y - 10, other.gameObject.transform.localScale.z - 10);
                CraneSand.SetActive(true);
                crane.GetComponent<Rigidbody>().drag = .15f;
                crane.GetComponent<RCCCarControllerV2>().enabled = true;
                OneTime = false;
            }
            // On levels 9, 8 and 10, delivery does not start success here. Instead it shows the
            // Unload the Truck objective, sets ControlDisable and clears ControlCheck, swaps the
            // controls and pivots from crane to truck, and moves driving to the truck's controller
            // while the crane is frozen.
            if (other.gameObject.tag == "Dumper" && CraneSand.activeInHierarchy
                )
            {
                obj.SetActive(true);
                objtext.text = "Unload the Truck";
                StaticVariables.ControlDisable = true;
                StaticVariables.ControlCheck = false;
                CraneControls.SetActive(false);
                TruckControls.SetActive(true);
                CraneSand.SetActive(false);
                TruckSand.SetActive(true);
             
                truckPivot.SetActive(true);
              crane.GetComponent<Rigidbody>().isKinematic = true;
                cranePivot.SetActive(false);
                
                
              
                truck.GetComponent<RCCCarControllerV2>().enabled = true;
                crane.GetComponent<RCCCarControllerV2>().enabled = false;
                OneTime = true;
                
            }
        }


        if (StaticVariables.LevelCounter == 8)
        {
            // Levels 8 and 10 load from the OriginalSand pile and use the second set of sand
            // objects, CraneSand1 and TruckSand1.
            if (other.gameObject.tag == "OriginalSand" && !parking.activeInHierarchy && OneTime)
            {
                CraneSand1.SetActive(true);
                other.transform.localScale = new Vector3(other.gameObject.transform.localScale.x - 10, other.gameObject.transform.localScale.y - 10, other.gameObject.transform.localScale.z - 10);
                crane.GetComponent<Rigidbody>().drag = .15f;
                crane.GetComponent<RCCCarControllerV2>().enabled = true;
                OneTime = false;
            }
            if (other.gameObject.tag == "Dumper" && CraneSand1.activeInHierarchy
                )
            {
                obj.SetActive(true);
                objtext.text = "Unload the Truck";
                StaticVariables.ControlDisable = true;
                StaticVariables.ControlCheck = false;
                CraneSand1.SetActive(false);
                TruckSand1.SetActive(true);

                CraneControls.SetActive(false);
                TruckControls.SetActive(true);
                truckPivot.SetActive(true);
                cranePivot.SetActive(false);
             
                truck.GetComponent<RCCCarControllerV2>().enabled = true;
                crane.GetComponent<Rigidbody>().isKinematic = true;
                crane.GetComponent<RCCCarControllerV2>().enabled = false;
                OneTime = true;
               
            }
        }

        if (StaticVariables.LevelCounter == 10)
        {
            print(StaticVariables.LevelCounter);
            if (other.gameObject.tag == "OriginalSand" && OneTime && !parking.activeInHierarchy)
            {
                CraneSand1.SetActive(true);
                other.transform.localScale = new Vector3(other.gameObject.transform.localScale.x - 10, other.gameObject.transform.localScale.y - 10, other.gameObject.transform.localScale.z - 10);
                crane.GetComponent<Rigidbody>().drag = .15f;
                crane.GetComponent<RCCCarControllerV2>().enabled = true;
                OneTime = false;
            }
            if (other.gameObject.tag == "Dumper" && CraneSand1.activeInHierarchy
                )
            {
                obj.SetActive(true);
                objtext.text = "Unload the Truck";
                StaticVariables.ControlDisable = true;
                StaticVariables.ControlCheck = false;
                CraneControls.SetActive(false);
                TruckControls.SetActive(true);
                CraneSand1.SetActive(false);
                TruckSand1.SetActive(true);
                truckPivot.SetActive(true);
                cranePivot.SetActive(false);
                crane.GetComponent<Rigidbody>().isKinematic = true;
                truck.GetComponent<RCCCarControllerV2>().enabled = true;
                crane.GetComponent<RCCCarControllerV2>().enabled = false;
                OneTime = true;
                
            }
         }
       

        }

  

    /// <summary>
    /// Waits two seconds before showing the success screen. A level unlocks only when the saved
    /// UnlockedLevels equals the level just played and MainScript.targetTime is above zero; for
    /// example, a saved 5 on level 5 becomes 6, while replaying level 3 leaves it unchanged.
    /// </summary>
    IEnumerator success()
    {
        yield return new WaitForSeconds(2.0f);
        

            SuccessScreen.SetActive(true);
        if (PlayerPrefs.GetInt("UnlockedLevels") == StaticVariables.LevelCounter && MainScript.targetTime > 0)
        {
            PlayerPrefs.SetInt("UnlockedLevels", (PlayerPrefs.GetInt("UnlockedLevels") + 1));
        }
    }
}

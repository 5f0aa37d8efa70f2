/*
 * Runs a bomb-planting sequence. BombPlantingStart hides the hero and gameplay UI, locks camera
 * and controller input, plays the plant animation and starts the PlantingBomb coroutine. That
 * coroutine waits 14 seconds, restores control, shows the placed bomb and its countdown, then
 * waits again before showing the blast and calling CheckLevel. On level 8 the trigger callbacks
 * record in the static BombOut whether the player is inside this object's collider, and that flag
 * picks success or failure.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Firebase.Analytics;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

public class BombPlant : MonoBehaviour {

    public Text BombTimer;
    bool allowTimer;
    public GameObject BombTimeObj;
    
   
    /// <summary>
    /// Countdown in seconds; it only decreases while allowTimer is set.
    /// </summary>
    float Level_clockTime = 10f;

    public UIManager UIM;
    public MyGameManager GM;
    /// <summary>
    /// Static, so all BombPlant instances share it; true means the player is outside the trigger,
    /// and Start resets it so a new scene begins with the player counted as clear.
    /// </summary>
    static bool BombOut = true;


    void Start()
    {
        BombOut = true;
    }

    void FixedUpdate()
    {
        // Called from FixedUpdate, so Time.deltaTime here is the fixed timestep.
        LevelTimer();
    }

  
    public void LevelTimer()            //Level Timer Function
    {

        /////////////// TIMER ///////////////
        if (allowTimer)
        {
            // Decrementing stops once the value reaches zero or below, but the last step can leave
            // it slightly negative; the int cast truncates toward zero, so -0.01 still reads as 0.
            if (Level_clockTime > 0.0f)
            {
                Level_clockTime -= Time.deltaTime;

            }
            // Example: 9.7 casts to 9, giving seconds 9 and minutes 0.
            int seconds = ((int)Level_clockTime % 60);             //Regulate the clock
            int minutes = ((int)Level_clockTime / 60);

            // Because of truncation this holds for any value under 1, so the message prints on
            // every fixed step from then on.
            if (minutes == 0 && seconds == 0)
            {
                print("Bomb has been blasted!");

            }

            // Only seconds are displayed, padded to two digits, so 9 shows as "09".
            BombTimer.text = seconds.ToString("00");
        }
    }


    public void BombPlantingStart()
    {
        GM.HeroRender.SetActive(false);
        // CurrentLevel is treated as 1-based, hence the -1 when indexing Levels.
        if (GM.Levels[GM.CurrentLevel - 1].transform.Find("EndPoint").gameObject.activeInHierarchy)
        {
            GM.Levels[GM.CurrentLevel - 1].transform.Find("EndPoint").gameObject.SetActive(false);
        }


        UIM.GameplayUI.SetActive(false);

        // HERO[0] carries the camera and HERO[1] the controller; both stay locked until
        // PlantingBomb restores them.
        GM.HERO[0].GetComponent<TPSA_PlayerCamera>().CanControll = false;
        GM.HERO[1].GetComponent<TPSA_PlayerController>().CanControll = false;
        GM.HERO[0].GetComponent<TPSA_PlayerCamera>().enabled = false;



        GM.HeroBomb.SetActive(true);
        GM.HeroBomb.GetComponent<Animator>().SetTrigger("Plant");
        StartCoroutine(PlantingBomb());
    }

    IEnumerator PlantingBomb()
    {
        GM.BombPlantBtn.SetActive(false);
        print("Wait for Bomb Plant");
        yield return new WaitForSeconds(14f);
        GM.HintText.text = "Move out from Bomb Range!";
        GM.HintPanel.SetActive(true);


        Time.timeScale = 0f;


        BombTimeObj.SetActive(true);
        allowTimer = true;
        // Enabling the collider starts the OnTriggerStay and OnTriggerExit callbacks that set
        // BombOut.
        GetComponent<BoxCollider>().enabled = true;
        GM.MainBomb.SetActive(true);
        print("After 14 Seconds");
        GM.HeroBomb.SetActive(false);

        GM.HeroRender.SetActive(true);
        UIM.GameplayUI.SetActive(true);
        GM.HERO[0].GetComponent<TPSA_PlayerCamera>().CanControll = true;
        GM.HERO[1].GetComponent<TPSA_PlayerController>().CanControll = true;
        GM.HERO[0].GetComponent<TPSA_PlayerCamera>().enabled = true;


        yield return new WaitForSeconds(10f);
        // After the blast effect the bomb is hidden and the result is decided from BombOut.
        GM.BlastParticles.SetActive(true);

        GM.MainBomb.SetActive(false);
        CheckLevel();

    }

    void OnTriggerStay(Collider col)
    {
        // Tracking happens only on level 8; on other levels BombOut keeps its value, true after
        // Start.
        if (col.gameObject.tag == "MyPlayer" && GM.CurrentLevel == 8)
        {
            print(BombOut + "Trigger Stay");
            BombOut = false;
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "MyPlayer" && GM.CurrentLevel == 8)
        {
            BombOut = true;
            print(BombOut + "Trigger Exit");
        }
    }


    void CheckLevel()
    {
        // True gives the success screen; false gives the fail screen and 100 damage to HERO[1].
        if (BombOut)
        {
            UIM.TurnOnOffCanvas(false);
            UIM.ShowLevelSuccess();
        }
        else
        {
            UIM.TurnOnOffCanvas(false);
            UIM.ShowLevelFail();
            GM.HERO[1].GetComponent<PlayerHealth>().TakeDamage(100f);
        }
    }
}

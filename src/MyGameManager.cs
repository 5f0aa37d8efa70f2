using UnityEngine;
using UnityEngine.UI;

public class MyGameManager : MonoBehaviour {

    public bool CarActivated;

    public GameObject HeroRender, HeroBomb, BombPlantBtn, HintPanel, MainBomb, BlastParticles, PickUp;

    public GameObject[] Levels;
    public GameObject[] HERO;
    // Levels are numbered from 1.
    public int CurrentLevel = 1;

    public Text HintText;

    // The hint panel's OK button: hides the hint and resumes the game that BombPlant paused.
    public void HintOK () {
        HintPanel.SetActive(false);
        Time.timeScale = 1f;
    }
}

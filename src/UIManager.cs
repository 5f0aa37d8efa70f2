/*
 * Turns the gameplay canvas on or off and shows the level success or fail panel. Nothing here
 * hides those panels again.
 */
using UnityEngine;

public class UIManager : MonoBehaviour {

    public GameObject GameplayUI;
    public GameObject LevelSuccess;
    public GameObject LevelFail;

    public void TurnOnOffCanvas (bool on) {
        GameplayUI.SetActive(on);
    }

    public void ShowLevelSuccess () {
        LevelSuccess.SetActive(true);
    }

    public void ShowLevelFail () {
        LevelFail.SetActive(true);
    }
}

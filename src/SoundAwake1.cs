/*
 * Waits until PreSplash is inactive, checking once a second from Awake, then plays this object's
 * AudioSource if the Sound preference is on, which it is when the key is unset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SoundAwake1 : MonoBehaviour {

	public GameObject PreSplash;

	public MainMenuController MMC;

	// Use this for initialization
	void Awake () {

		if(PreSplash != null)
			StartCoroutine(WaitforPre());

	}

	IEnumerator WaitforPre()
	{
		yield return new WaitForSeconds(1);
		print("Wait for PreSplash");

        if (!PreSplash.activeSelf)
        {
            if (PlayerPrefs.GetInt("Sound", 1) == 1)
                gameObject.GetComponent<AudioSource>().Play();
            gameObject.GetComponent<AudioSource>().volume = 1;
        }
        else
        {
            // Starts a fresh coroutine that checks again one second later.
            StartCoroutine(WaitforPre());
        }
	}

}

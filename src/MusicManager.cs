/*
 * Keeps two on/off preference flags, SoundOn and MusicOn, stored as the strings True or False, in
 * step with their toggle icons and with this object's AudioSource. Start normalizes both keys,
 * Update redraws the icons and plays or pauses the music from the stored values every frame, and
 * the two toggle methods flip the stored values. Because the state lives only in PlayerPrefs, any
 * other script writing these keys, such as MenuMaster on Escape, changes playback on the next
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicManager : MonoBehaviour 
{

	public GameObject SoundOn;
	public GameObject SoundOff;

	public GameObject MusicOn;
	public GameObject MusicOff;


	void Start () 
	{
		GetComponent<AudioSource>().Play();

		// Any value other than False, including a key never set, is stored as True, so later code
		// only sees the two values.
		if(PlayerPrefs.GetString("MusicOn") == "False")
		{
			PlayerPrefs.SetString("MusicOn","False");
			PlayerPrefs.Save();

		}
		else
		{
			PlayerPrefs.SetString("MusicOn","True");
			PlayerPrefs.Save();
		}

		if(PlayerPrefs.GetString("SoundOn") == "False")
		{
			PlayerPrefs.SetString("SoundOn","False");
			PlayerPrefs.Save();
			
		}
		else
		{
			PlayerPrefs.SetString("SoundOn","True");
			PlayerPrefs.Save();
		}





	}

	void Update () 
	{

		if(PlayerPrefs.GetString("SoundOn") == "True")
		{
			SoundOn.gameObject.SetActive(true);
			SoundOff.gameObject.SetActive(false);
		}
		else if(PlayerPrefs.GetString("SoundOn") == "False")
		{
			SoundOn.gameObject.SetActive(false);
			SoundOff.gameObject.SetActive(true);
		}



		if(PlayerPrefs.GetString("MusicOn") == "True")
		{
			MusicOn.gameObject.SetActive(true);
			MusicOff.gameObject.SetActive(false);
			// The isPlaying check keeps Play from being called again while the music is already
			// running.
			if(!GetComponent<AudioSource>().isPlaying)
			{
				GetComponent<AudioSource>().Play();
			}
		}
		else if(PlayerPrefs.GetString("MusicOn") == "False")
		{
			
			MusicOn.gameObject.SetActive(false);
			MusicOff.gameObject.SetActive(true);
			if(GetComponent<AudioSource>().isPlaying)
			{
				GetComponent<AudioSource>().Pause();
			}
		}



	}


	public void SoundOnOff()
	{
		if(PlayerPrefs.GetString("SoundOn") == "True")
		{
			SoundOn.gameObject.SetActive(false);
			SoundOff.gameObject.SetActive(true);
			PlayerPrefs.SetString("SoundOn","False");
			PlayerPrefs.Save();
		}
		else if(PlayerPrefs.GetString("SoundOn") == "False")
		{
			SoundOn.gameObject.SetActive(true);
			SoundOff.gameObject.SetActive(false);
			PlayerPrefs.SetString("SoundOn","True");
			PlayerPrefs.Save();
		}


	}

	public void MusicOnOff()
	{

		if(PlayerPrefs.GetString("MusicOn") == "True")
		{
			MusicOn.gameObject.SetActive(false);
			MusicOff.gameObject.SetActive(true);
			PlayerPrefs.SetString("MusicOn","False");
			PlayerPrefs.Save();


		}
		else if(PlayerPrefs.GetString("MusicOn") == "False")
		{
			MusicOn.gameObject.SetActive(true);
			MusicOff.gameObject.SetActive(false);
			PlayerPrefs.SetString("MusicOn","True");
			PlayerPrefs.Save();

		}

	}
}

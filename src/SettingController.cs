/*
 * Applies saved audio and quality preferences to the game and keeps them enforced each frame.
 * Start finds the background music source by its BGMusic tag, sets it to loop at BgMusicValume and
 * picks its clip. Start and Update then read the Sound and Music preferences, where 0 means on.
 * Sound is switched through the global AudioListener volume, and music by playing or stopping the
 * source. Awake stores the instance in a static field for other scripts.
 */
using UnityEngine;

public class SettingController : MonoBehaviour
{

	public static SettingController _Instance ;

	public SettingPanel _SettingPanel ;

    private AudioSource BGMusic;

	public AudioClip MainManueClip;
	public AudioClip GamePlayClip;

	[Range(0f,1f)]
	public float BgMusicValume ;


	public AudioSource OnButtonPressSource ;
	public AudioClip ButtonPressClip ;

	void Awake()
	{
		_Instance = this ;
	}
	
	// Use this for initialization
	void Start () 
	{
		BGMusic = GameObject.FindGameObjectWithTag("BGMusic").GetComponent<AudioSource> () ;

		BGMusic.playOnAwake= true;
		BGMusic.loop = true ;
		BGMusic.volume = BgMusicValume;

		if( MainManueClip!= null){
			BGMusic.clip = MainManueClip ;
		}

		// GamePlayClip wins when assigned; otherwise the clip falls back to MainManueClip, which
		// may itself be null.
		if(GamePlayClip != null){
			BGMusic.clip = GamePlayClip ;
		}else{
			BGMusic.clip = MainManueClip ;
		}

        // A missing key reads as 0, so sound defaults to on; with sound on while time is stopped,
        // neither branch runs here.
        if (PlayerPrefs.GetInt("Sound") == 0 && Time.timeScale != 0)
        {
            SoundOn();
        }
        else if (PlayerPrefs.GetInt("Sound") != 0)
        {
            SoundOff();

        }

        if (PlayerPrefs.GetInt("Music") == 0 && Time.timeScale != 0)
        {
            MusicOn();
        }
        else if (PlayerPrefs.GetInt("Music") != 0)
        {
            MusicOff();
        }
        // A missing Quality key reads as 0, selecting the first quality level.
        QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("Quality"));
    }

	 
	public void PlayOnButtonPress()
	{
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			OnButtonPressSource.PlayOneShot(ButtonPressClip);
		}
	}

	public void SoundOn ()
    {
       
        if(AudioListener.volume != 1)
        { 
            AudioListener.volume = 1;
        }
    }        
    public void SoundOff ()
    {
       
        if(AudioListener.volume != 0)
        {
            AudioListener.volume = 0;
        }
    } 
  
    public void MusicOn ()
    {
        if(BGMusic.isPlaying == false)
        {
			BGMusic.Play();
        }    
    }
  
    public void MusicOff ()
    {
    
        if(BGMusic.isPlaying == true)
        {
			BGMusic.Stop();
        }    
    }

    // Update is called once per frame
    void Update () {

        if (PlayerPrefs.GetInt("Sound") == 0 && Time.timeScale!=0)
        {
            SoundOn();
        }
        else if (PlayerPrefs.GetInt("Sound") != 0 || Time.timeScale == 0)
        {
            SoundOff();

        }

        if (PlayerPrefs.GetInt("Music") == 0 && Time.timeScale != 0)
        {
            MusicOn();
        }
        else if (PlayerPrefs.GetInt("Music") != 0)
        {
            MusicOff();
        }
    }

}

/*
 * Runs one gameplay session. Start resets GameManager counters, places the vehicle for
 * Preferences.Instance.Level, sets the time limit and, in mode 2 only, starts a once-a-second
 * countdown. Update checks for a loss when time reaches zero and for a win when kills or rocks
 * reach maxEnemies. It also acts on the flags the rewarded-ad callback sets. Pause, game over,
 * level complete and help each show a panel, and OnLateGamePause then freezes time and may show an
 * ad sequence. OnGameResume undoes the freeze and stops all coroutines.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameLogic : MonoBehaviour
{
    [HideInInspector]
    public bool isEnemyFire=false;
    public GameObject pausedDial;
    public GameObject GameOverDial;
    public GameObject LevelCompleteDial;
    public GameObject nxtBtn;
    public GameObject winPanel;
    public Text winText;
	public Text timerText;
	public int levelTime = 200;
    int levelStartTime;
    bool flagGameOver;
    bool flagLevelComplete;
    public GameObject gpSound;
    public Text maxen;
    public Text kilene;
    public GameObject pleasewait;
    public GameObject mainCamera;

    private bool isCarCollide;
    private AudioSource thisaudio;
    //Minimap;
    public GameObject miniMap;
    public GameObject gameLeftText;
    public GameObject playerHealthBar;
    public GameObject helpScreen;
    public GameObject carCameara;
    
    public GameObject flatbed;
    public GameObject forkLifter;
    public GameObject[] levelMaterials;
    public Transform[] playerSpown;
    public GameObject mainControls;



    // Use this for initialization
    void Start()
    {
        // Replaces whatever minimap was assigned on the component with the scene object of this
        // exact name.
        miniMap = GameObject.Find("MiniMapCircle (1)");
        
        thisaudio = gameObject.GetComponent<AudioSource>();
        forkLifter.SetActive(false);
        flatbed.SetActive(false);
        mainControls.SetActive(true);
        // Pause, game over and level complete set timeScale to 0, and the scene loads in this file
        // do not reset it, so it is restored here.
        Time.timeScale = 1.0f;
        GameManager.Instance.EnemydeadCount = 0;
        GameManager.Instance.rocksCount = 0;
        // Every level uses 5. Kills or rocks reaching this number complete the level in Update.
        GameManager.Instance.maxEnemies = 5;
        GameManager.Instance.isPlayerEnable = false;
        GameManager.Instance.isPlayerEnabled = false;
        GameManager.Instance.isAnimationStarted = false;
        GameManager.Instance.isgameStarted = false;
		AudioListener.pause=false;
        // Levels 1 and 2 use the forklift; the others use the flatbed. Levels 6, 8 and 10 start
        // from saveLevel5Time instead of a fixed limit. Level 9 and any unlisted number activate
        // no vehicle and keep levelTime as set on the component.
        switch (Preferences.Instance.Level)
        {
            case 1:
                getLevelData(forkLifter, 300);
        	 break;
            case 2:
                GameManager.Instance.maxEnemies = 5;
                getLevelData(forkLifter, 300);
                break;
            case 3:
                getLevelData(flatbed, 300);
                getLevelMaterial();
                break;
            case 4:
       			getLevelMaterial();
                getLevelData(flatbed, 300);
                break;        	
            case 5:
       			getLevelMaterial();
                getLevelData(flatbed, 500);      	
    			break;
            case 6:
            	getLevelMaterial();
                levelTime = GameManager.Instance.saveLevel5Time;
                getLevelData(flatbed, levelTime);
                 break;
        	case 7: 
                getLevelMaterial();
                getLevelData(flatbed, 500);
      			 break;
            case 8:
                getLevelMaterial();
                levelTime = GameManager.Instance.saveLevel5Time;
                getLevelData(flatbed, levelTime);
                break;
            case 10:
                getLevelMaterial();
                levelTime = GameManager.Instance.saveLevel5Time;
                getLevelData(flatbed, levelTime);
                break;
        }
        // Kept so that a rewarded video after a time-out can restart the countdown from the
        // level's full time.
        levelStartTime = levelTime;

       timerText.text = levelTime.ToString ();
        // Without the timer levelTime never drops, so the time-out loss in Update cannot occur
        // unless the starting time is already 0 or less.
        if (GameManager.Instance.selectedMode == 2)
        {
            InvokeRepeating("timer", 1.0f, 1.0f);
        }
        else
        {
             gameLeftText.SetActive(false);
             playerHealthBar.transform.localPosition = new Vector3(164f, 215f, 0f);
        }
				if (Preferences.Instance.Level == 6||Preferences.Instance.Level == 8) {
					timerText.text = GameManager.Instance.saveLevel5Time.ToString ();
				} else {
					timerText.text = levelTime.ToString ();
				}

        maxen.text =GameManager.Instance.maxEnemies.ToString ();
        GameManager.Instance.isgameStarted = true;

        // The reward handler only sets two GameManager flags; Update acts on them in the next
        // frame.
        ConsoliAds.Instance.OnSuperSonicRewardedVideoAdReward += OnSuperSonicRewardedVideoAdReward;

        ConsoliAds.Instance.HideBanner();

    }
    /// <summary>
    /// InvokeRepeating runs on scaled time, so this stops while timeScale is 0. The countdown sound
    /// plays for values 9 down to 2. Outside levels 6 and 8, the time left is saved to
    /// saveLevel5Time. For example, leaving level 5 with 180 left starts level 6 at 180.
    /// </summary>
    void timer()
    {
        Debug.Log("inside timer");
        levelTime--;
        if (levelTime < 10 && levelTime>1) {
            GameObject.Find("countdown").GetComponent<AudioSource>().Play();
        }
		if (Preferences.Instance.Level == 6 || Preferences.Instance.Level == 8) {
			timerText.text = GameManager.Instance.saveLevel5Time.ToString ();
		} else {
			GameManager.Instance.saveLevel5Time = levelTime;
		}
       
        timerText.text = levelTime.ToString();

    }
    // Update is called once per frame
    void Update()
    {
        // flagGameOver keeps OnGameOver from running every frame while time stays at zero.
        if (levelTime <= 0 && !flagGameOver)      //LOST CONDITION
        {
            OnGameOver();
        }
        kilene.text =GameManager.Instance.EnemydeadCount.ToString();
        // Once either goal is met, flagLevelComplete lets one completion coroutine start; a resume,
        // which stops it, lets it start again.
        if (GameManager.Instance.maxEnemies <= GameManager.Instance.EnemydeadCount && !flagLevelComplete)
        {
            StartCoroutine(LateLevelComplete());
        }
        if (GameManager.Instance.maxEnemies <= GameManager.Instance.rocksCount && !flagLevelComplete) {
			StartCoroutine(LateLevelComplete());	
		}
		// While this flag is true, Update starts another 5 s onrewardresume every frame, and the
		// first to finish clears it. Until then LightTriger does not end the game.
		if(GameManager.Instance.rewardvideoresume){
			
			StartCoroutine (onrewardresume ());
		}
		// A finished reward video resumes play and allows losing again; after a time-out the
		// countdown starts over from the level's time.
		if(GameManager.Instance.rewardvideo)
		{
			Debug.Log("Video Completed");
			OnGameResume();
			flagGameOver = false;
			if (levelTime <= 0) levelTime = levelStartTime;
			GameManager.Instance.rewardvideo=false;
		
		}
    }

    /// <summary>
    /// The flag is set before the wait, so Update, which checks it every frame, does not start a
    /// second completion during the 1 s delay.
    /// </summary>
    IEnumerator LateLevelComplete() {
        flagLevelComplete = true;
        yield return new WaitForSeconds(1f);
        OnLevelComplete();
    }
    public void OnGamePause()
    {
        thisaudio.Play();
        AudioListener.pause = true;
        miniMap.SetActive(false);
        pausedDial.SetActive(true);
        gpSound.SetActive(false); 
        // The 0.2 s wait uses scaled time and ends before the freeze. The value 2 is passed on as
        // the ad sequence number.
        StartCoroutine(OnLateGamePause(0.2f , 2));
    }

    public void OnGameOver()
    {		
        GameObject.Find("gameplay_level_fail").GetComponent<AudioSource>().Play();
        miniMap.SetActive(false);
        // Only the reward-video branch in Update clears this flag again.
        flagGameOver = true;
        gpSound.SetActive(false);
        GameOverDial.SetActive(true);
        StartCoroutine(OnLateGamePause(0.2f , 3));
    }

    public void OnLevelComplete()
    {
        GameObject.Find("gameplay_level_complete").GetComponent<AudioSource>().Play();
        GameObject.Find("gameplay_traffic_ambiance").GetComponent<AudioSource>().Stop();
        miniMap.SetActive(false);
        // Level 8 hides the next button. LevelUnlock advances only when the finished level is the
        // highest unlocked one and below 8. Replaying an earlier level unlocks nothing, and the
        // count stops at 8.
        if (Preferences.Instance.Level == 8)
        {
            nxtBtn.SetActive(false);
        }
        if (Preferences.Instance.Level == Preferences.Instance.LevelUnlock && Preferences.Instance.Level < 8)
        {
            Preferences.Instance.LevelUnlock++;
        }

        LevelCompleteDial.SetActive(true);
        gpSound.SetActive(false);
        StartCoroutine(OnLateGamePause(1.5f , 4));
    }

    public void OnGameResume()
    {
        thisaudio.Play();
        miniMap.transform.position = new Vector3(0, 0, 0);
        miniMap.SetActive(true);
        // This also cancels a pending freeze, a pending LateLevelComplete and any onrewardresume
        // timers. That is why flagLevelComplete must be cleared next, or a goal that is already
        // met could never complete again.
        StopAllCoroutines();
        flagLevelComplete = false;
        gpSound.SetActive(true);
        pausedDial.SetActive(false);
        GameOverDial.SetActive(false);

        Time.timeScale = 1f;
		AudioListener.pause=false;

        helpScreen.SetActive(false);
    }

    public void OnGameReplay()
    {
        thisaudio.Play();
        // Replaying level 6 or 8 reloads from level 5 or 7, whose timer stores the time those
        // levels start with.
        if (Preferences.Instance.Level == 5 || Preferences.Instance.Level == 6)
        {
            Preferences.Instance.Level = 5;
        }
        else if (Preferences.Instance.Level == 7 || Preferences.Instance.Level == 8)
        {
            Preferences.Instance.Level = 7;
        }
        Application.LoadLevel(1);
    }

    public void OnNextLevel()
    {
        thisaudio.Play();
        // Forcing mode 2 means the next level always counts down.
        Preferences.Instance.Level++;
        GameManager.Instance.selectedMode = 2;
        pleasewait.SetActive(true);
        Application.LoadLevel(1);
    }
	////////////Resume Functionality
	IEnumerator onrewardresume()
	{
		yield return new WaitForSeconds (5f);
		GameManager.Instance.rewardvideoresume = false;
	}
	/////////End
    public void MainMenu()
    {
        thisaudio.Play();
        GameManager.Instance.selectedMode = 2;
        Application.LoadLevel("MainMenu");
    }

    /// <summary>
    /// The delay uses scaled time and runs before timeScale drops to 0. The ad sequence is shown
    /// unless the remove-ads flag is saved in PlayerPrefsX.
    /// </summary>
    IEnumerator OnLateGamePause(float t,int sequence)
    {
        yield return new WaitForSeconds(t);
        Time.timeScale = 0f;
        if (!PlayerPrefsX.GetBool("cts_unlock_remove_ads"))
        {
            ConsoliAds.Instance.ShowSequence(sequence);
        }
    }

    void OnSuperSonicRewardedVideoAdReward(int amount)
    {
        // The amount is ignored. Both flags are only read in Update.
        GameManager.Instance.rewardvideo = true;
        GameManager.Instance.rewardvideoresume = true;
    }

	public void WatchVideo()
	{
        Debug.Log("Watch Video Called");
		ConsoliAds.Instance.ShowSequence (5);
	}

	IEnumerator CloseObjective()
	{
		yield return new WaitForSeconds(7);
		miniMap.SetActive(true);
	}

	public void helpScreenFunc()
	{
		thisaudio.Play();
		AudioListener.pause = true;
		miniMap.SetActive(false);
		gpSound.SetActive(false);
		helpScreen.SetActive(true);
        StartCoroutine(OnLateGamePause(0.2f, 2));
    }
    /// <summary>
    /// Enables only the entry at index Level - 3 and disables the rest, so level 5 keeps
    /// levelMaterials[2].
    /// </summary>
    void getLevelMaterial()
    {
        for (int i = 0; i < levelMaterials.Length; i++)
        {
            if (i ==Preferences.Instance.Level-3)
            {
                levelMaterials[i].SetActive(true);
            }
            else levelMaterials[i].SetActive(false);
        }
    }
    /// <summary>
    /// Moves the vehicle to playerSpown[Level - 1], points the car camera and minimap at it, and
    /// sets the time limit. Level 10 needs at least ten spawn entries.
    /// </summary>
    void getLevelData(GameObject obj,int levlTime)
    {
        obj.SetActive(true);
        obj.transform.position = playerSpown[Preferences.Instance.Level - 1].transform.position;
        GameObject.Find("RCCDemoSceneMainCamera").GetComponent<RCCCarCamera>().playerCar = obj.gameObject.transform;
        levelTime = levlTime;
        GameObject.Find("MiniMap").GetComponent<bl_MiniMap>().m_Target = obj;
    }
}

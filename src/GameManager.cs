using UnityEngine;

/// <summary>
/// Plain C# singleton, not a MonoBehaviour, so its fields survive scene loads and start from these
/// defaults on each launch.
/// </summary>
public class GameManager  {

	#region Singleton
	private static GameManager instance = null;
	/// <summary>
	/// Gets the instance.
	/// </summary>
	public static GameManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GameManager();
			}
			
			return instance ;
		}
	}
	#endregion
	
	public int LevelThreshold = 100;
	
	
	public int PlayerHealth = 100;
	public bool isAttackPos = true;
	public int saveLevel5Time = 100;
	public bool isComeFromLevel5;
	public bool isComeFromLevel6;
	public int NoPassenger = 2;
	public float FuelValue = 250f;
	public float WheelValue = 250f;
	public float EnginValue = 250f;
	public float ConstValue = 25f;
	public int currentLevel = 2;
	public int selectedTrack = 1;
	public int selectedMode = 1;
	public int pessngertobeactive = 1;
	public int selectedCar = 1;
	public bool isGameStart;
	public GameObject currentCar;
	public int NumOfEnemiesHit = 0;
	public bool flagPlayerFire = false;
	public bool isLevel = false;
	public int rocksCount;
	public bool isgameStarted; // is game Started or not
	public bool isPlayerEnable; // is Player Enable 
	public int currentCamera; //current Camera Id
	public Camera camera; //for continue or for finding main camera
	public float steerAngle; //for steering angle
	public int timerTime; // Timer
	public int Money; //Money
	public bool IsFirstTime = true;
	public bool helpEnable = true;
	public int numofwhite = 1;
	public int mainMenuAdsCounter = 0; //Main Menu Ads Counter
	public int taximodel = 1;
	public int finalSceneAdsCounter; // Final Scene Ads COunter
	public int numBoxes = 0;
	public int SelSceneAdsCounter = 0; // Level Slection Ads Counter
	public int numoflevel = 1;
	public bool isNextLevelLoaded = false; // It is for Next level
	public bool IsFirstTimeADMob = false;
	public bool isTheifCaught; //It is for calback Check
	public bool ChangeVelocity = false;
	public bool isReqProduct = false;
	public int Fuelrunning = 250;
	public bool levelwin = false;
	public bool isbreakenable = true; //for car Controller breaking
	public int controlls = 1;
	public int speedcar = 0; // is for car Speed 
	public int chartboostCounter = 0; //ChartBoost Counter
	public bool isChartBoostEnable = false; // Presentation of ChartBoost disable or enable
	public int score = 0;
	private GameObject gameSound; // Music Object
	public int MapChange = 1;
	public float levelprogress = 0;
	public float Assinglevelprogress = 0;
	public int dropdown = 1; // DeviceMotion or SWipe
	public int Texturenum = 2; // For Texture of the Police Van 
	public int addCounter = 0;
	public int numberClickedNo = 1;
	
	/// <summary>
	/// Sets the key MainMenuUI checks before showing ads. It reaches disk on the next
	/// PlayerPrefs.Save, such as any Preferences setter, or on a normal quit.
	/// </summary>
	public void remove_ads()
	{
		PlayerPrefsX.SetBool("cts_unlock_remove_ads",true);
	}
	
	public bool restoreButtonClicked = false;
	public bool pauseStatus = false;
	public bool gameoverStatus = false;
	
	
	public bool startTimer = false;
	public bool countingStatus = false;
	public bool gameoverhitground = false;
	
	
	
	
	public int seconSceneAdsCounter = 0;
	public int firstSceneAdsCounter = 0;
	public int numofpessenger;
	public bool taskcomplete = false;
	public bool ispessangerloaded = false;
	public bool leveltrue = false;
	public bool pessengertrue = false;
	public bool left =false;
	public bool rewardvideo = false;
	public bool rewardvideoresume =false;
	public GameObject pessnger;
	public GameObject tutroil;
	
	public GameObject whitespot;
	
	public GameObject redspot;
	public GameObject pessngerinto;
	public bool right = false;
	public bool isLevel5 = false;
	public bool isGirlPickUp = false;
	public bool isPlayerinCar = false;
	
	public bool isBossDead = true;
	/// <summary>
	/// Raised once per killed enemy by PlayerFootTrigger.
	/// </summary>
	public int EnemydeadCount = 0;
	public int maxEnemies =0;
	public bool isPlayerEnabled = true;
	/// <summary>
	/// When set, personRunning characters start moving. The first one to finish clears it after 6
	/// seconds.
	/// </summary>
	public bool isAnimationStarted = false;
	/// <summary>
	/// Private, so Instance is the only way to get the object.
	/// </summary>
	private GameManager() {
		
	}
	
	
}

/*
 * Drives the main menu screen. Start shows the menu panel, hides the others, and uses the stored
 * start counter and rating flag to decide whether the rate-us dialog opens. isMainMenuEnable gates
 * most buttons: the rate-us and exit dialogs clear it, and closing them sets it again. Banner and
 * ad-sequence calls through ConsoliAds are made only while the remove-ads preference is unset.
 * Purchases and restores go through the Soomla store.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Soomla;
using Soomla.Store;


public class MainMenuUI : MonoBehaviour {

    AudioSource thisaudio;

    public GameObject mainMenu;
    public GameObject levelSelection;
    public GameObject exitDial;
    public GameObject rateUsDial;
    public GameObject HelpScreen;

    /// <summary>
    /// False while the rate-us or exit dialog is up, so Play, MoreFun, RateUs, Help, RemoveAds and
    /// Restore do nothing then.
    /// </summary>
    bool isMainMenuEnable;
	// Use this for initialization
	void Start () {
        thisaudio = gameObject.GetComponent<AudioSource>();
        mainMenu.SetActive(true);
        levelSelection.SetActive(false);
        exitDial.SetActive(false);
        rateUsDial.SetActive(false);
        HelpScreen.SetActive(false);
        isMainMenuEnable = true;

        // Resets the time scale and audio pause so the menu runs even if a previous scene paused
        // them.
        Time.timeScale = 1;
        AudioListener.pause = false;

        // RateUs counts menu starts and is only incremented at the end of Start, so the first
        // start reads 0 and shows no dialog. After that, a player who has not rated sees the
        // dialog on every start. One who has rated (isRate 1) sees it only when the count is a
        // multiple of 7, for example at 7 and 14.
        if (Preferences.Instance.RateUs == 0)
        {
            rateUsDial.SetActive(false);
        }
        else
		if (Preferences.Instance.isRate == 1)
		{
			if (Preferences.Instance.RateUs % 7 == 0) //rate us dial will come in every 7th time
			{              
                rateUsDial.SetActive(true);
                isMainMenuEnable = false;
			}
			else
			{
                rateUsDial.SetActive(false);
      		}
		}
		else
		{
            rateUsDial.SetActive(true);
            isMainMenuEnable = false;
		}

        // The banner is always hidden first and shown again only without the purchase, so no
        // banner remains once remove-ads is bought.
        ConsoliAds.Instance.HideBanner();
        if(!PlayerPrefsX.GetBool("cts_unlock_remove_ads"))
        {
            ConsoliAds.Instance.ShowBanner();
            ConsoliAds.Instance.ShowSequence(0);
            Debug.Log("Main Menu ADMOB");

        }
        
        ConsoliAds.Instance.LogScreen("Main Menu");
        Preferences.Instance.RateUs++;
    }

	// Update is called once per frame
    void Update() {
    
        

        if (Input.GetKey(KeyCode.Escape))
        {
            exitDial.SetActive(true);
            isMainMenuEnable = false;
        }
    }
    public void Play()
    {
        if (isMainMenuEnable)
        {
            thisaudio.Play();
            levelSelection.SetActive(true);
            mainMenu.SetActive(false);
            if (!PlayerPrefsX.GetBool("cts_unlock_remove_ads"))
            {
                ConsoliAds.Instance.ShowSequence(1);
            }
        }
    }
    public void MoreFun()
    {
        thisaudio.Play();
        if (isMainMenuEnable)
        {
            Application.OpenURL(ConsoliAds.Instance.MoreFunURL());
        }
    }
    /// <summary>
    /// Number 1 stores level 1 and loads GamePlay. Any other number sets selectedMode to 2 on the
    /// shared GameManager and keeps the level panel shown.
    /// </summary>
    public void careerLevelSelection(int number)
    {
        thisaudio.Play();
        if (number == 1)
        {
            Preferences.Instance.Level = number;
            Application.LoadLevel("GamePlay");
        }
        else
        {
            GameManager.Instance.selectedMode = 2;
            levelSelection.SetActive(true);
        }
    }
    public void RateUs()
    {
        thisaudio.Play();
        if (isMainMenuEnable)
        {
            Preferences.Instance.isRate = 1;
            Application.OpenURL(ConsoliAds.Instance.RateUsURL());
        }
    }
    public void Help()
    {
        thisaudio.Play();
        if (isMainMenuEnable)
        {
            HelpScreen.SetActive(true);
        }
    }
    public void CloseHelp()
    {
        thisaudio.Play();
        HelpScreen.SetActive(false);
        isMainMenuEnable = true;

    }
    public void Exit()
    {
        thisaudio.Play();
        thisaudio.Play();
        exitDial.SetActive(true);
        isMainMenuEnable = false;
    }

    public void CloseCareerLevel()
    {
        thisaudio.Play() ;
        levelSelection.SetActive(false);
        mainMenu.SetActive(true);
    }
    public void CloseLevelSelection()
    {
        thisaudio.Play();
        mainMenu.SetActive(true);
        levelSelection.SetActive(false);
        if (!PlayerPrefsX.GetBool("cts_unlock_remove_ads"))
        {
            ConsoliAds.Instance.ShowSequence(0);
        }
    }
    public void NoExit()
    {
        thisaudio.Play();
        exitDial.SetActive(false);
        isMainMenuEnable = true;
    }
    public void YesExit()
    {
        thisaudio.Play();
        Application.Quit();
    }
    public void RateUsNow()
    {
        Preferences.Instance.isRate = 1;
        Application.OpenURL(ConsoliAds.Instance.RateUsURL());
        rateUsDial.SetActive(false);
        isMainMenuEnable = true;
        thisaudio.Play();
    }
    public void SendEmail()
    {
        thisaudio.Play();
        isMainMenuEnable = true;
        rateUsDial.SetActive(false);
        isMainMenuEnable = true;
        string email = ConsoliAds.Instance.supportEmail;
        string subject = MyEscapeURL("Feeback");
        string body = MyEscapeURL("");
        Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
    }
    string MyEscapeURL(string url)
    {
        return WWW.EscapeURL(url).Replace("+", "%20");
    }

    /// <summary>
    /// Leaves isRate unchanged, so the every-start rule in Start still applies.
    /// </summary>
    public void RateUsLater()
    {

        rateUsDial.SetActive(false);
        isMainMenuEnable = true;
    }
    public void RemoveAds()
    {
        thisaudio.Play();
        if (isMainMenuEnable)
        {
            // Only starts the purchase; this method does not set the remove-ads preference itself.
            StoreInventory.BuyItem(SoomlaTest.goods[0].ItemId);
        }
    }
    public void Restore()
    {
        thisaudio.Play();
        if (isMainMenuEnable)
        {
            SoomlaStore.RestoreTransactions();
        }
    }
    public void Open()
    {
        Debug.Log("Inside Open");
       gameObject.GetComponent<Animator>().Play("MainMenu 1");
    }
    public void Close()
    {
       gameObject.GetComponent<Animator>().Play("MainMenu 2");
    }
}

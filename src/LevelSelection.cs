/*
 * Level selection menu. Buttons whose index is below LevelUnlock are enabled with a transparent
 * Lock image, and the rest are disabled with the lock sprite shown. Each Level method sets
 * GameManager's selectedMode, stores the level number and loads the GamePlay scene while showing
 * an activity indicator.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class LevelSelection : MonoBehaviour
{
    public List<Button> selectionButtons = new List<Button>();
    public Sprite lockSprite;
    public GameObject pleaseWait;
    AudioSource thisaudio;
    // Use this for initialization
    void Start()
    {

        
        GameManager.Instance.isComeFromLevel5 = false;
        GameManager.Instance.isComeFromLevel6 = false;
        thisaudio = gameObject.GetComponent<AudioSource>();
        pleaseWait.SetActive(false);
        for (int i = 0; i < selectionButtons.Count; i++)
        {
            // With LevelUnlock at 3, buttons 0 to 2 (levels 1 to 3) are usable and every later
            // button is locked.
            if (i < Preferences.Instance.LevelUnlock)
            {
                selectionButtons[i].enabled = true;
                // The Lock image stays enabled but its alpha is set to 0, so it is invisible.
                selectionButtons[i].gameObject.transform.FindChild("Lock").GetComponent<Image>().color =new Color (1.0f, 1.0f, 1.0f, 0f);
            }
            else
            {
                selectionButtons[i].enabled = false;
                selectionButtons[i].gameObject.transform.FindChild("Lock").GetComponent<Image>().sprite = lockSprite;
                selectionButtons[i].gameObject.transform.FindChild("Lock").GetComponent<Image>().enabled = true;
            }
        }
        
    }

    void LateUpdate()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            
		}
    }

    void LevelsCommon(int LevelNumber)
    {
        thisaudio.Play();
        // The level number is stored before the load, so GameLogic and LevelManager read it in the
        // new scene.
        Preferences.Instance.Level = LevelNumber;
        StartDialog();
        Application.LoadLevel("GamePlay");
    }
    /// <summary>
    /// Only level 1 uses mode 1, which GameLogic runs without a countdown. Level8 to Level10 keep
    /// whatever mode was set before.
    /// </summary>
    public void Level1()
    {
        GameManager.Instance.selectedMode =1;
        LevelsCommon(1);
    }
    public void Level2()
    {
        GameManager.Instance.selectedMode = 2;
        LevelsCommon(2);
    }
    public void Level3()
    {
        GameManager.Instance.selectedMode =2;
        LevelsCommon(3);
    }
    public void Level4()
    {
        GameManager.Instance.selectedMode =2;
        LevelsCommon(4);
    }
    public void Level5()
    {
        GameManager.Instance.selectedMode = 2;
        LevelsCommon(5);
    }
    public void Level6()
    {
        GameManager.Instance.selectedMode = 2;
        LevelsCommon(6);
    }
    public void Level7()
    {
        GameManager.Instance.selectedMode = 2;
        LevelsCommon(7);
    }
    public void Level8()
    {
        LevelsCommon(8);
    }
    public void Level9()
    {
        LevelsCommon(9);
    }
    public void Level10()
    {
        LevelsCommon(10);
    }

   /// <summary>
   /// Shows the small handheld activity indicator before the scene loads.
   /// </summary>
   public static void StartDialog()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);      
        Handheld.StartActivityIndicator();
    }
}

/*
 * Shows the level object and story board for Preferences.Instance.Level, then sets timeScale to 0
 * until the story is dismissed. btnPress dismisses it in one of two ways and starts a one-time
 * delayed unfreeze. closeObjective hides the story and restores time immediately.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LevelManager : MonoBehaviour
{
    public List<GameObject> Levels = new List<GameObject>();
    public GameObject storyDialgue;
    public GameObject[] storyBoard;
    public GameObject miniMap;
    bool isStart;
    // Use this for initialization
    void Start()
    {
        // Level numbers past the list show the last level and no story board, so they are not
        // frozen.
        if (Preferences.Instance.Level <= Levels.Count)
        {
            storyDialgue.SetActive(true);
            if (Preferences.Instance.Level == 5)
            {
                // storyBoard needs an entry for every level up to Levels.Count.
                storyBoard[Preferences.Instance.Level-1].SetActive(true);
                Levels[Preferences.Instance.Level - 1].gameObject.SetActive(true);
            }
            else
            {
                Levels[Preferences.Instance.Level - 1].gameObject.SetActive(true);
                storyBoard[Preferences.Instance.Level - 1].SetActive(true);
            }
        }
        else
        {
            Levels[Levels.Count - 1].gameObject.SetActive(true);
            return;
        }

        // Scaled-time waits and physics stop here until closeObjective or startLevel sets
        // timeScale back to 1.
        Time.timeScale = 0;
    }

    IEnumerator CloseObjective()
    {
        Debug.Log("inside close objective");
        // closeObjective runs before the first yield and stops all coroutines, this one included,
        // so the 7 s wait never finishes.
        closeObjective();
        yield return new WaitForSeconds(7);
    }

    public void closeObjective()
    {
        Debug.Log("inside close objective2");
        StopAllCoroutines();
        storyBoard[Preferences.Instance.Level-1].SetActive(false);
        storyDialgue.SetActive(false);
        Time.timeScale = 1f;
        miniMap.transform.position = new Vector3(0, 0, 0);
    }

    public void showStory()
    {
        // CloseObjective hides the current level's board in the same call, and for level 1 that is
        // this same board.
        storyBoard[0].SetActive(true);
        StartCoroutine(CloseObjective());
    }

    public void btnPress()
    {
        if (Preferences.Instance.Level == 2)
        {
            // Level 2 opens GameLogic's help screen and hides the story but keeps timeScale at 0.
            GameObject.Find("GameLogic").GetComponent<GameLogic>().helpScreen.SetActive(true);
            StopAllCoroutines();
            storyBoard[Preferences.Instance.Level - 1].SetActive(false);
            storyDialgue.SetActive(false);
        }
        else
        {
            StartCoroutine(CloseObjective());
        }
        StartCoroutine(startLevel());
    }
    IEnumerator startLevel()
    {
        // WaitForSeconds uses scaled time, so this wait does not advance while timeScale is 0.
        // isStart limits the coroutine to one run.
        if (!isStart)
        {
            isStart = true;
            yield return new WaitForSeconds(3);
            Time.timeScale = 1.0f;
        }
       
    }


}

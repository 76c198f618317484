/*
 * Reacts to what this object's trigger overlaps. A Car-tagged object becomes GameManager's
 * currentCar and shows the switch button. Police zones drain health through the slider. The goal
 * zones start delayed coroutines that send OnLevelComplete to the object named GameLogic. Update
 * also completes the level when GameManager's EnemydeadCount reaches 3. ApplyDamage sends
 * OnGameOver once health is at or below zero.
 */
using UnityEngine;
using System.Collections;

public class CarTrigger : MonoBehaviour
{
    public GameObject swithBtn;
    public GameObject winText;
    public UnityEngine.UI.Slider playerHealthSlider;
    public float health = 100.0f;
    private bool inPolice;
    // The one-off zones below act on the first step inside them only.
    private bool isPlaceReached, isEscaped, isJailOpened;
    public GameObject[] controls;
    public GameObject cam;

    // Use this for initialization
    void Start()
    {
        // The slider's maximum is the starting health. With 100, each 0.5 hit moves the bar by
        // half a percent.
        playerHealthSlider.maxValue = health;
        playerHealthSlider.value = health;
        winText.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // The test is equality, not >=. The count is reset to 0 before the coroutine starts, so
        // the coroutine starts once per three kills. A count that goes from 2 straight past 3 does
        // not trigger here.
        if (GameManager.Instance.EnemydeadCount == 3)
        {
            GameManager.Instance.EnemydeadCount = 0;
            StartCoroutine(LateLevelResponce());
        }
    }

    /// <summary>
    /// Runs every physics step while overlapping; the Police and van zones start their coroutine on
    /// each of them.
    /// </summary>
    void OnTriggerStay(Collider collider)
    {
        if (collider.tag == "Car")
        {
            GameManager.Instance.currentCar = collider.gameObject;
            swithBtn.SetActive(true);
            GameManager.Instance.isLevel5 = false;
        }
        // This runs after the generic Car branch, which has just set isLevel5 false. The order
        // leaves isLevel5 true only for the Car named PickUpVan.
        if (collider.tag == "Car" && collider.name == "PickUpVan") {			//this is for level 5
			GameManager.Instance.currentCar = collider.gameObject;
            GameManager.Instance.isLevel5 = true;
        }
        if (collider.gameObject.tag == "Robber")
        {
            winText.SetActive(true);
        }
        if (collider.gameObject.tag == "BossPlace" && !isPlaceReached) {
            isPlaceReached = true;
            StartCoroutine(LateLevelResponce());       
        }
        // BossPlace and KeyPlace share isPlaceReached, so whichever is reached first completes the
        // level and the other is then ignored.
        if (collider.gameObject.tag == "KeyPlace" && !isPlaceReached)
        {
            isPlaceReached = true;
            StartCoroutine(LateLevelResponce());
        }
        if (collider.gameObject.tag == "Escape" && !isEscaped)
        {
            isEscaped = true;
            // The AudioSource played here sits on the Escape zone object itself.
            collider.transform.GetComponent<AudioSource>().Play();
            StartCoroutine(GardsWait());
        }
        if (collider.gameObject.tag == "Bossjail" && !isJailOpened)
        {
            isJailOpened = true;
            // Enables the Animator on the zone's first child and plays that child's AudioSource.
            // Bosswait then finishes the sequence after 2 s.
            collider.transform.GetChild(0).gameObject.GetComponent<Animator>().enabled = true;
            collider.transform.GetChild(0).gameObject.GetComponent<AudioSource>().Play();
            StartCoroutine(Bosswait());
        }
        if (collider.gameObject.tag == "Police")
        {
            inPolice = true;
            // A new playerDamageApply starts on every step in the zone, each taking 0.5 health
            // after 0.01 s. At the default 0.02 s fixed step that is about 25 health per second.
            StartCoroutine(playerDamageApply());
            Debug.Log("Police Called");
        }

        if (collider.gameObject.tag == "van")
        {            
            StartCoroutine(changecontrols());
        }
    }
    void OnTriggerExit(Collider collider)
    {
        if (collider.tag == "Car")
        {
            
            Debug.Log("On trigger Exit called !");
            // Leaving still sets currentCar to the departing car; only the switch button is
            // hidden.
            GameManager.Instance.currentCar = collider.gameObject;
            swithBtn.SetActive(false);
        }
        if (collider.gameObject.tag == "Police")
        {
            inPolice = false;
        }
    }

    /// <summary>
    /// Waits 1.5 s, hides winText and sends OnLevelComplete with argument 0. DontRequireReceiver
    /// avoids an error when no method with that name exists on the GameLogic object.
    /// </summary>
    IEnumerator LateLevelResponce()
    {
        yield return new WaitForSeconds(1.5f);
        winText.SetActive(false);
        UnityEngine.GameObject.Find("GameLogic").SendMessage("OnLevelComplete", 0, SendMessageOptions.DontRequireReceiver);
    }
    /// <summary>
    /// Same as LateLevelResponce but with a 3 s wait. It is used after the guards start running.
    /// </summary>
    IEnumerator LateLevelResponce1()
    { 
        yield return new WaitForSeconds(3f);
        winText.SetActive(false);
        UnityEngine.GameObject.Find("GameLogic").SendMessage("OnLevelComplete", 0, SendMessageOptions.DontRequireReceiver);
    }
    /// <summary>
    /// Health is not clamped, so every call made once it is at or below zero sends OnGameOver
    /// again.
    /// </summary>
    void ApplyDamage(float damage)
    {
        health -= damage;
        playerHealthSlider.value = health;
        if (health <= 0f)
        {
            UnityEngine.GameObject.Find("GameLogic").SendMessage("OnGameOver", 0, SendMessageOptions.DontRequireReceiver);

        }
    }
    IEnumerator playerDamageApply()
    {
        yield return new WaitForSeconds(0.01f);
        ApplyDamage(0.5f);

    }
    /// <summary>
    /// After 2 s, parents the Boss-tagged object to this one at local position (0, 0, -1) with zero
    /// rotation, then shows the child named arroe.
    /// </summary>
    IEnumerator Bosswait() {
        yield return new WaitForSeconds(2.0f);
        GameObject boss = GameObject.FindWithTag("Boss");
        boss.transform.parent = transform;
        boss.transform.localPosition = new Vector3(0, 0, -1);
        boss.transform.localEulerAngles = new Vector3(0, 0, 0);
        transform.FindChild("arroe").gameObject.SetActive(true);
    }
    /// <summary>
    /// After 0.5 s, plays the run state on every level5Finish-tagged object and turns each one to
    /// face this object. It then waits 3 s more, so completion comes 3.5 s after entering the
    /// Escape zone.
    /// </summary>
    IEnumerator GardsWait()
    {
        yield return new WaitForSeconds(0.5f);
        GameObject[] gards  = GameObject.FindGameObjectsWithTag("level5Finish");
        for (int i = 0; i < gards.Length; i++) {
            gards[i].GetComponent<Animator>().Play("run");
            gards[i].transform.LookAt(transform);
        }
        StartCoroutine(LateLevelResponce1());
    }

    /// <summary>
    /// Runs once per physics step in the van zone. Each run, after 0.1 s, hides controls[0], shows
    /// controls[1] and sets cam's depth to 2 so it renders above lower-depth cameras. It then
    /// deactivates this object, which stops its triggers and its remaining coroutines.
    /// </summary>
    IEnumerator changecontrols()
    {
        yield return new WaitForSeconds(0.1f);
        controls[0].SetActive(false);
        controls[1].SetActive(true);
        cam.GetComponent<Camera>().depth = 2;
        gameObject.SetActive(false);
    }
}

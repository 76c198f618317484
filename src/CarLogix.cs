/*
 * Toggles two scene objects. sitinCar hides Arrow and activates player. getoutCar does the
 * reverse.
 */
using UnityEngine;

public class CarLogix : MonoBehaviour
{        
    public GameObject Arrow;
    public GameObject player;
    public bool islevelCar;
    // Use this for initialization
    void Start()
    {
        
    }
    public void sitinCar()
    {
        // Arrow is touched only when islevelCar is set, so it can stay unassigned otherwise.
        // player is null-checked instead.
        if (islevelCar)
        {
            Arrow.SetActive(false);
        }               
        if (player != null)
        {
            player.SetActive(true);
        }
    }
    public void getoutCar()
    {
        if (islevelCar)
        {
            Arrow.SetActive(true);
        }
        if (player != null)
        {
            player.SetActive(false);
        }
    }
}

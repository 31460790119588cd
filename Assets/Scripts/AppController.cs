using UnityEngine;

[System.Serializable]
public class AppController: MonoBehaviour
{
    /// <summary>
    /// Static constructor runs once, before any static field is first read, so every flag starts
    /// true even if no AppController is ever placed in a scene.
    /// </summary>
    static AppController()
    {
        chartBoost = true;
        isSound = true;
        isMusic = true;
        // True means touch controls; false means swipe.
        isTouchActive = true;
    }
    public virtual void Start()
    {
    }

    // Update is called once per frame
    public virtual void Update()
    {
    }

    //for Chartboost
    // Static = shared amongst every instance of the class - since there will only be one of these, this is perfect for our needs.
    public static bool chartBoost;

    //For Sound
    public static bool isSound;

    //For Music
    public static bool isMusic;

    //For setting swipe or touch as controls
    public static bool isTouchActive;

    //Taps counted toward the 14-tap limit
    public static int TotalTap;

    //Items found in this level
    public static int itemsSelected;

    //Set when Play opens a level from the menu
    public static bool chartBoostMainMenu;
}

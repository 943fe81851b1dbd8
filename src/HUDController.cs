/*
 * Keeps the on-screen currency count and life icons in step with the game manager. Start caches
 * the manager, the currency text and the icons under the HUD_Lives group. On each fixed step that
 * isn't paused, a coroutine rewrites both at the end of the frame. ResetHUD_Stats puts the
 * tracking counters back to their starting values.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class HUDController : MonoBehaviour
{
    private Transform tPlayer;  //Track player's position
    private GameManager hGameManager;

    //HUD stuff
    private Text tmHUDCurrencyText;
    private Transform tHUDCurrencyContainerMid;
    private float fPreviousDistance;    //Used for Distance HUD
    private float fCurrentDistance;     //Used for Speed HUD
    private float fCurrentTime;      
    private float fPreviousTime;     
    private float fDistanceNotification = 100;
    private int iDistanceNotifState;
    private Transform tDistanceNotification;
    private TextMesh tmDistanceNotif;
    private int iDivisorCurrency;
    private int iDivisorMultiplier;
    private Transform tMissionDropDown;
    private TextMesh missionDescription;
    private bool bMissionNotifierActive;

    private RectTransform tHUD_Lives;
    /// <summary>
    /// Holds the life icons in child order, so the icons shown first are the first children.
    /// </summary>
    private Transform[] tHUD_LivesChild;
    private int tHUD_LivesChildCount;

    public virtual void Start()
    {
        tPlayer = transform;
        hGameManager = GameObject.Find("GameManager").GetComponent(typeof(GameManager)) as GameManager;
        //HUD stuff
        tmHUDCurrencyText = GameObject.Find("_GUI/Canvas/HUDGroup/HUDCurrencyGroup/HUD_Currency_BG/HUD_Currency_Text").GetComponent("Text") as Text;
        fCurrentTime = Time.time;
        fPreviousTime = Time.time;
        fPreviousDistance = 0;
        fCurrentDistance = 0;
        fCurrentTime = 0;
        fPreviousTime = 0;
        iDivisorCurrency = 10;
        iDivisorMultiplier = 10;

        tHUD_Lives = GameObject.Find("_GUI/Canvas/HUDGroup/HUDPlayerLifeGroup/HUD_Lives").GetComponent("RectTransform") as RectTransform;
        // The count is read before the loop so the array has exactly one slot per child.
        tHUD_LivesChildCount = tHUD_Lives.childCount;
        tHUD_LivesChild = new RectTransform[tHUD_LivesChildCount];

        int i = 0;

        foreach (RectTransform item in tHUD_Lives)
        {
            tHUD_LivesChild[i++] = item.transform;
        }
    }

    public virtual void Update() { }

    //all things involving the HUD at the moment, coins, time spent doing something, etc
    public virtual void FixedUpdate()
    {
        //if game is paused, stop updating time, etc
        if (hGameManager.isGamePaused() == true)
        {
            return;
        }
        // A fresh coroutine starts on every unpaused fixed step, so when several fixed steps fall
        // in one frame, each writes the same HUD values.
        StartCoroutine(UpdateHUDStats());
    }

    private IEnumerator UpdateHUDStats()
    {
        // Waiting for the end of the frame lets the HUD show currency and lives after all of that
        // frame's updates.
        yield return new WaitForEndOfFrame();
        tmHUDCurrencyText.text = hGameManager.getCurrencyUnits().ToString();

        int playerRemainingLives = GameManager.RemainingLives();

        for(int count = 0; count < tHUD_LivesChildCount; count++)
        {
            
            // Shows as many icons as there are lives and hides the rest: with four icons and two
            // lives, icons 0 and 1 are on and 2 and 3 are off, while zero or fewer lives hide all
            // of them.
            if(count < playerRemainingLives)
            {
                tHUD_LivesChild[count].gameObject.SetActive(true);
            }
            else
            {
                tHUD_LivesChild[count].gameObject.SetActive(false);
            }
        }
    }

    //called by restart, any launches, etc
    public virtual void ResetHUD_Stats()
    {
        // Restores the values Start sets and leaves the cached references and icons as they are.
        fCurrentTime = Time.time;
        fPreviousTime = Time.time;
        fPreviousDistance = 0;
        fCurrentDistance = 0;
        fCurrentTime = 0;
        fPreviousTime = 0;
        iDivisorCurrency = 10;
        iDivisorMultiplier = 10;
    }
}

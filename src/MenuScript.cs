/*
 * Drives a set of menu panels in a Unity scene. At startup it finds each panel and its buttons by
 * path under MenuGroup, and it shows one panel at a time by moving panels on and off screen. OnGUI
 * polls input: a tap becomes a physics raycast from the main camera, and the hit transform is
 * compared against the cached buttons of the current panel. Handlers are coroutines that play a
 * press animation, wait 0.6 seconds, then switch panels through ShowMenu or write PlayerPrefs keys
 * and load a scene. CurrentMenu ties these together: ShowMenu sets it, and both the tap and Escape
 * paths read it to pick a handler.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

[Serializable]
public class MenuScript : MonoBehaviour {

	/// <summary>
	/// Parent of every menu panel; all panel and background paths looked up in Start sit under it.
	/// </summary>
	private Transform tMenuGroup;
	/// <summary>
	/// Index of the panel now on screen, as an int of MenuIDs. The value -1 means no panel is
	/// current; then taps play no sound and Escape does nothing.
	/// </summary>
	private int CurrentMenu = -1;

	/// <summary>
	/// Tap state: 0 waits for a press, 1 means a press was seen and still needs its raycast, and 2
	/// means it was handled and waits for release. This makes each press act once even while the
	/// mouse button or finger stays down.
	/// </summary>
	private int iTapState;
	/// <summary>
	/// Escape key state: 0 is idle, 1 means pressed and waiting for release, and 2 means released
	/// and ready to act on the next OnGUI call.
	/// </summary>
	private int iAndroidBackTapState;

	/// <summary>
	/// Screen height over width, minus 1.77, set once in Start.
	/// </summary>
	private float aspectRatio;
	/// <summary>
	/// This is 43 times aspectRatio, returned by getResolutionFactor. For a 1080 by 1920 portrait
	/// screen, 1920/1080 is about 1.7778; minus 1.77 that is about 0.0078, so the factor is about
	/// 0.33. Screens with a smaller height-to-width ratio than 1.77 make it negative.
	/// </summary>
	private float fResolutionFactor;

	private Camera CameraObject;

	private SoundManager hSoundManagerScript;
	
	private RaycastHit hit;

	private bool isSwipe;
	private float fingerStartTime;
	private Vector2 fingerStartPos = Vector2.zero;

	private float minSwipeDist = 50f;
	private float maxSwipeTime = 1f;

	/// <summary>
	/// One slot per MenuIDs value, filled in Start with each panel's root transform; ShowMenu and
	/// CloseMenu move these roots.
	/// </summary>
	private Transform[] tMenuTransforms;

	private Transform[] tStartUpMenuButtons;
	/// <summary>
	/// Array sizes are fixed by these counts; the slots are filled by path in Start.
	/// </summary>
	private int iStartUpMenuButtonsCount = 5;	

	private Transform[] tChapterSelectionMenuBtn;
	private int iChapterSelectionMenuBtnCnt = 6;

	private MeshRenderer tTaptoPlayIcon;

	/// <summary>
	/// Holds the level buttons of all five chapters in one flat array, chapter 1 first. Each
	/// chapter handler searches its own block of 15, so chapter 2 uses indices 15 to 29.
	/// </summary>
	private Transform[] tLevelButtons;
	/// <summary>
	/// 75 slots, 15 per chapter across five chapters, filled from the scene in hierarchy order.
	/// </summary>
	private int iLevelButtonsCount = 75;
	/// <summary>
	/// Parallel to tLevelButtons: the first child of each level button, hidden in Start for every
	/// level the player has reached.
	/// </summary>
	private Transform[] LevelsBtnLock;
	private Transform Chapter01BackBtn;
	private Transform Chapter02BackBtn;
	private Transform Chapter03BackBtn;
	private Transform Chapter04BackBtn;
	private Transform Chapter05BackBtn;

	private Transform[] tShopMenuButtons;
	private int iShopMenuButtonsCount = 2;

	private SpriteRenderer srAdsBtn;

	private Transform[] tGameOverMenuButtons;
	private int iGameOverMenuButtonsCount = 2;

	private Transform[] tPauseMenuButtons;
	private int iPauseMenuButtonsCount = 4;

	/// <summary>
	/// Animator on the pause panel's sound button, kept in step with startUpMenuSoundBtnAnim by
	/// handlerPauseMenu.
	/// </summary>
	private Animator pauseMenuSoundBtnAnim;

	/// <summary>
	/// A handler sets this when a tap hit one of its buttons. listenerClicks reads it right after
	/// StartCoroutine returns, to decide whether to play the tap sound.
	/// </summary>
	private bool  bBtnClicked = true;

	/// <summary>
	/// Animator of the button tapped most recently; its btnClick bool drives the press animation.
	/// </summary>
	private Animator BtnAnim;

	/// <summary>
	/// Animator on the start-up sound button; its bSound bool is the on/off state that both sound
	/// toggles read and write.
	/// </summary>
	private Animator startUpMenuSoundBtnAnim;

	private int iResumeGameState;
	private int iResumeGameStartTime;

	private TextMesh tmPauseCountdown;

	private DateTime currentDate;
	private DateTime oldDate;

	private GameObject sprite;

	private GameObject gScreenBackGround;

	private float fDestinationMapPoint;

	private Transform tChapter01;
	private Transform tChapter02;
	private Transform tChapter03;
	private Transform tChapter04;
	private Transform tGameLevelsParent;

	/// <summary>
	/// Returns the factor computed in Start; before Start runs it is still 0.
	/// </summary>
	public virtual float getResolutionFactor()
	{
		return fResolutionFactor;
	}
	
	/// <summary>
	/// Caches objects and buttons, applies saved progress to the lock markers, fits backgrounds to
	/// the screen and opens the first panel. The scene must contain every path looked up here: a
	/// missing one yields null, and the next use of it throws.
	/// </summary>
	public virtual void Start ()
	{
		int iCount= 0;
		
		CameraObject = GameObject.Find("Main Camera").GetComponent(typeof(Camera)) as Camera;
		hSoundManagerScript = GameObject.Find ("SoundManager").GetComponent (typeof(SoundManager)) as SoundManager;

		aspectRatio = (float)Screen.height/Screen.width - 1.77f;
		fResolutionFactor = 43 * aspectRatio;
		
		tMenuGroup = GameObject.Find("MenuGroup").transform;
		// Sized from the count of MenuIDs values, so adding a value to that enum grows the array
		// with it. Slots for values without a panel stay null.
		tMenuTransforms = new Transform[Enum.GetValues(typeof(MenuIDs)).Length];
		
		tMenuTransforms[(int)MenuIDs.StartUpMenu] = tMenuGroup.Find("StartUpMenu");	

		tStartUpMenuButtons = new Transform[iStartUpMenuButtonsCount];
		tStartUpMenuButtons[0] = tMenuTransforms[(int)MenuIDs.StartUpMenu].Find("Buttons/PlayBtn");
		tStartUpMenuButtons[1] = tMenuTransforms[(int)MenuIDs.StartUpMenu].Find("Buttons/ShopBtn");
		tStartUpMenuButtons[2] = tMenuTransforms[(int)MenuIDs.StartUpMenu].Find("Buttons/SoundBtn");
		tStartUpMenuButtons[3] = tMenuTransforms[(int)MenuIDs.StartUpMenu].Find("Buttons/FaceBook");
		tStartUpMenuButtons[4] = tMenuTransforms[(int)MenuIDs.StartUpMenu].Find("Buttons/Twitter");
		// The toggle starts in the on state when either music or sound is enabled, and starts off
		// only when both are disabled.
		startUpMenuSoundBtnAnim = tStartUpMenuButtons[2].gameObject.GetComponent(typeof(Animator)) as Animator;
		if(hSoundManagerScript.isMusicEnabled() || hSoundManagerScript.isSoundEnabled())
			startUpMenuSoundBtnAnim.SetBool ("bSound", true);
		else
			startUpMenuSoundBtnAnim.SetBool ("bSound", false);

		// iCount now indexes the flat tLevelButtons and LevelsBtnLock arrays and keeps running
		// across all five chapter loops, so chapter 2's buttons follow straight after chapter 1's.
		iCount = 0;
		tMenuTransforms[(int)MenuIDs.LevelSelectionMenu01] = tMenuGroup.Find("LevelSelectionMenu/Chapter_01");

		tLevelButtons = new Transform[iLevelButtonsCount];
		LevelsBtnLock = new Transform[iLevelButtonsCount];
		Chapter01BackBtn = tMenuTransforms[(int)MenuIDs.LevelSelectionMenu01].Find("Buttons/BackBtn");
		// Iterating a Transform yields its direct children in hierarchy order, so the order of
		// buttons under Levels sets each level's index. Each button's first child is taken as its
		// lock marker; a button with no children would throw here.
		foreach (Transform tButton in tMenuTransforms[(int)MenuIDs.LevelSelectionMenu01].Find("Levels")) 
		{
			LevelsBtnLock[iCount] = tButton.transform.GetChild(0).transform;
			tLevelButtons[iCount++] = tButton.transform;
		}

		tMenuTransforms[(int)MenuIDs.LevelSelectionMenu02] = tMenuGroup.Find("LevelSelectionMenu/Chapter_02");
		Chapter02BackBtn = tMenuTransforms[(int)MenuIDs.LevelSelectionMenu02].Find("Buttons/BackBtn");
		foreach (Transform tButton in tMenuTransforms[(int)MenuIDs.LevelSelectionMenu02].Find("Levels")) 
		{
			LevelsBtnLock[iCount] = tButton.transform.GetChild(0).transform;
			tLevelButtons[iCount++] = tButton.transform;
		}
		tMenuTransforms[(int)MenuIDs.LevelSelectionMenu03] = tMenuGroup.Find("LevelSelectionMenu/Chapter_03");
		Chapter03BackBtn = tMenuTransforms[(int)MenuIDs.LevelSelectionMenu03].Find("Buttons/BackBtn");
		foreach (Transform tButton in tMenuTransforms[(int)MenuIDs.LevelSelectionMenu03].Find("Levels")) 
		{
			LevelsBtnLock[iCount] = tButton.transform.GetChild(0).transform;
			tLevelButtons[iCount++] = tButton.transform;
		}
		tMenuTransforms[(int)MenuIDs.LevelSelectionMenu04] = tMenuGroup.Find("LevelSelectionMenu/Chapter_04");
		Chapter04BackBtn = tMenuTransforms[(int)MenuIDs.LevelSelectionMenu04].Find("Buttons/BackBtn");
		foreach (Transform tButton in tMenuTransforms[(int)MenuIDs.LevelSelectionMenu04].Find("Levels")) 
		{
			LevelsBtnLock[iCount] = tButton.transform.GetChild(0).transform;
			tLevelButtons[iCount++] = tButton.transform;
		}
		tMenuTransforms[(int)MenuIDs.LevelSelectionMenu05] = tMenuGroup.Find("LevelSelectionMenu/Chapter_05");
		Chapter05BackBtn = tMenuTransforms[(int)MenuIDs.LevelSelectionMenu05].Find("Buttons/BackBtn");
		foreach (Transform tButton in tMenuTransforms[(int)MenuIDs.LevelSelectionMenu05].Find("Levels")) 
		{
			LevelsBtnLock[iCount] = tButton.transform.GetChild(0).transform;
			tLevelButtons[iCount++] = tButton.transform;
		}
		
		// Reads the saved level. On first run the key is written as 0, so later reads find it.
		int iPlayerCurrentLevel = 0;
		if(PlayerPrefs.HasKey("PlayerCurrentLevel"))	
			iPlayerCurrentLevel = PlayerPrefs.GetInt("PlayerCurrentLevel");	
		
		else
			PlayerPrefs.SetInt ("PlayerCurrentLevel", iPlayerCurrentLevel);
		// Hides the lock markers for indices 0 through the saved level, inclusive. With a saved
		// level of 3, markers 0, 1, 2 and 3 are hidden; with 0 or no save, only the first level's
		// marker is hidden.
		if(iPlayerCurrentLevel > 0)
		{
			for(iCount = 0; iCount <= iPlayerCurrentLevel; iCount++)
				LevelsBtnLock[iCount].gameObject.SetActive(false);
		}
		else	
			LevelsBtnLock[0].gameObject.SetActive(false);
 
		// Chapter buttons are stored at the ChapterSelectionMenuButtons values used as indices, so
		// those values must stay below iChapterSelectionMenuBtnCnt.
		tMenuTransforms[(int)MenuIDs.ChapterSelectionMenu] = tMenuGroup.Find("ChapterSelectionMenu");
		tChapterSelectionMenuBtn = new Transform[iChapterSelectionMenuBtnCnt];	
		tChapterSelectionMenuBtn[(int)ChapterSelectionMenuButtons.BackBtn] = tMenuTransforms[(int)MenuIDs.ChapterSelectionMenu].Find ("Buttons/BackBtn");
		tChapterSelectionMenuBtn[(int)ChapterSelectionMenuButtons.Chapter01] = tMenuTransforms[(int)MenuIDs.ChapterSelectionMenu].Find ("Buttons/Chapter01");
		tChapterSelectionMenuBtn[(int)ChapterSelectionMenuButtons.Chapter02] = tMenuTransforms[(int)MenuIDs.ChapterSelectionMenu].Find ("Buttons/Chapter02");
		tChapterSelectionMenuBtn[(int)ChapterSelectionMenuButtons.Chapter03] = tMenuTransforms[(int)MenuIDs.ChapterSelectionMenu].Find ("Buttons/Chapter03");
		tChapterSelectionMenuBtn[(int)ChapterSelectionMenuButtons.Chapter04] = tMenuTransforms[(int)MenuIDs.ChapterSelectionMenu].Find ("Buttons/Chapter04");
		tChapterSelectionMenuBtn[(int)ChapterSelectionMenuButtons.Chapter05] = tMenuTransforms[(int)MenuIDs.ChapterSelectionMenu].Find ("Buttons/Chapter05");

		tMenuTransforms[(int)MenuIDs.ShopMenu] = tMenuGroup.Find("ShopMenu");
		tShopMenuButtons = new Transform[iShopMenuButtonsCount];
		// The Escape path reuses this slot as if Back had been tapped.
		tShopMenuButtons[(int)ShopMenuButtons.Back] = tMenuTransforms[(int)MenuIDs.ShopMenu].Find("Buttons/BackBtn");

		tMenuTransforms[(int)MenuIDs.GameOverMenu] = tMenuGroup.Find("GameOverMenu");
		tGameOverMenuButtons = new Transform[iGameOverMenuButtonsCount];
		tGameOverMenuButtons[0] = tMenuTransforms[(int)MenuIDs.GameOverMenu].Find("Buttons/BackBtn");
		
		tMenuTransforms[(int)MenuIDs.PauseMenu] = tMenuGroup.Find("PauseMenu");
		tPauseMenuButtons = new Transform[iPauseMenuButtonsCount];
		// The Menu button sits at the PauseMenuButtons.Menu slot and the others at fixed indices.
		// handlerPauseMenu compares taps against these slots, and the Escape path reuses the Menu
		// slot.
		tPauseMenuButtons[(int)PauseMenuButtons.Menu] = tMenuTransforms[(int)MenuIDs.PauseMenu].Find("Buttons/MenuBtn");
		tPauseMenuButtons[1] = tMenuTransforms[(int)MenuIDs.PauseMenu].Find("Buttons/PlayAgainBtn");
		tPauseMenuButtons[2] = tMenuTransforms[(int)MenuIDs.PauseMenu].Find("Buttons/SoundBtn");
		tPauseMenuButtons[3] = tMenuTransforms[(int)MenuIDs.PauseMenu].Find("Buttons/Resumebtn");
		pauseMenuSoundBtnAnim = tPauseMenuButtons[2].gameObject.GetComponent(typeof(Animator)) as Animator;

		// Each background is stretched to fill the camera view, so CameraObject must already be
		// set above.
		gScreenBackGround = GameObject.Find("MenuGroup/ScreenBackGround");
		ResizeSpriteToScreen(gScreenBackGround);
		ResizeSpriteToScreen(GameObject.Find("MenuGroup/PauseMenu/MenuBackground"));
		ResizeSpriteToScreen(GameObject.Find("MenuGroup/GameOverMenu/MenuBackground"));
		ResizeSpriteToScreen(GameObject.Find("MenuGroup/ShopMenu/MenuBackground"));

		// If the key is absent it is created with 0; its value picks the panel that ShowMenu opens
		// first.
		int imenuIndex = 0;
		if(PlayerPrefs.HasKey("PlayerMenuToDisplay"))	
			imenuIndex = PlayerPrefs.GetInt("PlayerMenuToDisplay");	

		else
			PlayerPrefs.SetInt ("PlayerMenuToDisplay", imenuIndex);

		// ShowMenu waits one fixed update before it sets CurrentMenu, so it stays -1 and taps are
		// ignored until the first panel is shown.
		StartCoroutine (ShowMenu (imenuIndex));

	}

	/// <summary>
	/// Unity calls Awake before Start, so Start reads 0 for this key unless something else writes
	/// it in between.
	/// </summary>
	public virtual void Awake()
	{
		PlayerPrefs.SetInt ("PlayerMenuToDisplay", 0);
	}

	public virtual void Update () 
	{
	}

	public virtual void FixedUpdate () {}
	

	/// <summary>
	/// Unity can call OnGUI several times in one frame, once per GUI event, and each state machine
	/// advances at most one step per call. Escape handling runs only on Android and in the editor.
	/// </summary>
	public virtual void OnGUI()
	{
		listenerClicks();
		if(Application.platform == RuntimePlatform.Android || Application.isEditor)
			handlerAndroidBackButton();
	}
	
	/// <summary>
	/// Turns a press into a single raycast. A press moves the state from 0 to 1; the next call
	/// casts a ray from the mouse position, sends the hit to the handler of CurrentMenu and moves
	/// to 2; release then returns to 0. State 2 is set whether or not the ray hit anything, so a
	/// miss still uses up the press.
	/// </summary>
	void listenerClicks()
	{
		if(Input.GetMouseButtonDown(0) && iTapState == 0)
			iTapState = 1;
		
		else if(iTapState == 1)
		{
			// Physics.Raycast only hits colliders, so each button needs a 3D collider to be
			// tappable.
			if(Physics.Raycast(CameraObject.ScreenPointToRay(Input.mousePosition), out hit ))
			{			
				// StartCoroutine runs the handler synchronously up to its first yield, so any
				// bBtnClicked the handler sets is already visible at the check below.
				if(CurrentMenu == (int)MenuIDs.StartUpMenu)
					StartCoroutine(handlerStartUpMenu(hit.transform));

				else if(CurrentMenu == (int)MenuIDs.ShopMenu)
					StartCoroutine(handlerShopMenu(hit.transform));

				else if(CurrentMenu == (int)MenuIDs.GameOverMenu)
					StartCoroutine(handlerGameOverMenu(hit.transform));

				else if(CurrentMenu == (int)MenuIDs.PauseMenu)
					StartCoroutine(handlerPauseMenu(hit.transform));

				else if(CurrentMenu == (int)MenuIDs.ChapterSelectionMenu)
					StartCoroutine(handlerChapterSelectionMenu(hit.transform));

				else if(CurrentMenu == (int)MenuIDs.LevelSelectionMenu01)
					StartCoroutine(handlerChapter01Menu(hit.transform));

				else if(CurrentMenu == (int)MenuIDs.LevelSelectionMenu02)
					StartCoroutine(handlerChapter02Menu(hit.transform));

				else if(CurrentMenu == (int)MenuIDs.LevelSelectionMenu03)
					StartCoroutine(handlerChapter03Menu(hit.transform));

				else if(CurrentMenu == (int)MenuIDs.LevelSelectionMenu04)
					StartCoroutine(handlerChapter04Menu(hit.transform));

				else if(CurrentMenu == (int)MenuIDs.LevelSelectionMenu05)
					StartCoroutine(handlerChapter05Menu(hit.transform));


				else
					bBtnClicked = false;

				

				// The sound plays once per matched tap, and the flag is cleared so the next tap
				// starts from false.
				if(bBtnClicked)
				{
					hSoundManagerScript.playSound(MenuSounds.ButtonTap);
					bBtnClicked = false;
				}
			}
		
		// State 2 blocks further raycasts until the button is released.
		iTapState = 2;
		}	
		
		else if(iTapState == 2 && Input.GetMouseButtonUp(0))
			iTapState = 0;
	}

	/// <summary>
	/// Tracks an Escape press and its release, then acts on the call after the release by mapping
	/// the back key to each panel's back action. On the start-up panel it saves and quits; level
	/// panels and the chapter panel step back one level; pause and shop run their own handlers with
	/// a cached button, as if it had been tapped.
	/// </summary>
	void handlerAndroidBackButton()
	{	
		if(Input.GetKeyDown(KeyCode.Escape) && iAndroidBackTapState == 0)
			iAndroidBackTapState = 1;
		
		else if(iAndroidBackTapState == 1)
		{
			if(Input.GetKeyUp(KeyCode.Escape))
				iAndroidBackTapState = 2;
		}
		
		else if(iAndroidBackTapState == 2)
		{
			if(CurrentMenu == (int)MenuIDs.StartUpMenu)
			{
				// PlayerPrefs.Save writes pending preference changes to disk before the
				// application closes.
				PlayerPrefs.Save ();
				Application.Quit();
			}
			
			else if(CurrentMenu == (int)MenuIDs.LevelSelectionMenu01)
				StartCoroutine(ShowMenu ((int)MenuIDs.ChapterSelectionMenu));
			else if(CurrentMenu == (int)MenuIDs.LevelSelectionMenu02)
				StartCoroutine(ShowMenu ((int)MenuIDs.ChapterSelectionMenu));
			else if(CurrentMenu == (int)MenuIDs.LevelSelectionMenu03)
				StartCoroutine(ShowMenu ((int)MenuIDs.ChapterSelectionMenu));
			else if(CurrentMenu == (int)MenuIDs.LevelSelectionMenu04)
				StartCoroutine(ShowMenu ((int)MenuIDs.ChapterSelectionMenu));
			else if(CurrentMenu == (int)MenuIDs.LevelSelectionMenu05)
				StartCoroutine(ShowMenu ((int)MenuIDs.ChapterSelectionMenu));
			else if(CurrentMenu == (int)MenuIDs.PauseMenu)
				StartCoroutine(handlerPauseMenu(tPauseMenuButtons[(int)PauseMenuButtons.Menu]));
			else if(CurrentMenu == (int)MenuIDs.ShopMenu)
				StartCoroutine(handlerShopMenu(tShopMenuButtons[(int)ShopMenuButtons.Back]));

			else if(CurrentMenu == (int)MenuIDs.ChapterSelectionMenu)
				StartCoroutine(ShowMenu ((int)MenuIDs.StartUpMenu));

			// The reset runs for every panel, including one with no matching case, so the next
			// press is accepted.
			iAndroidBackTapState = 0;
		}
	}

	
	/* --------------------------------------------------------
	 	START-UP MENU HANDLERS
	   -------------------------------------------------------- */



	IEnumerator handlerStartUpMenu(Transform buttonTransform)
	{
		// Each branch compares the hit against a cached button by reference. A hit on anything
		// else clears bBtnClicked, so no tap sound plays.
		if(tStartUpMenuButtons[0] == buttonTransform)
		{
			BtnAnim = buttonTransform.gameObject.GetComponent(typeof(Animator)) as Animator;
			BtnAnim.SetBool ("btnClick", true);
			bBtnClicked = true;
			// The 0.6 second wait lets the press animation play before the panel changes.
			yield return new WaitForSeconds (0.6f);
			BtnAnim.SetBool ("btnClick", false);
			// Starting ShowMenu as its own coroutine lets it do its fixed-update wait while this
			// handler finishes.
			StartCoroutine(ShowMenu((int)MenuIDs.ChapterSelectionMenu));
		}
		else if(tStartUpMenuButtons[1] == buttonTransform)
		{
			BtnAnim = buttonTransform.gameObject.GetComponent(typeof(Animator)) as Animator;
			BtnAnim.SetBool ("btnClick", true);
			bBtnClicked = true;
			yield return new WaitForSeconds (0.6f);
			BtnAnim.SetBool ("btnClick", false);
			StartCoroutine(ShowMenu((int)MenuIDs.ShopMenu));
		}
		else if(tStartUpMenuButtons[2] == buttonTransform)
		{
			// The animator's bSound bool is the source of truth: sound and music are both switched
			// to its opposite, and the animator is updated to match. This branch has no wait, so
			// it acts in the same call as the tap.
			if(startUpMenuSoundBtnAnim.GetBool ("bSound") == false)
			{
				startUpMenuSoundBtnAnim.SetBool ("bSound", true);
				hSoundManagerScript.toggleSoundEnabled(true);
				hSoundManagerScript.toggleMusicEnabled(true);
			}
			else
			{
				startUpMenuSoundBtnAnim.SetBool ("bSound", false);
				hSoundManagerScript.toggleSoundEnabled(false);
				hSoundManagerScript.toggleMusicEnabled(false);	
			}
			bBtnClicked = true;
		}
		else if(tStartUpMenuButtons[3] == buttonTransform)
		{
			BtnAnim = buttonTransform.gameObject.GetComponent(typeof(Animator)) as Animator;
			BtnAnim.SetBool ("btnClick", true);
			bBtnClicked = true;
			yield return new WaitForSeconds (0.6f);
			BtnAnim.SetBool ("btnClick", false);
		}
		else if(tStartUpMenuButtons[4] == buttonTransform)
		{
			BtnAnim = buttonTransform.gameObject.GetComponent(typeof(Animator)) as Animator;
			BtnAnim.SetBool ("btnClick", true);
			bBtnClicked = true;
			yield return new WaitForSeconds (0.6f);
			BtnAnim.SetBool ("btnClick", false);
		}
		else
			bBtnClicked = false;

	}



	/// <summary>
	/// Back returns to chapter selection; any other hit is searched among levels 0 to 14. A match
	/// stores its index under PlayerLoadLevel and loads VillageZone after the press animation.
	/// bBtnClicked is cleared before the search, so a hit on no button plays no sound.
	/// </summary>
	IEnumerator handlerChapter01Menu(Transform buttonTransform)
	{
		if(Chapter01BackBtn == buttonTransform)
		{
			BtnAnim = buttonTransform.gameObject.GetComponent(typeof(Animator)) as Animator;
			BtnAnim.SetBool ("btnClick", true);
			bBtnClicked = true;
			yield return new WaitForSeconds (0.6f);
			BtnAnim.SetBool ("btnClick", false);
			StartCoroutine(ShowMenu((int)MenuIDs.ChapterSelectionMenu));
		}
		else
		{
			bBtnClicked = false;
			for(int iCount = 0; iCount <15; iCount++)
			{
				if(tLevelButtons[iCount] == buttonTransform)
				{
					BtnAnim = buttonTransform.gameObject.GetComponent(typeof(Animator)) as Animator;
					BtnAnim.SetBool ("btnClick", true);
					bBtnClicked = true;
					yield return new WaitForSeconds (0.6f);
					BtnAnim.SetBool ("btnClick", false);
					PlayerPrefs.SetInt ("PlayerLoadLevel", iCount);
					SceneManager.LoadScene ("VillageZone");
					break;
				}
				
			}
			
		}
	}
	/// <summary>
	/// Same shape as handlerChapter01Menu, over indices 15 to 29. A match also writes the index to
	/// PlayerOnCurrentLevel, then loads IndustrialZone. The stored value is the flat index, so this
	/// chapter's first level stores 15, not 0.
	/// </summary>
	IEnumerator handlerChapter02Menu(Transform buttonTransform)
	{
		if(Chapter02BackBtn == buttonTransform)
		{
			BtnAnim = buttonTransform.gameObject.GetComponent(typeof(Animator)) as Animator;
			BtnAnim.SetBool ("btnClick", true);
			bBtnClicked = true;
			yield return new WaitForSeconds (0.6f);
			BtnAnim.SetBool ("btnClick", false);
			StartCoroutine(ShowMenu((int)MenuIDs.ChapterSelectionMenu));
		}
		else
		{
			bBtnClicked = false;
			for(int iCount = 15; iCount <30; iCount++)
			{
				if(tLevelButtons[iCount] == buttonTransform)
				{
					BtnAnim = buttonTransform.gameObject.GetComponent(typeof(Animator)) as Animator;
					BtnAnim.SetBool ("btnClick", true);
					bBtnClicked = true;
					yield return new WaitForSeconds (0.6f);
					BtnAnim.SetBool ("btnClick", false);
					PlayerPrefs.SetInt ("PlayerLoadLevel", iCount);
					PlayerPrefs.SetInt ("PlayerOnCurrentLevel", iCount);
					SceneManager.LoadScene ("IndustrialZone");
					break;
				}
				
			}
			
		}
	}
	/// <summary>
	/// Searches indices 30 to 44; a match stores its flat index under PlayerLoadLevel after the
	/// press animation.
	/// </summary>
	IEnumerator handlerChapter03Menu(Transform buttonTransform)
	{
		if(Chapter03BackBtn == buttonTransform)
		{
			BtnAnim = buttonTransform.gameObject.GetComponent(typeof(Animator)) as Animator;
			BtnAnim.SetBool ("btnClick", true);
			bBtnClicked = true;
			yield return new WaitForSeconds (0.6f);
			BtnAnim.SetBool ("btnClick", false);
			StartCoroutine(ShowMenu((int)MenuIDs.ChapterSelectionMenu));
		}
		else
		{
			bBtnClicked = false;
			for(int iCount = 30; iCount <45; iCount++)
			{
				if(tLevelButtons[iCount] == buttonTransform)
				{
					BtnAnim = buttonTransform.gameObject.GetComponent(typeof(Animator)) as Animator;
					BtnAnim.SetBool ("btnClick", true);
					bBtnClicked = true;
					yield return new WaitForSeconds (0.6f);
					BtnAnim.SetBool ("btnClick", false);
					PlayerPrefs.SetInt ("PlayerLoadLevel", iCount);
					break;
				}
				
			}	
		}
	}
	/// <summary>
	/// Searches indices 45 to 59; a match stores its flat index under PlayerLoadLevel after the
	/// press animation.
	/// </summary>
	IEnumerator handlerChapter04Menu(Transform buttonTransform)
	{
		if(Chapter04BackBtn == buttonTransform)
		{
			BtnAnim = buttonTransform.gameObject.GetComponent(typeof(Animator)) as Animator;
			BtnAnim.SetBool ("btnClick", true);
			bBtnClicked = true;
			yield return new WaitForSeconds (0.6f);
			BtnAnim.SetBool ("btnClick", false);
			StartCoroutine(ShowMenu((int)MenuIDs.ChapterSelectionMenu));
		}
		else
		{
			bBtnClicked = false;
			for(int iCount = 45; iCount <60; iCount++)
			{
				if(tLevelButtons[iCount] == buttonTransform)
				{
					BtnAnim = buttonTransform.gameObject.GetComponent(typeof(Animator)) as Animator;
					BtnAnim.SetBool ("btnClick", true);
					bBtnClicked = true;
					yield return new WaitForSeconds (0.6f);
					BtnAnim.SetBool ("btnClick", false);
					PlayerPrefs.SetInt ("PlayerLoadLevel", iCount);
					break;
				}
				
			}
		}
	}
	/// <summary>
	/// Searches indices 60 to 74, the last block of the 75 slots; a match stores its flat index
	/// under PlayerLoadLevel.
	/// </summary>
	IEnumerator handlerChapter05Menu(Transform buttonTransform)
	{
		if(Chapter05BackBtn == buttonTransform)
		{
			BtnAnim = buttonTransform.gameObject.GetComponent(typeof(Animator)) as Animator;
			BtnAnim.SetBool ("btnClick", true);
			bBtnClicked = true;
			yield return new WaitForSeconds (0.6f);
			BtnAnim.SetBool ("btnClick", false);
			StartCoroutine(ShowMenu((int)MenuIDs.ChapterSelectionMenu));
		}
		else
		{	
			bBtnClicked = false;
			for(int iCount = 60; iCount <75; iCount++)
			{
				if(tLevelButtons[iCount] == buttonTransform)
				{
					BtnAnim = buttonTransform.gameObject.GetComponent(typeof(Animator)) as Animator;
					BtnAnim.SetBool ("btnClick", true);
					bBtnClicked = true;
					yield return new WaitForSeconds (0.6f);
					BtnAnim.SetBool ("btnClick", false);
					PlayerPrefs.SetInt ("PlayerLoadLevel", iCount);
					break;
				}
				
			}
		}
	}


	/// <summary>
	/// Each button test is a separate if. After a matching branch resumes from its wait, the
	/// remaining tests still run but cannot match, and the trailing else then only clears
	/// bBtnClicked, which listenerClicks has already used.
	/// </summary>
	IEnumerator handlerChapterSelectionMenu(Transform buttonTransform)
	{
		if(tChapterSelectionMenuBtn[(int)ChapterSelectionMenuButtons.BackBtn] == buttonTransform)
		{
			BtnAnim = buttonTransform.gameObject.GetComponent(typeof(Animator)) as Animator;
			BtnAnim.SetBool ("btnClick", true);
			bBtnClicked = true;
			yield return new WaitForSeconds (0.6f);
			BtnAnim.SetBool ("btnClick", false);
			StartCoroutine(ShowMenu((int)MenuIDs.StartUpMenu));
		}
		if(tChapterSelectionMenuBtn[(int)ChapterSelectionMenuButtons.Chapter01] == buttonTransform)
		{
			BtnAnim = buttonTransform.gameObject.GetComponent(typeof(Animator)) as Animator;
			BtnAnim.SetBool ("btnClick", true);
			bBtnClicked = true;
			yield return new WaitForSeconds (0.6f);
			BtnAnim.SetBool ("btnClick", false);
			StartCoroutine(ShowMenu((int)MenuIDs.LevelSelectionMenu01));
		}
		if(tChapterSelectionMenuBtn[(int)ChapterSelectionMenuButtons.Chapter02] == buttonTransform)
		{
			BtnAnim = buttonTransform.gameObject.GetComponent(typeof(Animator)) as Animator;
			BtnAnim.SetBool ("btnClick", true);
			bBtnClicked = true;
			yield return new WaitForSeconds (0.6f);
			BtnAnim.SetBool ("btnClick", false);
			StartCoroutine(ShowMenu((int)MenuIDs.LevelSelectionMenu02));
		}
		if(tChapterSelectionMenuBtn[(int)ChapterSelectionMenuButtons.Chapter03] == buttonTransform)
		{
			BtnAnim = buttonTransform.gameObject.GetComponent(typeof(Animator)) as Animator;
			BtnAnim.SetBool ("btnClick", true);
			bBtnClicked = true;
			yield return new WaitForSeconds (0.6f);
			BtnAnim.SetBool ("btnClick", false);
			StartCoroutine(ShowMenu((int)MenuIDs.LevelSelectionMenu03));
		}
		if(tChapterSelectionMenuBtn[(int)ChapterSelectionMenuButtons.Chapter04] == buttonTransform)
		{
			BtnAnim = buttonTransform.gameObject.GetComponent(typeof(Animator)) as Animator;
			BtnAnim.SetBool ("btnClick", true);
			bBtnClicked = true;
			yield return new WaitForSeconds (0.6f);
			BtnAnim.SetBool ("btnClick", false);
			StartCoroutine(ShowMenu((int)MenuIDs.LevelSelectionMenu04));
		}
		if(tChapterSelectionMenuBtn[(int)ChapterSelectionMenuButtons.Chapter05] == buttonTransform)
		{
			BtnAnim = buttonTransform.gameObject.GetComponent(typeof(Animator)) as Animator;
			BtnAnim.SetBool ("btnClick", true);
			bBtnClicked = true;
			yield return new WaitForSeconds (0.6f);
			BtnAnim.SetBool ("btnClick", false);
			StartCoroutine(ShowMenu((int)MenuIDs.LevelSelectionMenu05));
		}
		else
			bBtnClicked = false;

	}
	

	
	/* --------------------------------------------------------
	 	GAME OVER MENU HANDLERS
	   -------------------------------------------------------- */
	IEnumerator handlerGameOverMenu(Transform buttonTransform)
	{
		// Only the button in slot 0 is handled; it returns to the start-up panel.
		if(tGameOverMenuButtons[0] == buttonTransform)
		{
			BtnAnim = buttonTransform.gameObject.GetComponent(typeof(Animator)) as Animator;
			BtnAnim.SetBool ("btnClick", true);
			bBtnClicked = true;
			yield return new WaitForSeconds (0.6f);
			BtnAnim.SetBool ("btnClick", false);
			StartCoroutine(ShowMenu((int)MenuIDs.StartUpMenu));
		}
			
		else
			bBtnClicked = false;			
	}

	
	/* --------------------------------------------------------
	 	PAUSE MENU HANDLERS
	   -------------------------------------------------------- */


	IEnumerator handlerPauseMenu(Transform buttonTransform)
	{
		// Each tapped button here plays its press animation for 0.6 seconds. PlayAgain and Resume
		// then open chapter selection, and Resume first sets iResumeGameState to 1.
		if(tPauseMenuButtons[(int)PauseMenuButtons.Menu] == buttonTransform)
		{
			BtnAnim = buttonTransform.gameObject.GetComponent(typeof(Animator)) as Animator;
			BtnAnim.SetBool ("btnClick", true);
			bBtnClicked = true;
			yield return new WaitForSeconds (0.6f);
			BtnAnim.SetBool ("btnClick", false);
		}
		else if(tPauseMenuButtons[1] == buttonTransform)			
		{
			BtnAnim = buttonTransform.gameObject.GetComponent(typeof(Animator)) as Animator;
			BtnAnim.SetBool ("btnClick", true);
			bBtnClicked = true;
			yield return new WaitForSeconds (0.6f);
			BtnAnim.SetBool ("btnClick", false);
			StartCoroutine(ShowMenu((int)MenuIDs.ChapterSelectionMenu));
		}
		else if(tPauseMenuButtons[2] == buttonTransform)
		{
			// Reads the pause button's own bSound but writes both animators, so the start-up
			// toggle shows the same state when that panel is shown again.
			if(pauseMenuSoundBtnAnim.GetBool ("bSound") == false)
			{
				startUpMenuSoundBtnAnim.SetBool ("bSound", true);
				pauseMenuSoundBtnAnim.SetBool ("bSound", true);
				hSoundManagerScript.toggleSoundEnabled(true);
				hSoundManagerScript.toggleMusicEnabled(true);
			}
			else
			{
				startUpMenuSoundBtnAnim.SetBool ("bSound", false);
				pauseMenuSoundBtnAnim.SetBool ("bSound", false);
				hSoundManagerScript.toggleSoundEnabled(false);
				hSoundManagerScript.toggleMusicEnabled(false);	
			}
			bBtnClicked = true;
		}
		else if(tPauseMenuButtons[3] == buttonTransform)
		{
			BtnAnim = buttonTransform.gameObject.GetComponent(typeof(Animator)) as Animator;
			BtnAnim.SetBool ("btnClick", true);
			bBtnClicked = true;
			yield return new WaitForSeconds (0.6f);
			BtnAnim.SetBool ("btnClick", false);
			iResumeGameState = 1;
			StartCoroutine(ShowMenu((int)MenuIDs.ChapterSelectionMenu));

		}
		
		else
			bBtnClicked = false;

	}

	/// <summary>
	/// Scales a sprite so its bounds fill the orthographic camera's view, stretching each axis on
	/// its own. With orthographicSize 5 the view is 10 units tall; on a 1080 by 1920 screen it is
	/// 10 / 1920 * 1080 = 5.625 wide. A sprite 2 by 4 units then gets scale 2.8125 by 2.5. The
	/// object needs a SpriteRenderer with a sprite.
	/// </summary>
	public virtual void ResizeSpriteToScreen(GameObject ScreenObject) 
	{
		SpriteRenderer sr = ScreenObject.GetComponent<SpriteRenderer>();
		
		Transform refTransform = ScreenObject.GetComponent<Transform>();
		// Resetting to 1 leaves z scale at 1; x and y are overwritten below.
		refTransform.localScale = new Vector3(1,1,1);
		
		float width = sr.sprite.bounds.size.x;
		float height = sr.sprite.bounds.size.y;
		
		//ORTHOGRAPHIC
		float worldScreenheight = CameraObject.orthographicSize * 2f;
		// World width follows from world height times the screen's pixel width-to-height ratio.
		float worldScreenWidth = worldScreenheight / Screen.height * Screen.width;

		Vector3 scale = refTransform.localScale;
		scale.x = worldScreenWidth/width;
		refTransform.localScale = scale;
		
		scale = refTransform.localScale;
		scale.y = worldScreenheight/height;
		refTransform.localScale = scale;
	}


	/* --------------------------------------------------------
	 	SHOP MENU HANDLERS
	   -------------------------------------------------------- */

	

	
	IEnumerator handlerShopMenu(Transform buttonTransform)
	{
		// Back returns to the start-up panel; any other hit clears bBtnClicked.
		if(tShopMenuButtons[(int)ShopMenuButtons.Back] == buttonTransform)
		{
			BtnAnim = buttonTransform.gameObject.GetComponent(typeof(Animator)) as Animator;
			BtnAnim.SetBool ("btnClick", true);
			bBtnClicked = true;
			yield return new WaitForSeconds (0.6f);
			BtnAnim.SetBool ("btnClick", false);
			StartCoroutine(ShowMenu((int)MenuIDs.StartUpMenu));
		}	
			
		else
			bBtnClicked = false;
	}
	

	
	/* --------------------------------------------------------
	 	COMMON METHODS TO MENUS
	   -------------------------------------------------------- */
	

	
	public virtual IEnumerator ShowMenu(int index)
	{
		int iCount = 0;
		// The switch is delayed to the next fixed update. CurrentMenu keeps its old value until
		// then, so a tap during the wait still goes to the old panel's handler.
		yield return new WaitForFixedUpdate ();
		
		// Every panel is hidden by moving it to y = 1000, off screen. The loop runs over every
		// MenuIDs value before Null, so each one with a case in CloseMenu is closed.
		for(iCount = 0; iCount < (int)MenuIDs.Null; iCount ++)
			CloseMenu(iCount);
		
		// Shows the chosen panel by moving it to y = 0, keeping x and z. An index with no case
		// leaves every panel hidden, yet CurrentMenu is still set to that index.
		switch(index)
		{
		case (int)MenuIDs.StartUpMenu:		// START-UP MENU
			tMenuTransforms[(int)MenuIDs.StartUpMenu].position = new Vector3(tMenuTransforms[(int)MenuIDs.StartUpMenu].position.x, 0,tMenuTransforms[(int)MenuIDs.StartUpMenu].position.z);
			break;
		
		
		case (int)MenuIDs.LevelSelectionMenu01:	// LEVEL SELECTION MENU
			tMenuTransforms[(int)MenuIDs.LevelSelectionMenu01].position = new Vector3(tMenuTransforms[(int)MenuIDs.LevelSelectionMenu01].position.x, 0,tMenuTransforms[(int)MenuIDs.LevelSelectionMenu01].position.z);
			break;
		
		case (int)MenuIDs.LevelSelectionMenu02:	// LEVEL SELECTION MENU
			tMenuTransforms[(int)MenuIDs.LevelSelectionMenu02].position = new Vector3(tMenuTransforms[(int)MenuIDs.LevelSelectionMenu02].position.x, 0,tMenuTransforms[(int)MenuIDs.LevelSelectionMenu02].position.z);
			break;
		case (int)MenuIDs.LevelSelectionMenu03:	// LEVEL SELECTION MENU
			tMenuTransforms[(int)MenuIDs.LevelSelectionMenu03].position = new Vector3(tMenuTransforms[(int)MenuIDs.LevelSelectionMenu03].position.x, 0,tMenuTransforms[(int)MenuIDs.LevelSelectionMenu03].position.z);
			break;
		case (int)MenuIDs.LevelSelectionMenu04:	// LEVEL SELECTION MENU
			tMenuTransforms[(int)MenuIDs.LevelSelectionMenu04].position = new Vector3(tMenuTransforms[(int)MenuIDs.LevelSelectionMenu04].position.x, 0,tMenuTransforms[(int)MenuIDs.LevelSelectionMenu04].position.z);
			break;
		case (int)MenuIDs.LevelSelectionMenu05:	// LEVEL SELECTION MENU
			tMenuTransforms[(int)MenuIDs.LevelSelectionMenu05].position = new Vector3(tMenuTransforms[(int)MenuIDs.LevelSelectionMenu05].position.x, 0,tMenuTransforms[(int)MenuIDs.LevelSelectionMenu05].position.z);
			break;
		
		case (int)MenuIDs.ShopMenu:				// SHOP MENU
			tMenuTransforms[(int)MenuIDs.ShopMenu].position = new Vector3(tMenuTransforms[(int)MenuIDs.ShopMenu].position.x, 0,tMenuTransforms[(int)MenuIDs.ShopMenu].position.z);
			break;
		
		case (int)MenuIDs.ChapterSelectionMenu:			// CHAPTER SELECTION MENU
			tMenuTransforms[(int)MenuIDs.ChapterSelectionMenu].position = new Vector3(tMenuTransforms[(int)MenuIDs.ChapterSelectionMenu].position.x, 0,tMenuTransforms[(int)MenuIDs.ChapterSelectionMenu].position.z);
			break;

		case (int)MenuIDs.GameOverMenu:				// GAME OVER
			tMenuTransforms[(int)MenuIDs.GameOverMenu].position = new Vector3(tMenuTransforms[(int)MenuIDs.GameOverMenu].position.x, 0,tMenuTransforms[(int)MenuIDs.GameOverMenu].position.z);
			break;

		case (int)MenuIDs.PauseMenu:			// PAUSE MENU
			tMenuTransforms[(int)MenuIDs.PauseMenu].position = new Vector3(tMenuTransforms[(int)MenuIDs.PauseMenu].position.x, 0, tMenuTransforms[(int)MenuIDs.PauseMenu].position.z);
			break;
		}
		
		// Set last, after the CloseMenu calls have each reset it to -1, so it names the panel just
		// shown.
		CurrentMenu = index;
	}



	/// <summary>
	/// Moves one panel to y = 1000, keeping x and z. It sets CurrentMenu to -1 for any index, and
	/// an index with no case moves nothing.
	/// </summary>
	private void CloseMenu(int index)
	{
		switch(index)
		{
		case (int)MenuIDs.StartUpMenu:			// START-UP MENU
			tMenuTransforms[(int)MenuIDs.StartUpMenu].position = new Vector3(tMenuTransforms[(int)MenuIDs.StartUpMenu].position.x, 1000,tMenuTransforms[(int)MenuIDs.StartUpMenu].position.z);
			break;

		case (int)MenuIDs.LevelSelectionMenu01:	// LEVEL SELECTION MENU
			tMenuTransforms[(int)MenuIDs.LevelSelectionMenu01].position = new Vector3(tMenuTransforms[(int)MenuIDs.LevelSelectionMenu01].position.x, 1000, tMenuTransforms[(int)MenuIDs.LevelSelectionMenu01].position.z);
			break;

		case (int)MenuIDs.LevelSelectionMenu02:	// LEVEL SELECTION MENU
			tMenuTransforms[(int)MenuIDs.LevelSelectionMenu02].position = new Vector3(tMenuTransforms[(int)MenuIDs.LevelSelectionMenu02].position.x, 1000, tMenuTransforms[(int)MenuIDs.LevelSelectionMenu02].position.z);
			break;
		case (int)MenuIDs.LevelSelectionMenu03:	// LEVEL SELECTION MENU
			tMenuTransforms[(int)MenuIDs.LevelSelectionMenu03].position = new Vector3(tMenuTransforms[(int)MenuIDs.LevelSelectionMenu03].position.x, 1000, tMenuTransforms[(int)MenuIDs.LevelSelectionMenu03].position.z);
			break;
		case (int)MenuIDs.LevelSelectionMenu04:	// LEVEL SELECTION MENU
			tMenuTransforms[(int)MenuIDs.LevelSelectionMenu04].position = new Vector3(tMenuTransforms[(int)MenuIDs.LevelSelectionMenu04].position.x, 1000, tMenuTransforms[(int)MenuIDs.LevelSelectionMenu04].position.z);
			break;
		case (int)MenuIDs.LevelSelectionMenu05:	// LEVEL SELECTION MENU
			tMenuTransforms[(int)MenuIDs.LevelSelectionMenu05].position = new Vector3(tMenuTransforms[(int)MenuIDs.LevelSelectionMenu05].position.x, 1000, tMenuTransforms[(int)MenuIDs.LevelSelectionMenu05].position.z);
			break;

		case (int)MenuIDs.ShopMenu:				// SHOP MENU
			tMenuTransforms[(int)MenuIDs.ShopMenu].position = new Vector3(tMenuTransforms[(int)MenuIDs.ShopMenu].position.x, 1000, tMenuTransforms[(int)MenuIDs.ShopMenu].position.z);
			break;

		case (int)MenuIDs.ChapterSelectionMenu:			// CHAPTER SELECTION MENU
			tMenuTransforms[(int)MenuIDs.ChapterSelectionMenu].position = new Vector3(tMenuTransforms[(int)MenuIDs.ChapterSelectionMenu].position.x, 1000, tMenuTransforms[(int)MenuIDs.ChapterSelectionMenu].position.z);
			break;

		case (int)MenuIDs.GameOverMenu:				// GAME OVER
			tMenuTransforms[(int)MenuIDs.GameOverMenu].position = new Vector3(tMenuTransforms[(int)MenuIDs.GameOverMenu].position.x, 1000, tMenuTransforms[(int)MenuIDs.GameOverMenu].position.z);
			break;

		case (int)MenuIDs.PauseMenu:			// PAUSE MENU
			tMenuTransforms[(int)MenuIDs.PauseMenu].position = new Vector3(tMenuTransforms[(int)MenuIDs.PauseMenu].position.x, 1000, tMenuTransforms[(int)MenuIDs.PauseMenu].position.z);
			break;
		}
		
		CurrentMenu = -1;
	}
	
	/// <summary>
	/// Enabling or disabling the behaviour starts or stops Unity's OnGUI calls. The tap state is
	/// reset only on a real change, so a press that was mid-handling when input stopped cannot
	/// leave the state at 1 or 2 after re-enabling.
	/// </summary>
	public virtual void setMenuScriptStatus(bool flag)
	{
		if(flag != enabled)
		{
			enabled = flag;
			iTapState = 0;
		}
	}

	public virtual void Main () {}

}

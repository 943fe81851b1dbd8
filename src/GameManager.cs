/*
 * Runs one play session of a level scene: Start looks up scene objects by path, snapshots the
 * movable obstacles, restores saved currency and loads the saved level, and FixedUpdate then
 * drives the resume countdown, the visibility of the main GUI buttons and the banner ad. Taps are
 * read in OnGUI, raycast through the HUD camera and routed to the pause or game-over menu
 * coroutines. Those coroutines animate the button and then reload the level, resume after a
 * countdown, toggle audio, or load the MainGamePlay scene with a PlayerPrefs hint of which menu to
 * show. Deaths go through HidePlayer, which spends one of the static lives and either respawns the
 * player at the spawn point or ends the game. Each level reload restores the obstacles and
 * rebuilds enemies, pickups and TNT from gPrefabs by index.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[System.Serializable]
public partial class GameManager : MonoBehaviour {

	private Transform tMenuGroup;

	private Transform[] tMenuTransforms;

	/// <summary>
	/// Index of the LocalMenu on screen, or -1 when none is shown. ShowLocalMenu sets it,
	/// CloseLocalMenu resets it, and FixedUpdate hides the _GUI buttons whenever it is 0 or more.
	/// </summary>
	private int CurrentLocalMenu = -1;

	/// <summary>
	/// Tap states for listenerClicks: 0 idle, 1 pressed and waiting for one raycast, 2 handled and
	/// waiting for release. A single press therefore triggers at most one menu action.
	/// </summary>
	private int iTapState;

	/// <summary>
	/// Back-key states for handlerAndroidBackButton: 0 idle, 1 key down and waiting for release, 2
	/// released, which leaves the scene on the next call.
	/// </summary>
	private int iAndroidBackTapState;

	private bool bBannerAdDisplayed;

	private bool bHideBannerAd;

	private float aspectRatio;

	private float fResolutionFactor;

	private SoundManager hSoundManager;

	private ballControl2d jsBallControl;

	private FollowTarget hCameraFollowScript;

	private AdMobScript hAdmobScript;

	private Transform tMovableObjectsGroup;

	/// <summary>
	/// Holds the start pose of each child of the Movable group, indexed by child order.
	/// RespostionObstacles writes these values back in that same order.
	/// </summary>
	private Vector3[] aMovableObjectsPosition;

	private Quaternion[] aMovableObjectsRotation;

	private Transform[] tGameOverMenuButtons;

	private int iGameOverMenuButtonsCount = 2;

	private Transform[] tPauseMenuButtons;

	private int iPauseMenuButtonsCount = 4;

	private Animator pauseMenuSoundBtnAnim;

	/// <summary>
	/// Set true by a menu handler that recognised the tapped button. listenerClicks then plays the
	/// tap sound once and clears the flag.
	/// </summary>
	private bool bBtnClicked = true;

	private Animator BtnAnim;

	private RaycastHit hit;

	/// <summary>
	/// Resume countdown states: 0 idle, 1 start a countdown on the next FixedUpdate, 2 counting
	/// down.
	/// </summary>
	private int iResumeGameState;

	private int iResumeGameStartTime;

	private Text tmPauseCountdown;

	private Transform HUD_CameraObject;

	private GameObject gGUI_CanvasMainBtns;

	private System.DateTime currentDate;

	private System.DateTime oldDate;

	private Camera HUDCamera;

	private Transform tHUDGroup;

	private int iCurrencyUnits;

	private RectTransform HUD_ELements;

	private RectTransform rtHUD_PauseCounter;

	private bool bGameOver;

	private bool bGamePaused;

	private bool bLevelCompleted;

	private string sNewMarkName;

	private Transform tPrefabHandlesEnemyParent;

	private Transform tPrefabHandlesParentTNT;

	private Transform tPlayer;

	private Vector3 tPlayerPausePosition;

	private Vector3 tPlayerPauseRotation;

	private int maxLives = 4;

	/// <summary>
	/// Static, so the count is shared by every GameManager and outlives a scene load. Start and
	/// ResetEndGameParam set it back to maxLives.
	/// </summary>
	[System.NonSerialized]
	private static int _remainingLives;

	/// <summary>
	/// Slot 0 is the enemy prefab, slot 1 the pickup and slot 2 the TNT box. The array length
	/// decides which parent groups Start looks up and which items ReloadCurrentLevel generates.
	/// </summary>
	public GameObject[] gPrefabs;

	private int generateElementsLength;

	public Transform spawnPoint;

	private Transform tPrefabHandlesParent;

	/// <summary>
	/// Holds pickup handles by placement-point index, sized for 100 points.
	/// </summary>
	private Transform[] tPrefabHandle;

	/// <summary>
	/// Set through SetKillPlayerFlag and cleared when Start finishes and when the respawned player
	/// is reactivated.
	/// </summary>
	public bool killPlayer;

	public virtual float getResolutionFactor() => fResolutionFactor;

	public static int RemainingLives() => _remainingLives;

	public virtual IEnumerator Start()
	{
		var iCount = 0;

		// Each lookup uses a scene path, so renaming or moving any of these objects breaks Start
		// before a level loads.
		HUDCamera = GameObject.Find("HUDCamera").GetComponent<Camera>();
		HUD_CameraObject = GameObject.Find("HUDMainGroup/HUDCamera").transform;
		hCameraFollowScript = GameObject.Find("Main Camera").GetComponent(typeof(FollowTarget)) as FollowTarget;
		gGUI_CanvasMainBtns = GameObject.Find("_GUI");
		gGUI_CanvasMainBtns.SetActive(true);
		HUD_ELements = GameObject.Find("_GUI/Canvas/HUDGroup").GetComponent(typeof(RectTransform)) as RectTransform;
		rtHUD_PauseCounter = GameObject.Find("_GUI/Canvas/HUDGroup/HUDPauseCounter").GetComponent(typeof(RectTransform)) as RectTransform;
		hAdmobScript = GameObject.Find("AdMobPlugin").GetComponent(typeof(AdMobScript)) as AdMobScript;
		// Measures how much taller the screen is than a 1.77 height-to-width ratio. For example,
		// 2340x1080 gives 2.1667 - 1.77 = 0.3967, and then 43 * 0.3967 ≈ 17.06 for
		// fResolutionFactor.
		aspectRatio = (float) Screen.height / Screen.width - 1.77f;
		fResolutionFactor = 43.0f * aspectRatio;
		hSoundManager = GameObject.Find("SoundManager").GetComponent(typeof(SoundManager)) as SoundManager;
		jsBallControl = GameObject.Find("Roller").GetComponent(typeof(ballControl2d)) as ballControl2d;
		var iLenPrefabs = gPrefabs.Length;
		generateElementsLength = iLenPrefabs;
		// The pickup parent and the 100-slot handle array exist only when at least one prefab is
		// assigned, and the TNT group only when there are three or more prefabs, matching the
		// tests in ReloadCurrentLevel.
		if (iLenPrefabs > 0) {
			tPrefabHandlesParent = GameObject.Find("PFHandlesGroup").transform;
			tPrefabHandle = new Transform[100];
		}
		tPlayer = GameObject.Find("Roller").transform;
		if (iLenPrefabs > 0)
			tPrefabHandlesEnemyParent = GameObject.Find("EnemyGroup").transform;
		if (iLenPrefabs > 2)
			tPrefabHandlesParentTNT = GameObject.Find("TNT_Group").transform;
		sNewMarkName = "Mark00";

/* Controller code */

		tMenuGroup = GameObject.Find("LocalMenuGroup").transform;
		// The array gets one slot per LocalMenu value, and each menu is placed at its enum index.
		tMenuTransforms = new Transform[System.Enum.GetValues(typeof (LocalMenu)).Length];
		tMenuTransforms[(int) LocalMenu.GameOver] = tMenuGroup.Find("GameOverMenu");
		tGameOverMenuButtons = new Transform[iGameOverMenuButtonsCount];
		tGameOverMenuButtons[0] = tMenuTransforms[(int) LocalMenu.GameOver].Find("Buttons/BackBtn");
		tMenuTransforms[(int) LocalMenu.Pause] = tMenuGroup.Find("PauseMenu");
		tPauseMenuButtons = new Transform[iPauseMenuButtonsCount];
		tPauseMenuButtons[(int) PauseMenuButtons.Menu] = tMenuTransforms[(int) LocalMenu.Pause].Find("Buttons/MenuBtn");
		tPauseMenuButtons[1] = tMenuTransforms[(int) LocalMenu.Pause].Find("Buttons/PlayAgainBtn");
		tPauseMenuButtons[2] = tMenuTransforms[(int) LocalMenu.Pause].Find("Buttons/SoundBtn");
		tPauseMenuButtons[3] = tMenuTransforms[(int) LocalMenu.Pause].Find("Buttons/Resumebtn");
		pauseMenuSoundBtnAnim = tPauseMenuButtons[2].gameObject.GetComponent(typeof(Animator)) as Animator;
		// The pause menu's sound button shows as on if either music or sound effects are enabled.
		if (hSoundManager.isMusicEnabled() || hSoundManager.isSoundEnabled())
			pauseMenuSoundBtnAnim.SetBool("bSound", true);
		else
			pauseMenuSoundBtnAnim.SetBool("bSound", false);

/* Obstacles */ 

		tMovableObjectsGroup = GameObject.Find("LevelsGroup/ObstaclesGroup/Movable").GetComponent(typeof(Transform)) as Transform;
		// The start pose of every movable obstacle is captured here, before any level reload, so
		// that later reloads can put them back.
		aMovableObjectsPosition = new Vector3[tMovableObjectsGroup.childCount];
		aMovableObjectsRotation = new Quaternion[tMovableObjectsGroup.childCount];
		iCount = 0;
		foreach (Transform child in tMovableObjectsGroup) {
			aMovableObjectsPosition[iCount] = child.position;
			aMovableObjectsRotation[iCount] = child.rotation;
			iCount++;
		}

		_remainingLives = maxLives;
		// If no CurrencyCollected key exists yet, the current value (0 in a new session) is
		// written so the key exists from then on.
		if (PlayerPrefs.HasKey("CurrencyCollected"))
			iCurrencyUnits = PlayerPrefs.GetInt("CurrencyCollected");
		else
			PlayerPrefs.SetInt("CurrencyCollected", iCurrencyUnits);
		bGameOver = false;

		// Both menu backgrounds are stretched to fill the HUD camera view before either menu is
		// shown.
		ResizeSpriteToScreen(GameObject.Find("LocalMenuGroup/PauseMenu/MenuBackground"));
		ResizeSpriteToScreen(GameObject.Find("LocalMenuGroup/GameOverMenu/MenuBackground"));

		rtHUD_PauseCounter.gameObject.SetActive(false);
		showHUDElements();
		// The saved level is loaded only after one fixed update has passed. PlayerLoadLevel
		// defaults to level 0 when it is absent.
		yield return new WaitForFixedUpdate();
		var iLoadLevel = 0;
		if (PlayerPrefs.HasKey("PlayerLoadLevel"))
			iLoadLevel = PlayerPrefs.GetInt("PlayerLoadLevel");
		LoadNewLevel(iLoadLevel);
		tPlayer.gameObject.SetActive(true);
		killPlayer = false;
		yield break;
	}
	public virtual void Update()
	{
	}
	public virtual void FixedUpdate()
	{
		// The resume countdown runs in FixedUpdate. The game stays paused until state 2 has
		// counted three seconds, and only then is the pause flag cleared.
		if (iResumeGameState == 0) {
		} else if (iResumeGameState == 1) {
			rtHUD_PauseCounter.gameObject.SetActive(true);
			tmPauseCountdown = rtHUD_PauseCounter.gameObject.GetComponent("Text") as Text;
			// The start time is cut down to whole seconds, so the first shown number depends on
			// the fraction. For example, at Time.time 10.4 the start is 10, the elapsed time is
			// 0.4 and the text shows round(3.6) = 4. At 12.9 it shows 1, and at 13.0 the countdown
			// ends.
			iResumeGameStartTime = (int) Time.time;
			iResumeGameState = 2;
		} else if (iResumeGameState == 2) {
			tmPauseCountdown.text = Mathf.Round(4 - (Time.time - iResumeGameStartTime)).ToString();
			if (Time.time - iResumeGameStartTime < 3) {
			} else {
				tmPauseCountdown.text = string.Empty;
				ClearGamePausedFlag();
				iResumeGameStartTime = 0;
				iResumeGameState = 0;
			}
		}
		// The main GUI buttons are hidden while a local menu is on screen and shown again once
		// none is.
		if (CurrentLocalMenu >= 0) {
			if (gGUI_CanvasMainBtns.activeInHierarchy)
				gGUI_CanvasMainBtns.SetActive(false);
		} else if (!(gGUI_CanvasMainBtns.activeInHierarchy))
			gGUI_CanvasMainBtns.SetActive(true);
		// The banner is requested on the first FixedUpdate, and the flag stops repeated requests.
		if (!(bBannerAdDisplayed)) {
			bBannerAdDisplayed = true;
			hAdmobScript.ShowBannerAd();
			bHideBannerAd = false;
		}
	}
	public virtual void OnGUI()
	{
		listenerClicks();
		// The back-button handler also runs in the editor, where Escape stands in for the Android
		// back key.
		if (Application.platform == RuntimePlatform.Android || Application.isEditor)
			handlerAndroidBackButton();
	}
	private void listenerClicks()
	{
		if (Input.GetMouseButtonDown(0) && iTapState == 0) {
			iTapState = 1;
		} else if (iTapState == 1) {
			// The raycast uses the HUD camera and 3D physics, so menu buttons need 3D colliders to
			// be hit.
			if (Physics.Raycast(HUDCamera.ScreenPointToRay(Input.mousePosition), out hit)) {
				// StartCoroutine runs a handler up to its first yield before returning. A
				// recognised button has therefore already set bBtnClicked by the time the check
				// below runs, and the tap sound plays at the start of the button animation.
				if (CurrentLocalMenu == (int) LocalMenu.GameOver)
					StartCoroutine_Auto(handlerGameOverMenu(hit.transform));
				else if (CurrentLocalMenu == (int) LocalMenu.Pause)
					StartCoroutine_Auto(handlerPauseMenu(hit.transform));
				else
					bBtnClicked = false;
				if (bBtnClicked) {
					hSoundManager.playSound(MenuSounds.ButtonTap);
					bBtnClicked = false;
				}
			}
			iTapState = 2;
		} else if (iTapState == 2 && Input.GetMouseButtonUp(0)) {
			iTapState = 0;
		}
	}
	private IEnumerator handlerGameOverMenu(Transform buttonTransform)
	{
		// Only the back button is checked. It waits 0.6 s for its click animation, then leaves for
		// MainGamePlay with menu hint 0.
		if (tGameOverMenuButtons[0] == buttonTransform) {
			BtnAnim = buttonTransform.gameObject.GetComponent(typeof(Animator)) as Animator;
			BtnAnim.SetBool("btnClick", true);
			bBtnClicked = true;
			yield return new WaitForSeconds(0.6f);
			BtnAnim.SetBool("btnClick", false);
			CloseLocalMenu((int) LocalMenu.GameOver);
			PlayerPrefs.SetInt("PlayerMenuToDisplay", 0);
			PlayerPrefs.Save();
			hAdmobScript.HideBannerAd();
			SceneManager.LoadScene("MainGamePlay");
		} else {
			bBtnClicked = false;
		}
		yield break;
	}
	private IEnumerator handlerPauseMenu(Transform buttonTransform)
	{
		// The Menu button leaves with menu hint 1, the same value the back key uses when no
		// game-over menu is open.
		if (tPauseMenuButtons[(int) PauseMenuButtons.Menu] == buttonTransform) {
			BtnAnim = buttonTransform.gameObject.GetComponent(typeof(Animator)) as Animator;
			BtnAnim.SetBool("btnClick", true);
			bBtnClicked = true;
			yield return new WaitForSeconds(0.6f);
			BtnAnim.SetBool("btnClick", false);
			CloseLocalMenu((int) LocalMenu.Pause);
			PlayerPrefs.SetInt("PlayerMenuToDisplay", 1);
			PlayerPrefs.Save();
			hAdmobScript.HideBannerAd();
			SceneManager.LoadScene("MainGamePlay");
		} else if (tPauseMenuButtons[1] == buttonTransform) {
			BtnAnim = buttonTransform.gameObject.GetComponent(typeof(Animator)) as Animator;
			BtnAnim.SetBool("btnClick", true);
			bBtnClicked = true;
			yield return new WaitForSeconds(0.6f);
			BtnAnim.SetBool("btnClick", false);
			CloseLocalMenu((int) LocalMenu.Pause);
			StartCoroutine_Auto(ReloadCurrentLevel());
		} else if (tPauseMenuButtons[2] == buttonTransform) {
			// One toggle switches sound effects and music together, and the animator's bSound bool
			// records the current state.
			if (!(pauseMenuSoundBtnAnim.GetBool("bSound"))) {
				pauseMenuSoundBtnAnim.SetBool("bSound", true);
				hSoundManager.toggleSoundEnabled(true);
				hSoundManager.toggleMusicEnabled(true);
			} else {
				pauseMenuSoundBtnAnim.SetBool("bSound", false);
				hSoundManager.toggleSoundEnabled(false);
				hSoundManager.toggleMusicEnabled(false);
			}
			bBtnClicked = true;
		} else if (tPauseMenuButtons[3] == buttonTransform) {
			BtnAnim = buttonTransform.gameObject.GetComponent(typeof(Animator)) as Animator;
			BtnAnim.SetBool("btnClick", true);
			bBtnClicked = true;
			yield return new WaitForSeconds(0.6f);
			BtnAnim.SetBool("btnClick", false);
			// Resume only starts the countdown. FixedUpdate clears the pause flag three seconds
			// later.
			iResumeGameState = 1;
			CloseLocalMenu((int) LocalMenu.Pause);
		} else {
			bBtnClicked = false;
		}
		yield break;
	}
	public virtual void LoadNewLevel(int iLevel)
	{
		// LevelBasedObstaclesHandler shows this level's obstacles from the key. Levels 15 and up
		// start from the marks of the first 15 again, as EnableObstacles does.
		PlayerPrefs.SetInt("PlayerOnCurrentLevel", iLevel);
		// For example, level 17 is saved as 17 and uses the spawn mark Mark02.
		if (iLevel >= 15)
			iLevel -= 15;
		UpdateNewMarkName("Mark" + iLevel.ToString("00"));
		// The spawn point is taken from the mark object with that name in the scene, then offset
		// by UpdateRespwanPosition.
		UpdateRespwanPosition(GameObject.Find(sNewMarkName).transform.position);
		StartCoroutine_Auto(ReloadCurrentLevel());
		launchGame();
	}
	public virtual void launchGame()
	{
		bLevelCompleted = false;
		ClearGamePausedFlag();
	}
	public virtual void PauseGame()
	{
		SetGamePausedFlag();
		hSoundManager.stopAllSounds();
		// Preferences are saved when pausing, so values changed during play are written out at
		// that point.
		PlayerPrefs.Save();
		StartCoroutine_Auto(ShowLocalMenu((int) LocalMenu.Pause));
	}
	public virtual void OnApplicationPause(bool pause)
	{
		Debug.Log("Application Paused : " + pause);
	}
	public virtual void OnApplicationQuit()
	{
		hAdmobScript.DestroyInterstitialAd();
		hAdmobScript.DestroyBannerAd();
	}
	private void handlerAndroidBackButton()
	{
		if (Input.GetKeyDown(KeyCode.Escape) && iAndroidBackTapState == 0) {
			iAndroidBackTapState = 1;
		} else if (iAndroidBackTapState == 1) {
			if (Input.GetKeyUp(KeyCode.Escape))
				iAndroidBackTapState = 2;
		} else if (iAndroidBackTapState == 2) {
			if (CurrentLocalMenu == (int) LocalMenu.GameOver)
				PlayerPrefs.SetInt("PlayerMenuToDisplay", 0);
			else
				PlayerPrefs.SetInt("PlayerMenuToDisplay", 1);
			PlayerPrefs.Save();
			hAdmobScript.HideBannerAd();
			SceneManager.LoadScene("MainGamePlay");
			iAndroidBackTapState = 0;
		}
	}
	public virtual IEnumerator ReloadCurrentLevel()
	{
		// The 0.6 s delay matches the menu button animation time. The level is rebuilt after it,
		// and the game is unpaused last.
		yield return new WaitForSeconds(0.6f);
		RespostionObstacles();
		ReSetPlayerPosition();
		if (generateElementsLength > 0)
			InstantiateEnemyPrefabs();
		// collectables
		if (generateElementsLength > 1)
			GenerateCollectionItems();
		if (generateElementsLength > 2)
			GenerateTNT_Items();
		ClearGamePausedFlag();
		yield break;
	}
	public virtual void UnlockLevel(int index)
	{
		// PlayerCurrentLevel only ever grows, while PlayerOnCurrentLevel always follows index. For
		// example, with 5 stored, UnlockLevel(3) keeps 5 and sets the current level to 3.
		var currentLevel = PlayerPrefs.GetInt("PlayerCurrentLevel");
		if (index > currentLevel)
			PlayerPrefs.SetInt("PlayerCurrentLevel", index);
		PlayerPrefs.SetInt("PlayerOnCurrentLevel", index);
		PlayerPrefs.Save();
	}
	public virtual void RespostionObstacles()
	{
		var iCount = 0;
		foreach (Transform child in tMovableObjectsGroup) {
			// This relies on the Movable group keeping the same children in the same order as when
			// Start took the snapshot.
			child.position = aMovableObjectsPosition[iCount];
			child.rotation = aMovableObjectsRotation[iCount];
			iCount++;
		}
	}
	public virtual void ResizeSpriteToScreen(GameObject ScreenObject)
	{
		var refSprite = ScreenObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer;
		var refTransform = ScreenObject.GetComponent(typeof(Transform)) as Transform;
		// The scale is reset to 1 first, so the sprite bounds are measured at unit scale.
		refTransform.localScale = new Vector3(1, 1, 1);
		var m_Width = refSprite.sprite.bounds.size.x;
		var m_Height = refSprite.sprite.bounds.size.y;
		var cameraHeight = HUDCamera.orthographicSize * 2;
		// For example, an orthographic size of 5 on a 1080x1920 screen gives a camera height of 10
		// and a width of 10 / 1920 * 1080 = 5.625. A 2x4 sprite then scales to 2.8125 by 2.5.
		var cameraWidth = cameraHeight / Screen.height * Screen.width;
		var m_newScaleX = (cameraWidth / m_Width);
		var scale = refTransform.localScale;
		scale.x = m_newScaleX;
		refTransform.localScale = scale;
		var m_newScaleY = (cameraHeight / m_Height);
		scale = refTransform.localScale;
		scale.y = m_newScaleY;
		refTransform.localScale = scale;
	}
	private IEnumerator ShowLocalMenu(int index)
	{
		yield return new WaitForFixedUpdate();
		// Every menu before LocalMenu.Null is closed first, so only the requested one is on
		// screen.
		for (var i = 0; i < (int) LocalMenu.Null; i++)
			CloseLocalMenu(i);
		switch (index) {
			case (int) LocalMenu.Pause:
				// A menu is shown by moving it to y = 0 and hidden by moving it to y = 1000, and
				// it stays active throughout.
				var v = tMenuTransforms[(int) LocalMenu.Pause].position;
				v.y = 0;
				tMenuTransforms[(int) LocalMenu.Pause].position = v;
				break;
			case (int) LocalMenu.GameOver:
				var v1 = tMenuTransforms[(int) LocalMenu.GameOver].position;
				v1.y = 0;
				tMenuTransforms[(int) LocalMenu.GameOver].position = v1;
				break;
		}
		CurrentLocalMenu = index;
		yield break;
	}
	private void CloseLocalMenu(int index)
	{
		switch (index) {
			case (int) LocalMenu.Pause:
				var v = tMenuTransforms[(int) LocalMenu.Pause].position;
				v.y = 1000;
				tMenuTransforms[(int) LocalMenu.Pause].position = v;
				break;
			case (int) LocalMenu.GameOver:
				var v1 = tMenuTransforms[(int) LocalMenu.GameOver].position;
				v1.y = 1000;
				tMenuTransforms[(int) LocalMenu.GameOver].position = v1;
				break;
		}
		// CurrentLocalMenu is reset even when the index matches no menu, which is what
		// ShowLocalMenu's closing loop relies on before it sets the new index.
		CurrentLocalMenu = -1;
	}
	public virtual void hideHUDElements() => HUD_ELements.gameObject.SetActive(false);
	public virtual void showHUDElements() => HUD_ELements.gameObject.SetActive(true);
	public virtual bool isLevelCompleted() => bLevelCompleted;
	public virtual bool isGamePaused() => bGamePaused;
	public virtual void SetGamePausedFlag()
	{
		bGamePaused = true;
		jsBallControl.OnPauseGame();
	}
	public virtual void ClearGamePausedFlag()
	{
		bGamePaused = false;
		jsBallControl.OnResumeGame();
	}
	public virtual int getCurrencyUnits() => iCurrencyUnits;
	public virtual void updateCurrencyUnits(int iunits)
	{
		// The running total is written to PlayerPrefs on every change, but it is only flushed to
		// disk by a later PlayerPrefs.Save.
		iCurrencyUnits += iunits;
		PlayerPrefs.SetInt("CurrencyCollected", iCurrencyUnits);
	}
	public virtual void HidePlayer()
	{
		jsBallControl.OnPauseGame();
		tPlayer.gameObject.SetActive(false);
		// With maxLives at 4, the first three deaths respawn the player, the third one (leaving 2
		// lives) also calls vLoadAd, and the fourth ends the game.
		_remainingLives--;
		if (_remainingLives == 2) {
			var ads = GameObject.Find("AdMobPlugin").GetComponent(typeof(AdMobScript)) as AdMobScript;
			ads.vLoadAd();
		}
		if (_remainingLives <= 0) {
			EndGame();
		} else {
			// RespawnPlayer is started by name, so it can also be stopped by that name.
			StartCoroutine("RespawnPlayer");
		}
	}
	public virtual void UpdateRespwanPosition(Vector3 newPlayerPos)
	{
		// The player spawns 2 units along x from the mark. For example, a mark at (10, 0, 0) gives
		// a spawn point at (12, 0, 0).
		spawnPoint.position = newPlayerPos;
		var v = spawnPoint.position;
		v.x = spawnPoint.position.x + 2;
		spawnPoint.position = v;
	}
	public virtual IEnumerator RespawnPlayer()
	{
		hCameraFollowScript.SetBackCameraPositionNearToPlayer();
		jsBallControl.OnResetForces_Level();
		tPlayer.position = spawnPoint.position;
		// The player is kept inactive for 0.1 s and two physics steps after the forces are reset
		// and it is moved, before it becomes active again.
		tPlayer.gameObject.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		yield return new WaitForFixedUpdate();
		yield return new WaitForFixedUpdate();
		tPlayer.gameObject.SetActive(true);
		// The ball is back in play, so enemies and TNT may kill it again.
		killPlayer = false;
		yield return new WaitForSeconds(0.5f);

		// ResetPauseStats is called half a second after the player reappears.
		jsBallControl.ResetPauseStats();
		yield break;
	}
	public virtual bool bIsKillPlayerSet() => killPlayer;
	public virtual void SetKillPlayerFlag() => killPlayer = true;
	public virtual void UpdateNewMarkName(string markName) => sNewMarkName = markName;
	public virtual void ReSetPlayerPosition()
	{
		jsBallControl.ResetPauseStats();
		tPlayer.position = spawnPoint.position;
	}
	public virtual void EndGame()
	{
		Debug.Log("GAME OVER");
		// The game-over menu appears only after the next fixed update, and DisplayAd is called
		// right away.
		StartCoroutine_Auto(ShowLocalMenu((int) LocalMenu.GameOver));
		var ads = GameObject.Find("AdMobPlugin").GetComponent(typeof(AdMobScript)) as AdMobScript;
		ads.DisplayAd();
	}
	public virtual void ResetEndGameParam()
	{
		// This restores lives and places the player at the spawn point, but it does not close the
		// game-over menu.
		_remainingLives = maxLives;
		tPlayer.position = spawnPoint.position;
		tPlayer.gameObject.SetActive(true);
	}
	//-----------------------------------------------------------------
	// Enemy GENERATION CODES
	//-----------------------------------------------------------------
	public virtual void InstantiateEnemyPrefabs()
	{
		Transform tEnemy = null;
		var idLowerEnemy = -1;
		DestroyEnemyInstances();
		var placementPoints = GameObject.Find("EnemyPlacementPoints").transform;
		var tPositions = new Vector3[placementPoints.childCount];
		var iCount = 0;
		foreach (Transform child in placementPoints) {
			// If more than one placement point is named Fixed_Enemy, only the last one gets the
			// reduced movement.
			if (child.name == "Fixed_Enemy")
				idLowerEnemy = iCount;
			tPositions[iCount++] = child.position;
		}
		for (var i = 0; i < placementPoints.childCount; i++) {
			tEnemy = Instantiate(gPrefabs[0], tPositions[i], new Quaternion()).transform;
			tEnemy.parent = tPrefabHandlesEnemyParent;
			// The enemy at the Fixed_Enemy index gets a move power of 0.25 and a maximum distance
			// of 0.5, and the others keep their prefab settings.
			if (i == idLowerEnemy) {
				var script = tEnemy.GetComponentInChildren(typeof(EnemyMovementScript)) as EnemyMovementScript;
				script.SetMovePower(0.25f);
				script.SetMaxDistance(0.5f);
			}
		}
	}
	public virtual void DestroyEnemyInstances()
	{
		// Destroy takes effect at the end of the frame, so clearing and regenerating in the same
		// call does not disturb this loop.
		foreach (Transform child in tPrefabHandlesEnemyParent.transform)
			Destroy(child.gameObject);
	}
	//-----------------------------------------------------------------
	// COLLECTIBLE ITEMS - GENERATION CODES
	//-----------------------------------------------------------------
	public virtual void GenerateCollectionItems()
	{
		DestroyCollectionItems();
		var placementPoints = GameObject.Find("PickUpPoints").transform;
		var tPositions = new Vector3[placementPoints.childCount];
		var iCount = 0;
		foreach (Transform child in placementPoints)
			tPositions[iCount++] = child.position;
		for (var i = 0; i < placementPoints.childCount; i++) {
			// The handle at index i is replaced on every reload and points at the newest pickup
			// for that placement point.
			tPrefabHandle[i] = Instantiate(gPrefabs[1], tPositions[i], new Quaternion()).transform;
			tPrefabHandle[i].parent = tPrefabHandlesParent;
		}
	}
	public virtual void DestroyCollectionItems()
	{
		foreach (Transform child in tPrefabHandlesParent)
			Destroy(child.gameObject);
	}
	//-----------------------------------------------------------------
	// TNT_BOXES - GENERATION CODES
	//-----------------------------------------------------------------
	public virtual void GenerateTNT_Items()
	{
		Transform tTNT = null;
		DestroyTNT_Instances();
		// TNT boxes follow the same clear-then-place pattern as enemies and pickups, using prefab
		// slot 2 and the TNT_Group parent.
		var placementPoints = GameObject.Find("TNT_BoxPlacementPoints").transform;
		var tPositions = new Vector3[placementPoints.childCount];
		var iCount = 0;
		foreach (Transform child in placementPoints)
			tPositions[iCount++] = child.position;
		for (var i = 0; i < placementPoints.childCount; i++) {
			tTNT = Instantiate(gPrefabs[2], tPositions[i], new Quaternion()).transform;
			tTNT.parent = tPrefabHandlesParentTNT;
		}
	}
	public virtual void DestroyTNT_Instances()
	{
		foreach (Transform child in tPrefabHandlesParentTNT)
			Destroy(child.gameObject);
	}
	public virtual void Main()
	{
	}
}

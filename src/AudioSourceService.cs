/// <summary>
/// Unity saves enum fields as integers, so inserting or reordering members changes values already
/// stored in scenes and prefabs.
/// </summary>
[System.Serializable]
public enum CharacterSounds
{
	Footsteps,
	JumpLand
}

[System.Serializable]
public enum EnemySounds
{
	TiresSqueal,
	Siren,
	BearRoar
}

[System.Serializable]
public enum GameOverMenuEvents
{
	Back,
	Play
}

[System.Serializable]
public enum LocalMenu
{
	GamePauseMenu,
	GameEndMenu,
	Null
}

[System.Serializable]
public enum MenuIDs
{
	StartUpMenu,
	ChapterSelectionMenu,
	LevelsMenuChapter01,
	LevelsMenuChapter02,
	LevelsMenuChapter03,
	LevelsMenuChapter04,
	LevelsMenuChapter05,
	SettingsMenu,
	Shop,
	PauseMenu,
	GameOverMenu,
	/// <summary>
	/// Null means no menu here, not a missing reference.
	/// </summary>
	Null
}

[System.Serializable]
public enum MenuSounds
{
	ButtonTap
}

[System.Serializable]
public enum PauseMenuEvents
{
	Resume,
	MainMenu
}

[System.Serializable]
public enum PowerupSounds
{
	CurrencyCollection
}

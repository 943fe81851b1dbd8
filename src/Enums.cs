/// <summary>
/// Named value sets for sounds, menu identities, menu buttons and menu events; LocalMenu and
/// MenuIDs each end in a member named Null.
/// </summary>
[System.Serializable]
public enum CharacterSounds
{
	Footsteps,
	JumpLand
}

[System.Serializable]
public enum ChapterSelectionMenuButtons
{
	BackBtn,
	/// <summary>
	/// Because BackBtn takes 0, Chapter01 through Chapter05 hold the values 1 to 5, so casting one
	/// to int gives its chapter number.
	/// </summary>
	Chapter01,
	Chapter02,
	Chapter03,
	Chapter04,
	Chapter05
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
	Pause,
	GameOver,
	Null
}

[System.Serializable]
public enum MenuIDs
{
	StartUpMenu,
	ChapterSelectionMenu,
	LevelSelectionMenu01,
	LevelSelectionMenu02,
	LevelSelectionMenu03,
	LevelSelectionMenu04,
	LevelSelectionMenu05,
	SettingsMenu,
	ShopMenu,
	PauseMenu,
	GameOverMenu,
	Null
}

[System.Serializable]
public enum MenuSounds
{
	ButtonTap
}

[System.Serializable]
public enum PauseMenuButtons
{
	Menu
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

[System.Serializable]
public enum ShopMenuButtons
{
	Back
}

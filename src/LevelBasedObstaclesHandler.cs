using UnityEngine;
using UnityEngine.SceneManagement;


public class LevelBasedObstaclesHandler : MonoBehaviour {
	
	private Transform tLevelObstaclesParent;
	private Transform[] tLevelObstaclesChild;
	private Transform tPlayer;
	// -1, so the first saved level read, 0 included, counts as a change.
	private int iprevLoadLevel = -1;
	private int iLoadLevel;
	
	/// <summary>
	/// Every child starts hidden; children are indexed in hierarchy order.
	/// </summary>
	public void Start () {
		
		int chlditer = 0;
		
		tLevelObstaclesParent = gameObject.transform;
		
		tLevelObstaclesChild = new Transform [tLevelObstaclesParent.childCount];
		
		tPlayer = GameObject.Find("Roller").transform;
		
		foreach(Transform tgChild in tLevelObstaclesParent)
		{
			tLevelObstaclesChild[chlditer++] = tgChild;
			
			tgChild.gameObject.SetActive(false);
			
		}
		
	}
	
	public void Update () {
		
		// Reads the saved level every frame, but rebuilds obstacles only when it changes.
		iLoadLevel = PlayerPrefs.GetInt("PlayerOnCurrentLevel"); 
		
		if(iLoadLevel != iprevLoadLevel)
		{
			iprevLoadLevel = iLoadLevel;
			
			//handle reset to level
			EnableObstacles(iLoadLevel);
		}
	}
	
	/// <summary>
	/// Levels 15 and above reuse the same children, e.g. 17 becomes 2.
	/// </summary>
	public void	EnableObstacles(int	 index)
	{
		if(index >=  15)
			index -= 15;

		// For 2 or more, every child up to index-2 is hidden, e.g. index 4 hides 0 to 2.
		if(index > 0 && index -2 >= 0)
			DisableObstacles(index-2);

		// Every child past the next one is hidden too, so a lower level keeps none of a higher one's.
		for( int iter=index+2; iter < 15; ++iter)
			tLevelObstaclesChild[iter].gameObject.SetActive(false);

		// Shows this level's child and the next one, unless the next index reaches 15.
		tLevelObstaclesChild[index++].gameObject.SetActive(true);
		
		if(index < 15)
			tLevelObstaclesChild[index].gameObject.SetActive(true);
		
	}
	
	public void DisableObstacles(int index)
	{
		for( int iter=0; iter <= index; ++iter)
			tLevelObstaclesChild[iter].gameObject.SetActive(false);
	}
}

/*
 * Keeps the first LevelManager as the static Instance and, in Start, sets GameManager's hero color
 * to this level's default.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public static LevelManager Instance;

	public GameColor DefaultHeroColor;

	void Awake ()
	{
		if(LevelManager.Instance == null)
		{
			LevelManager.Instance = this;
		}
	}
	
	void Start ()
	{
		GameManager.Instance().heroColor = DefaultHeroColor;
	}
	
	void Update ()
	{
	}
}

using UnityEngine;

/// <summary>
/// The game's system object. isLoadedCountry is set once a profile, with its country, is loaded.
/// </summary>
public class DSystem : MonoBehaviour
{
	public static DSystem instance;

	public bool isLoadedCountry;

	void Awake()
	{
		instance = this;
	}

	public void DoPreApplicationQuit()
	{
		Application.Quit();
	}
}

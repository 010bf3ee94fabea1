using UnityEngine;

namespace MeltaNix
{
	/// <summary>
	/// Switches the collider that keeps touches from reaching the game behind an open panel.
	/// </summary>
	public class SceneManager : MonoBehaviour
	{
		public static SceneManager instnace;

		public GameObject blockCollider;

		void Awake()
		{
			instnace = this;
		}

		public void EnableCollider()
		{
			blockCollider.SetActive(true);
		}

		public void DisableCollider()
		{
			blockCollider.SetActive(false);
		}
	}
}

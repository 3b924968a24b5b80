/*
 * Keeps the object across scene loads, but only while the build index stays within 10–15.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour {

	public	void	Start () {
		DontDestroyOnLoad(gameObject);
	}
	public	void	OnLevelWasLoaded(int level) {
		if (level < 10 || level > 15)
			Destroy(gameObject);
	}
}

/*
 * Scrolls itself up 100 units a second and loads Title once its anchored y passes 4300.
 */
using UnityEngine;

public class Staff : MonoBehaviour {
	
	public	void	Update () {
		transform.Translate(Vector3.up * Time.deltaTime * 100);

		if (GetComponent<RectTransform>().anchoredPosition.y > 4300) {
			Application.LoadLevel("Title");
			Destroy(this);
		}
	}
}

/*
 * Shrinks the object to scaleRate of full size while pressed and restores scale 1 on release.
 */
using UnityEngine;

public class ButtonEffect : MonoBehaviour {
	public	float	scaleRate = .9f;

	public	void	ScaleDown() {
		transform.localScale = Vector3.one * scaleRate;
	}
	public	void	ScaleUp() {
		transform.localScale = Vector3.one;
	}
	public	void	OnMouseDown() {
		ScaleDown();
	}
	public	void	OnMouseUp() {
		ScaleUp();
	}
}

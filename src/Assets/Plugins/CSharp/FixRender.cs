/*
 * Sets the renderer's sorting order once and forces the TextMesh alpha every frame, overriding any
 * other alpha change.
 */
using UnityEngine;

public class FixRender : MonoBehaviour {
	public	int		order;
	public	float	alpha;

	public	void	Awake() {
		GetComponent<Renderer>().sortingOrder = order;
	}
	public	void	Update() {
		Color	c = GetComponent<TextMesh>().color;
		c.a = alpha;
		GetComponent<TextMesh>().color = c;
	}
}

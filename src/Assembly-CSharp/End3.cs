/*
 * At start, moves every child TextMesh to the UI sorting layer at order 5. After that, each frame
 * a and a2 set the alpha of the first two meshes, so at least two must exist.
 */
using UnityEngine;

public class End3 : MonoBehaviour {

	public float a;
	public float a2;

	TextMesh[] t;

	public void Start () {
		t = GetComponentsInChildren<TextMesh>();
		foreach(TextMesh t1 in t)
		{
			t1.GetComponent<Renderer>().sortingLayerName = "UI";
			t1.GetComponent<Renderer>().sortingOrder = 5;
		}
	}

	public void Update () {
		t[0].color = new Color(t[0].color.r,t[0].color.g,t[0].color.b,a);
		t[1].color = new Color(t[1].color.r,t[1].color.g,t[1].color.b,a2);
	}
}

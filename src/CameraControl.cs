/*
 * Pans this camera with the movement axes, zooms its orthographic size with the scroll wheel, and
 * restores the position and size saved at Start when R is pressed.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour
{
	public float zoomStep = 1f;
	public float movementStep = 1f;
	float size0;
	Vector3 position0;

    void Start()
    {
		position0 = transform.position;
		size0 = this.GetComponent<Camera> ().orthographicSize;
    }

    void Update()
    {
		this.transform.position += Vector3.up * movementStep * Input.GetAxis ("Vertical");
		this.transform.position += Vector3.right * movementStep * Input.GetAxis ("Horizontal");
		// Scrolling up enlarges the size, which zooms out.
		this.GetComponent<Camera> ().orthographicSize += zoomStep * Input.GetAxis ("Mouse ScrollWheel");
		if (Input.GetKeyDown ("r")) {
			transform.position = position0;
			this.GetComponent<Camera> ().orthographicSize = size0;
		}
    }

}

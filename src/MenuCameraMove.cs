using UnityEngine;

/// <summary>
/// On the main camera. It flies to currentMountPosition while BoardManager.isZoom is set, and
/// follows the object tagged "mainScreenMount" after Nav's pan and zoom buttons moved it.
/// </summary>
public class MenuCameraMove : MonoBehaviour {

	public Country selectedCountry;
	public GameObject flagMount;

	public float mountDistance;
	public Vector3 currentMountPosition;
	public float distance;
	public Vector3 originalPosition;

	// The share of the whole flight covered in each frame.
	public float speed = 0.1f;

	private Transform mount;

	void Start () {
		Transform mainScreenMount = GameObject.FindWithTag ("mainScreenMount").transform;
		originalPosition = mainScreenMount.position;
		setMount (mainScreenMount);
		transform.position = mainScreenMount.position;
	}

	void Update () {
		if (BoardManager.isManualMove) {
			transform.position = GameObject.FindWithTag ("mainScreenMount").transform.position;
			BoardManager.isManualMove = false;
		}

		if (BoardManager.isZoom) {
			transform.position = Vector3.MoveTowards (transform.position, currentMountPosition, distance * speed);

			// ClickCountry disabled the controls for the flight.
			if (transform.position == currentMountPosition) {
				BoardManager.isZoom = false;
				BoardManager.Instance ().enableScript ();
			}
		}
	}

	public void setMount (Transform pMount) {
		mount = pMount;
	}
}

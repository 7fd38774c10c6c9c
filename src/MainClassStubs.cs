using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

/**
 * Stub to active/deactive the game object
 * **/
public class ActiveStateToggler : MonoBehaviour
{
	public void ToggleActive()
	{
		gameObject.SetActive(!gameObject.activeSelf);
	}
}


public class ApplicationManager :MonoBehaviour
{
	public void Quit()
	{
		Application.Quit();
	}
}


public class TouchCamera : MonoBehaviour
{

	Vector2 oldTouchVector;
	float oldTouchDistance;
	private Vector3 maxLeft;
	private Vector3 maxRight;
	private Vector3 maxTop;
	private Vector3 maxDown;
	private float maxZoomOut;
	
	/// <summary>
	/// Slot 0 holds the last single-finger position, and a null slot 0 means the next single touch
	/// starts a new pan.
	/// </summary>
	private Vector2?[] oldTouchPositions = {
		null,
		null
	};
	
	public float perspectiveZoomSpeed = 0.5f;        // The rate of change of the field of view in perspective mode.
	public float orthoZoomSpeed = 0.5f;        // The rate of change of the orthographic size in orthographic mode.
	
	void Update()
	{
		if(Input.touchCount == 0){
			oldTouchPositions[0] = null;
			oldTouchPositions[1] = null;
		}else if (Input.touchCount==1){
			// The first frame of a single touch only records its position. Movement is applied
			// from the next frame, so the camera does not jump.
			if(oldTouchPositions[0] == null || oldTouchPositions[1] != null)
			{
				oldTouchPositions[0] = Input.GetTouch (0).position;
				oldTouchPositions[1] = null;
			}else{
				Vector2 newTouchPosition = Input.GetTouch(0).position;
				
				// old minus new makes the view follow the finger. The pixel delta is scaled by
				// fieldOfView / pixelHeight * 2 in camera axes: a 10 px drag at fov 60 on a 1200
				// px screen moves 10*60/1200*2 = 1 unit.
				Camera.main.transform.position += Camera.main.transform.TransformDirection((Vector3)((oldTouchPositions[0] - newTouchPosition) * GetComponent<Camera>().fieldOfView / GetComponent<Camera>().pixelHeight*2f));                
				
				oldTouchPositions [0] = newTouchPosition;
			}
		}
		else if (Input.touchCount==2)
		{
			Touch touchZero = Input.GetTouch(0);
			Touch touchOne = Input.GetTouch(1);
			
			// A pinch ends the pan: the next single touch starts a new one.
			oldTouchPositions[0] = null;

			// Find the position in the previous frame of each touch.
			Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
			Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;
			
			// Find the magnitude of the vector (the distance) between the touches in each frame.
			float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
			float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;
			
			// Find the difference in the distances between each frame.
			float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;
			
			if (GetComponent<Camera>().orthographic)
			{
				// ... change the orthographic size based on the change in distance between the touches.
				GetComponent<Camera>().orthographicSize += deltaMagnitudeDiff * orthoZoomSpeed;
				
				// Make sure the orthographic size never drops below zero.
				GetComponent<Camera>().orthographicSize = Mathf.Max(GetComponent<Camera>().orthographicSize, 0.1f);
			}
			else
			{
				// Otherwise change the field of view based on the change in distance between the touches.
				GetComponent<Camera>().fieldOfView += deltaMagnitudeDiff * perspectiveZoomSpeed;
				
				// Clamp the field of view to make sure it's between 10 and 145.
				GetComponent<Camera>().fieldOfView = Mathf.Clamp(GetComponent<Camera>().fieldOfView, 10f, 145f);
			}
		}
	}
	
}

public class ChangeColor : MonoBehaviour, IPointerClickHandler
{
	
	void OnEnable()
	{
	}
	
	
	public void SetRed(float value)
	{
		OnValueChanged(value, 0);
	}
	
	public void SetGreen(float value)
	{
		OnValueChanged(value, 1);
	}
	
	public void SetBlue(float value)
	{
		OnValueChanged(value, 2);
	}
	
	/// <summary>
	/// channel follows the Color indexer: 0 red, 1 green, 2 blue. A Renderer takes precedence over
	/// a Light, and with neither, nothing changes. Renderer.material gives this object its own
	/// material instance.
	/// </summary>
	public void OnValueChanged(float value, int channel)
	{
		Color temp = Color.white;
		if (GetComponent<Renderer>() != null)
			temp = GetComponent<Renderer>().material.color;
		else if (GetComponent<Light>() != null)
			temp = GetComponent<Light>().color;
		temp[channel] = value;
		if (GetComponent<Renderer>() != null)
			GetComponent<Renderer>().material.color = temp;
		else if (GetComponent<Light>() != null)
			GetComponent<Light>().color = temp;
	}
	
	public void OnPointerClick(PointerEventData data)
	{
		// ... if the GameObject has a renderer and material ...
		if (GetComponent<Renderer>() != null)
		{
			// ... give the material a random new color. Alpha is set to 1 ...
			GetComponent<Renderer>().material.color = new Color((UnityEngine.Random.value),
			                                                    (UnityEngine.Random.value),
			                                                    (UnityEngine.Random.value),
			                                                    1f);
		}
		else if (GetComponent<Light>() != null)
		{
			// ... give the light a random new color ...
			GetComponent<Light>().color = new Color((UnityEngine.Random.value),
			                                        (UnityEngine.Random.value),
			                                        (UnityEngine.Random.value),
			                                        1f);
		}
	}
}

[RequireComponent(typeof(Text))]
public class ShowSliderValue : MonoBehaviour
{
	// Update the label to display the current slider value as a percentage.
	public void  UpdateLabel(float value)
	{
		// value is expected in 0..1 and shown rounded, so 0.456 reads "46%".
		Text label = GetComponent<Text>();
		if (label != null)
			label.text = Mathf.RoundToInt(value * 100) + "%";
	}
}

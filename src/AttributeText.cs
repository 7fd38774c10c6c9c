/*
 * A Unity component whose constructor and Start method do nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;



public class AttributeText : MonoBehaviour {
	public AttributeText()
	{
	}

	private void Start()
	{
	}
}

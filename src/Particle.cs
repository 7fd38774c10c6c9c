using UnityEngine;

public class Particle : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	
	}

	/// <summary>
	/// Destroys any object hit by this object's particles.
	/// </summary>
	void OnParticleCollision(GameObject other) {
		Destroy (other);
	}
}

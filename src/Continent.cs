using UnityEngine;

/// <summary>
/// Marks the continents layer; has no behaviour of its own.
/// </summary>
public class Continent : MonoBehaviour {
}

using UnityEngine;

/// <summary>
/// Marks one row of a comparison list, so that Nav.clearChild finds it; has no behaviour of its own.
/// </summary>
public class CompareAttribute : MonoBehaviour {
}

using UnityEngine;

/// <summary>
/// The arrows a big animal can still take; arrowScript kills it once this has run out.
/// </summary>
public class AnimalBowHitCount : MonoBehaviour {

	public int HitCount;

	void OnCollisionEnter (Collision other) {
		if (other.collider.tag == "bow") {
			HitCount--;
		}
	}
}

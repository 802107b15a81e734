using UnityEngine;

/// <summary>
/// Walks its object round the path for as long as it is enabled, facing the next point.
/// </summary>
public class Way_Points : MonoBehaviour {

	public Transform[] points = new Transform[0];
	public float speed = 2f;
	int current;

	void Update () {
		if (points.Length == 0) {
			return;
		}
		Transform target = points[current];
		transform.LookAt(target);
		transform.position = Vector3.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
		if (Vector3.Distance(transform.position, target.position) < 0.01f) {
			current = (current + 1) % points.Length;
		}
	}
}

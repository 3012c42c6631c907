/*
 * Removes a platform once it has scrolled more than 5 units below the main camera's view.
 */
using UnityEngine;

public class PlatformDestroyer : MonoBehaviour {

	private Camera cam;

	private void Awake() {
		cam = Camera.main;
	}

	private void Update() {
		if (cam != null) {
			var pos = cam.transform.position;
			// The camera's bottom edge is its y minus orthographicSize. Example: camera at 20 with
			// size 5 gives an edge at 15, so a platform at y 9 (9 + 5 = 14) is removed.
			if (pos.y - cam.orthographicSize > transform.position.y + 5f) {
				// The parent is destroyed, so the whole platform group goes, not just this child.
				Destroy(transform.parent.gameObject);
			}
		}
	}

}

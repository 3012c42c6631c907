/*
 * Exploding spikes destroy their whole object; subclasses may override explode.
 */
using UnityEngine;

public class Spikes : MonoBehaviour {

	public virtual void explode() {
		Destroy(gameObject);
	}
}

/*
 * Spikes tied to a line number that play a hide animation once, when the game reaches the line
 * just before theirs, and are destroyed through onHidden.
 */
using UnityEngine;

public class MovingSpikes : Spikes {

	private GameController gameController;
	private Animation anim;
	private int lineNumber;
	private bool isHidden;

	private void Start() {
		anim = GetComponent<Animation>();
		gameController = GameObject.Find("GameController").GetComponent<GameController>();
	}

	private void Update() {
		if (gameController.getCurrentLine() == lineNumber-1 && !isHidden) {
			isHidden = true;
			anim.Play("moving_spikes_hide");
		}
	}

	public void onHidden() {
		Destroy(gameObject);
	}

	public void setLineNumber(int lineNumber) {
		this.lineNumber = lineNumber;
	}

	public override void explode() {
		// Marking the spikes as hidden stops Update from starting the hide animation after an
		// explosion.
		isHidden = true;
		base.explode();
	}

}

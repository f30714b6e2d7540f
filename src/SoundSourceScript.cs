/*
 * Plays one-shot sound effects for other scripts, each method playing its clip at the world origin
 * through AudioSource.PlayClipAtPoint when GameMaster.isSoundOn is 0.
 */
using UnityEngine;

public class SoundSourceScript : MonoBehaviour {
	
	public AudioClip jump;
	public AudioClip hitWall;
	public AudioClip hitWater;
	public AudioClip hitFire;
	public AudioClip shootFire;
	public AudioClip hitSpike;
	public AudioClip collectCoin;
	public AudioClip die;
	public AudioClip buttonSound;
	public AudioClip move;
	public AudioClip hitPit;
	public AudioClip chaching;

	public void Smove() {
		// Sound plays only when isSoundOn equals 0; any other value mutes every method here.
		if(GameMaster.isSoundOn==0){
			// PlayClipAtPoint makes a temporary audio source that is removed after the clip ends,
			// so overlapping calls don't cut each other off.
			AudioSource.PlayClipAtPoint (move, Vector3.zero, 1);
		}
	}

	public void Sjump() {
		if(GameMaster.isSoundOn==0){
			AudioSource.PlayClipAtPoint (jump, Vector3.zero, 1);
		}
	}

	public void ShitWall() {
		if(GameMaster.isSoundOn==0){
			AudioSource.PlayClipAtPoint (hitWall, Vector3.zero, 1);
		}
	}

	public void SCoin() {
		if(GameMaster.isSoundOn==0){
			// The coin clip plays at 0.6 volume, the rest at full volume 1.
			AudioSource.PlayClipAtPoint (collectCoin, Vector3.zero, 0.6f);
		}
	}

	public void SButton() {
		if(GameMaster.isSoundOn==0){
			AudioSource.PlayClipAtPoint (buttonSound, Vector3.zero, 1);
		}
	}

	public void SFire() {
		if(GameMaster.isSoundOn==0){
			AudioSource.PlayClipAtPoint (hitFire, Vector3.zero, 1);
		}
	}

	public void SPit() {
		if(GameMaster.isSoundOn==0){
			AudioSource.PlayClipAtPoint (hitPit, Vector3.zero, 1);
		}
	}

	public void SWater() {
		if(GameMaster.isSoundOn==0){
			AudioSource.PlayClipAtPoint (hitWater, Vector3.zero, 1);
		}
	}

	public void SShootFire() {
		if(GameMaster.isSoundOn==0){
			AudioSource.PlayClipAtPoint (shootFire, Vector3.zero, 1);
		}
	}

	public void SSpike() {
		if(GameMaster.isSoundOn==0){
			AudioSource.PlayClipAtPoint (hitSpike, Vector3.zero, 1);
		}
	}

	public void SCash() {
		if(GameMaster.isSoundOn==0){
			AudioSource.PlayClipAtPoint (chaching, Vector3.zero, 1);
		}
	}
}

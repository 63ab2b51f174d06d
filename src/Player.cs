/*
 * Keeps the player's permission to shoot, which setShoot sets, and plays the two reload sounds
 * through one AudioSource that Start adds, set not to loop or play on awake. Sound plays only
 * while Data.ShenyinKai is on, and the sound methods need Start to have run first.
 */
using UnityEngine;

public class Player : MonoBehaviour {

	public static bool isPressedFire = false;
	public static int CurLifeValue = 100;
	public AudioClip InsertshellClip;
	public AudioClip BoltpullClip;
	public bool canShoot = true;
	private AudioSource source;

	// Use this for initialization
	void Start () {
		source = gameObject.AddComponent("AudioSource") as AudioSource;
		source.loop = false;
		source.playOnAwake = false;
	}

	// Sent upwards by GunAnimation when a blocking animation ends.
	public void setShoot(bool shoot)
	{
		canShoot = shoot;
	}

	public void InsertshellSound()
	{
		PlaySound(InsertshellClip);
	}

	public void BoltpullSound()
	{
		PlaySound(BoltpullClip);
	}

	private void PlaySound(AudioClip clip)
	{
		if (!Data.ShenyinKai)
			return;
		source.clip = clip;
		source.Play();
	}
}

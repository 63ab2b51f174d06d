/*
 * Plays enemy gunfire and reload sounds through one AudioSource created in Start, so each Play
 * replaces whatever clip was sounding. Every audible step first checks Data.ShenyinKai and then
 * IsWeakenVoice. Reload sequences are chained with delayed Invoke calls.
 */
using UnityEngine;

public class EnemySoundController : MonoBehaviour {

	public AudioClip Ak47Shoot;
	public AudioClip Ak47clipin;
	public AudioClip M4a1Shoot;
	public AudioClip M4a1clipin;
	public AudioClip M4a1clipout;
	private AudioSource source;



    public bool IsWeakenVoice()
    {
        // With more than two enemies, Random.Range(1, 6) yields 1 to 5 and only 2 lets the sound
        // through, so about four in five sounds are dropped. With two or fewer enemies nothing is
        // dropped.
        if (EnemyManager.EnemyNumbers > 2)
        {
            int i = Random.Range(1, 6);
            if (i == 2)
                return false;
            return true;
        }
        return false;
    }

	// Use this for initialization
	void Start () {
		source = gameObject.AddComponent("AudioSource") as AudioSource;
		source.loop = false;
		source.playOnAwake = false;
		source.volume = 1.0f;
		source.rolloffMode = AudioRolloffMode.Linear;
	}

	public void AK47ShootSound()
	{
		if(!Data.ShenyinKai)
            return;
        if (IsWeakenVoice())
            return;
		// A shot restarts only if the source is idle or past 0.11 seconds into its clip, so rapid
		// calls don't cut each sound off at its start.
		if (!source.isPlaying || source.time > 0.11)
		{
			source.clip = Ak47Shoot;
			source.Play();

		}
	}
	
	public void AK47ReloadSound()
	{
		if(!Data.ShenyinKai)
            return;
        if (IsWeakenVoice())
            return;
		source.clip = Ak47Shoot;
		source.Play();
		Invoke("AK47ClipIn", 1.7f);
	}
	
	private void AK47ClipIn()
	{
        if(!Data.ShenyinKai)
            return;
        if (IsWeakenVoice())
            return;
        source.clip = Ak47clipin;
        source.Play();
	}
	
	public void M4a1ShootSound()
	{
        if(!Data.ShenyinKai)
            return;
        if (IsWeakenVoice())
            return;
		if (!source.isPlaying || source.time > 0.11)
		{
			source.clip = M4a1Shoot;
			source.Play();
		}
	}

	public void M4a1ReloadSound()
	{
		// Does no checks itself. Clip-out plays after 0.5 s and clip-in 1.3 s after that, and each
		// step checks the conditions on its own.
		Invoke("M4a1ClipOut", 0.5f);
	}
	
	private void M4a1ClipOut()
	{
        if(!Data.ShenyinKai)
            return;
        if (IsWeakenVoice())
            return;
		source.clip = M4a1clipout;
		source.Play();
		Invoke("M4a1ClipIn", 1.3f);
	}
	
	private void M4a1ClipIn()
	{
        if(!Data.ShenyinKai)
            return;
        if (IsWeakenVoice())
            return;
		source.clip = M4a1clipin;
		source.Play(); 
	}
}

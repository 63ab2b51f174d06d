/*
 * Plays the held weapon's legacy Animation clips and blocks firing while they run. Methods that
 * set canAttack to false are released by Update, which sends setShoot true upwards once no clip is
 * playing. Weapon 11 runs a pull-pin, throw and deploy sequence instead of shooting. Weapon 2
 * reloads shell by shell.
 */
using UnityEngine;

public class GunAnimation : MonoBehaviour {
	
	private bool canAttack = true;
	
	// Use this for initialization
	void Awake () {
		animation.Stop();
	}
	
	// Update is called once per frame
	void Update () {
		
		if (!canAttack && !animation.isPlaying)
		{
			canAttack = true;
			gameObject.SendMessageUpwards("setShoot", true);
		}
	}
	
	public void idle()
	{
		animation.CrossFade("idle");
	}
	
	public void reload()
	{
		if (Data.ShiYongQiang == 11)
		{
			canAttack = false;
		}
		else if(Data.ShiYongQiang == 2)
		{
			// canAttack stays true during the shell inserts. The draw invoked at 2.5 s sets it
			// false, so setShoot is sent only after the draw clip ends.
			canAttack= true;
			StartReload();
			Invoke ("InsertShell", 0.5f);
			Invoke ("InsertShell", 1);
			Invoke ("InsertShell", 1.5f);
			Invoke ("InsertShell", 2);
			Invoke ("draw", 2.5f);

        }
		else
		{
			canAttack = false;
			animation.Play("reload");
		}
	}
	
	public void draw()
	{
		if (Data.ShiYongQiang == 11)
		{
			DeployBomb();
			return;
		}

        canAttack = false;
        // Checks the component's default clip, not the one now playing; canAttack is already false
        // when this returns.
        if (animation.clip.name.Equals("deploy"))
        {
            return;
        }
		animation.Play("draw");
		if (Data.ShiYongQiang == 2)
		{
			SendMessageUpwards("BoltpullSound", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public void shoot1()
	{
		if (Data.ShiYongQiang == 11)
		{
			PullinBomb();
			return;
		}

		canAttack = false;
		animation.Stop();
		// Plays at normal speed.
		animation["shoot1"].speed = 1.0f;
		animation.Play("shoot1");
	}
	
	public void shootFast()
	{
		// Leaves canAttack untouched, so it never leads Update to send setShoot.
		animation["shootfast"].speed = 2.5f;
		animation.Play("shootfast");
	}
	
	public void shootEmpty()
	{
		animation.Stop();
		animation.Play("shoot_empty");
	}
	
	private void PullinBomb()
	{
		animation["pullpin"].speed = 1.5f;
		animation.CrossFade("pullpin");
		Invoke("throwBomb", 1.2f);
	}
	
	private void throwBomb()
	{
		animation["throw"].speed = 1.5f;
		animation.CrossFade("throw");
		Invoke("DeployBomb", 0.5f);
	}
	
	private void DeployBomb()
	{
		canAttack = false;
        if (animation.clip.name.Equals("draw"))
        {
            return;
        }
		animation.CrossFade("deploy");

        
	}
	
	private void StartReload()
	{
		animation.Play("start_reload");
	}
	private void InsertShell()
	{
		animation["insert"].speed = 2.0f;
		animation.Play("insert");
		SendMessageUpwards("InsertshellSound");
	}


}

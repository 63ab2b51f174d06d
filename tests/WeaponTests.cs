/*
 * Checks gun animations, enemy gun sounds and the mine by stepping simulated time and looking at
 * what is playing at set moments. Each test first loads level 3. Data.ShiYongQiang picks the
 * weapon: 0 by default, 2 for the shell-by-shell reload and 11 for the grenade.
 * EnemyManager.EnemyNumbers controls whether enemy sounds are thinned out. The mine tests send
 * trigger messages to the mine directly with the player's collider. They check the dismantle
 * slider and the countdown explosion, which pushes nearby bodies away.
 */
using UnityEngine;
using Xunit;

public class WeaponTests
{
	/// <summary>
	/// xUnit creates a new class instance for each test, so each test gets a freshly loaded level.
	/// </summary>
	Scene scene = Play.Load(3);

	Player Player { get { return scene.player.GetComponent<Player>(); } }
	Animation Gun { get { return scene.gun.GetComponent<Animation>(); } }

	[Fact]
	public void PlainReloadBlocksShootingUntilItsClipEnds()
	{
		Player.canShoot = false;
		scene.gun.GetComponent<GunAnimation>().reload();
		// The reload clip is still playing after 0.35 s and blocks shooting. Shooting is allowed
		// again by 0.45 s.
		Play.Run(0.35f);
		Assert.True(Gun.IsPlaying("reload"));
		Assert.False(Player.canShoot);
		Play.Run(0.1f);
		Assert.True(Player.canShoot);
	}

	[Fact]
	public void FastShotPlaysAtTwoAndAHalfTimesTheSpeed()
	{
		scene.gun.GetComponent<GunAnimation>().shootFast();
		// The fast shot is still playing at 0.1 s and has finished by 0.2 s.
		Play.Run(0.1f);
		Assert.True(Gun.IsPlaying("shootfast"));
		Play.Run(0.1f);
		Assert.False(Gun.isPlaying);
	}

	[Fact]
	public void ShellGunReloadInsertsFourShellsThenDraws()
	{
		Data.ShiYongQiang = 2;
		AudioSource source = scene.player.GetComponent<AudioSource>();
		scene.gun.GetComponent<GunAnimation>().reload();
		Assert.True(Gun.IsPlaying("start_reload"));
		// Each insert lasts about 0.5 s and restarts the insert-shell clip from the start, so its
		// time is under 0.05 s. After the fourth insert the gun draws with the bolt-pull clip.
		for (int shell = 1; shell <= 4; shell++)
		{
			Play.Run(0.5f);
			Assert.True(Gun.IsPlaying("insert"));
			Assert.Same(Player.InsertshellClip, source.clip);
			Assert.True(source.time < 0.05f);
		}
		Play.Run(0.5f);
		Assert.True(Gun.IsPlaying("draw"));
		Assert.Same(Player.BoltpullClip, source.clip);
	}

	[Fact]
	public void GrenadePullsThePinThrowsAndDeploys()
	{
		Data.ShiYongQiang = 11;
		Player.canShoot = false;
		scene.gun.GetComponent<GunAnimation>().shoot1();
		Assert.True(Gun.IsPlaying("pullpin"));
		// The pin pull lasts up to 1.2 s and the throw up to 0.5 s. Shooting returns after about
		// 2.15 s in total.
		Play.Run(1.2f);
		Assert.True(Gun.IsPlaying("throw"));
		Play.Run(0.5f);
		Assert.True(Gun.IsPlaying("deploy"));
		Assert.False(Player.canShoot);
		Play.Run(0.45f);
		Assert.True(Player.canShoot);
	}

	[Fact]
	public void EnemyGunSoundsPlayInSequenceAndOnlyWithSoundOn()
	{
		EnemyManager.instance.CreateEnemy();
		Play.Run(1.05f);
		// EnemyNumbers is held at 1 so IsWeakenVoice never skips a sound in this sequence.
		EnemyManager.EnemyNumbers = 1;
		EnemySoundController sound = Play.Enemies()[0].GetComponent<EnemySoundController>();
		AudioSource source = Play.Enemies()[0].GetComponent<AudioSource>();

		sound.AK47ShootSound();
		Assert.Same(sound.Ak47Shoot, source.clip);
		Assert.True(source.isPlaying);

		sound.M4a1ReloadSound();
		// The clip-out sound begins between 0.45 s and 0.55 s after the reload call. The clip-in
		// sound follows by 1.3 s after that.
		Play.Run(0.45f);
		Assert.Same(sound.Ak47Shoot, source.clip);
		Play.Run(0.1f);
		Assert.Same(sound.M4a1clipout, source.clip);
		Play.Run(1.3f);
		Assert.Same(sound.M4a1clipin, source.clip);

		Play.Run(1);
		// With Data.ShenyinKai false, neither sound call leaves the source playing.
		Data.ShenyinKai = false;
		sound.AK47ShootSound();
		sound.M4a1ReloadSound();
		Play.Run(2);
		Assert.False(source.isPlaying);
	}

	[Fact]
	public void EnemySoundsThinOutWithMoreThanTwoEnemies()
	{
		EnemySoundController sound = new EnemySoundController();
		// With 2 enemies no sound is thinned. With 3, between 50 and 150 of 500 calls are heard,
		// roughly 10–30%.
		EnemyManager.EnemyNumbers = 2;
		for (int i = 0; i < 50; i++)
			Assert.False(sound.IsWeakenVoice());
		EnemyManager.EnemyNumbers = 3;
		int heard = 0;
		for (int i = 0; i < 500; i++)
			if (!sound.IsWeakenVoice())
				heard++;
		Assert.InRange(heard, 50, 150);
	}

	[Fact]
	public void StandingOnTheMineDismantlesItAndLeavingResets()
	{
		Collider body = scene.player.GetComponent<Collider>();
		UISlider slider = UIGameIn.instance.MineDesmantle.GetComponent<UISlider>();
		scene.mine.SendMessage("OnTriggerEnter", body);
		// Two seconds of standing fill about half the slider, so a full dismantle takes about 4 s.
		Play.Run(2);
		scene.mine.SendMessage("OnTriggerStay", body);
		Assert.InRange(slider.value, 0.49f, 0.51f);
		scene.mine.SendMessage("OnTriggerExit", body);
		Assert.Equal(0, slider.value);
		Assert.False(UIGameIn.instance.MineDesmantle.activeSelf);

		scene.mine.SendMessage("OnTriggerEnter", body);
		// 121 frames at 1/30 s is just over 4 s, enough to fill the slider and win.
		for (int frame = 0; frame < 121; frame++)
		{
			Engine.Frame(1 / 30f);
			scene.mine.SendMessage("OnTriggerStay", body, SendMessageOptions.DontRequireReceiver);
		}
		Assert.True(slider.value >= 1);
		Assert.Equal("Mission Complete", UIGameOver._instance.ResultLabel.text);
		Assert.False(scene.mine.activeSelf);
	}

	[Fact]
	public void MineExplodesWhenTheCountdownEnds()
	{
		EnemyManager.instance.CreateEnemy();
		Play.Run(1.05f);
		GameObject near = Play.Enemies()[0], far = Play.Enemies()[1];
		// The enemy at 3 units is killed and thrown outward, while the one at 6 survives. The
		// player at 4 units is killed and pushed along +z.
		near.transform.position = scene.mine.transform.position + new Vector3(3, 0, 0);
		far.transform.position = scene.mine.transform.position + new Vector3(6, 0, 0);
		scene.player.transform.position = scene.mine.transform.position + new Vector3(0, 0, 4);

		// The countdown ends between 27 s and 29 s after loading, so the player still has full
		// life at 27 s.
		Play.Run(27);
		Assert.Equal(100, Player.CurLifeValue);
		Play.Run(2);
		Assert.Equal("GangstersDeath", near.tag);
		Assert.True(near.rigidbody.velocity.x > 0 && near.rigidbody.velocity.y > 0);
		Assert.Equal("Gangsters", far.tag);
		Assert.Equal(0, Player.CurLifeValue);
		Assert.True(scene.player.rigidbody.velocity.z > 0);
		Assert.Equal("Mission Failed", UIGameOver._instance.ResultLabel.text);
	}
}

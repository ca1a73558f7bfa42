/*
 * Each test puts one script on a fresh object, advances the frame loop with Frames and then checks
 * through GameObject.Find, relying on it to skip removed and inactive objects. The expected
 * numbers assume 60 frames per second of game time.
 */
using UnityEngine;
using Xunit;

// The effect and helper scripts, run through the stand-in engine's frame loop.
public class EngineTests : Run
{
	[Fact]
	public void TimeLife_removes_its_object_once_its_time_has_passed()
	{
		new GameObject("Pop").AddComponent<TimeLife>()._timeLife = 0.5f;
		// Life is 0.5 s: 25 frames (about 0.42 s) must leave the object, and 35 (about 0.58 s)
		// must have removed it.
		Frames(25);
		Assert.NotNull(GameObject.Find("Pop"));
		Frames(10);
		Assert.Null(GameObject.Find("Pop"));
	}

	[Fact]
	public void Module_MoveUp_moves_its_object_up_by_speed_times_time()
	{
		var text = new GameObject("Pop");
		text.transform.position = new Vector3(1, 2, 3);
		text.AddComponent<Module_MoveUp>()._speed = 3;
		// One second at speed 3 should take y from 2 to 5 and leave x alone; y is compared to
		// three decimals because the per-frame steps add float error.
		Frames(60);
		Assert.Equal(1, text.transform.position.x);
		Assert.Equal(5, text.transform.position.y, 3);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void CFX_AutoDestructShuriken_removes_or_only_deactivates_its_object_once_the_particles_are_done(bool onlyDeactivate)
	{
		var effect = new GameObject("Effect");
		effect.AddComponent<ParticleSystem>().duration = 0.7f;
		effect.AddComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = onlyDeactivate;
		// Duration is 0.7 s: 40 frames (about 0.67 s) keep the object, and 80 (about 1.33 s) are
		// past it in both modes.
		Frames(40);
		Assert.NotNull(GameObject.Find("Effect"));
		Frames(40);
		Assert.Null(GameObject.Find("Effect"));
		// Reactivating brings a deactivated object back into Find, but not a removed one.
		effect.SetActive(true);
		Assert.Equal(onlyDeactivate, GameObject.Find("Effect") != null);
	}

	[Fact]
	public void CFX_ShurikenThreadFix_holds_emission_off_for_one_frame_then_plays_every_system()
	{
		var effect = new GameObject("Effect");
		var parent = effect.AddComponent<ParticleSystem>();
		var child = new GameObject("Sparks").AddComponent<ParticleSystem>();
		child.transform.parent = effect.transform;
		parent.duration = child.duration = 0.01f;
		effect.AddComponent<CFX_ShurikenThreadFix>();
		// The first frame must hold emission off on both systems; the second turns it on and
		// starts the child too.
		Frames(1);
		Assert.False(parent.enableEmission || child.enableEmission);
		Frames(1);
		Assert.True(parent.enableEmission && child.enableEmission);
		Assert.True(child.IsAlive(false));
	}

	[Fact]
	public void PS_OrderLayer_sets_the_particle_renderers_sorting_order()
	{
		var effect = new GameObject("Effect");
		effect.AddComponent<ParticleSystem>();
		var renderer = effect.AddComponent<Renderer>();
		effect.AddComponent<PS_OrderLayer>().orderLayer = 7;
		Frames(1);
		Assert.Equal(7, renderer.sortingOrder);
	}

	[Fact]
	public void Module_DontDetroy_keeps_its_object_across_loads_until_Gameplay()
	{
		// Empty scene builders, so LoadLevel has both scenes to open.
		Engine.Register("Menu", () => { });
		Engine.Register("Gameplay", () => { });
		new GameObject("Keeper").AddComponent<Module_DontDetroy>();
		new GameObject("Label");
		Frames(1);
		Application.LoadLevel("Menu");
		// The load takes effect within these frames; the marked Keeper survives Menu, and the
		// plain Label does not.
		Frames(2);
		Assert.NotNull(GameObject.Find("Keeper"));
		Assert.Null(GameObject.Find("Label"));
		Application.LoadLevel("Gameplay");
		Frames(2);
		Assert.Null(GameObject.Find("Keeper"));
	}

	[Fact]
	public void Destroy_Go_removes_its_object_when_the_animation_event_calls_it()
	{
		new GameObject("Flash").AddComponent<Destroy_Go>().Function_Destroy();
		Frames(1);
		Assert.Null(GameObject.Find("Flash"));
	}

	[Fact]
	public void Module_MusicSound_loops_the_soundtrack_outside_Gameplay_and_leaves_it_alone_there()
	{
		Engine.Register("Gameplay", () => { });
		// The prefab is a template; the test watches the AudioSource of the copy made by
		// Instantiate.
		var prefab = Engine.Prefab(new GameObject("A_Music"));
		prefab.AddComponent<AudioSource>();
		prefab.AddComponent<Module_MusicSound>()._SoundTrack = new AudioClip { name = "Soundtrack", length = 1 };
		var music = ((GameObject)Object.Instantiate(prefab)).GetComponent<AudioSource>();
		Frames(1);
		Assert.True(music.isPlaying && music.loop);
		music.Stop();
		Frames(1);
		Assert.True(music.isPlaying);
		// Two play lines: one at the start and one at the restart after Stop. Removing \r keeps
		// the check the same under Windows line ends.
		Assert.Equal("play Soundtrack\nplay Soundtrack\n", Output.Replace("\r", ""));
		Application.LoadLevel("Gameplay");
		Frames(1);
		music.Stop();
		Frames(1);
		Assert.False(music.isPlaying);
	}
}

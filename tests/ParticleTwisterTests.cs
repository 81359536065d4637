/*
 * Each test starts scene 0 fresh with saved preferences cleared, then drives it through
 * GameTests.Do text commands such as mouse moves, waits, emit, next and previous. The tests check
 * how the pointer follows the cursor, how Rotate turns in each update callback, how Timer loops or
 * stops, and how PerpetualParticleManager switches effects and counts particles.
 */
using BrateLor.ParticleTwister;
using UnityEngine;
using Xunit;

/// <summary>
/// The particle library on the pointer of scene 0.
/// </summary>
public class ParticleTwisterTests {
	public ParticleTwisterTests() {
		// Clearing saved preferences first keeps values stored by an earlier run from changing
		// what Scene0.Start sets up.
		PlayerPrefs.DeleteAll();
		Scene0.Start();
	}

	[Fact]
	public void ThePointerEasesTowardTheCursorAndSnapsWithLerpTimeZero() {
		Transform pointer = Scene0.player.transform;
		Vector3 corner = Camera.main.ScreenToWorldPoint(new Vector3(640, 480, 10));
		GameTests.Do("mouse 640 480", "wait 0.02");
		// After 0.02 s the pointer is expected one fifth of the way from the origin to the corner,
		// not on it.
		Assert.Equal(corner.x * 0.2f, pointer.position.x, 3);
		Assert.Equal(corner.y * 0.2f, pointer.position.y, 3);
		GameTests.Do("wait 1");
		Assert.Equal(corner.x, pointer.position.x, 3);
		// With lerpTime at 0 the pointer must land exactly on the cursor after one short wait.
		Scene0.player.GetComponent<MouseFollow>().lerpTime = 0;
		GameTests.Do("mouse 0 0", "wait 0.02");
		Assert.Equal(Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 10)), pointer.position);
	}

	[Theory]
	[InlineData(UpdateCallback.update)]
	[InlineData(UpdateCallback.fixedUpdate)]
	[InlineData(UpdateCallback.lateUpdate)]
	public void RotateTurnsOnceAFrameInItsChosenCallback(UpdateCallback callback) {
		BrateLor.ParticleTwister.Rotate rotate = Scene0.player.transform.GetChild(0).GetComponent<BrateLor.ParticleTwister.Rotate>();
		rotate.rotation = new Vector3(1, 2, 3);
		rotate.updateCallback = callback;
		Vector3 before = rotate.transform.localEulerAngles;
		GameTests.Do("wait 0.1");
		// A difference of (5, 10, 15) is five times (1, 2, 3), so each callback is expected to run
		// five times in 0.1 s.
		Assert.Equal(new Vector3(5, 10, 15), rotate.transform.localEulerAngles - before);
	}

	[Fact]
	public void TimerLoopsOrStopsWhenComplete() {
		Timer looping = new Timer { target = 0.05f };
		// With target 0.05 the first two updates do not fire and the third does, after which a
		// looping timer resets time to 0.
		Assert.False(looping.update() || looping.update());
		Assert.True(looping.update());
		Assert.Equal(0, looping.time);
		looping.setToComplete();
		Assert.True(looping.update());
		Assert.False(looping.complete);

		Timer once = new Timer { target = 0.05f, loop = false };
		once.setToComplete();
		// A non-looping timer that is already complete does not fire again and keeps time at its
		// target.
		Assert.False(once.update());
		Assert.Equal(0.05f, once.time);
		once.reset();
		Assert.False(once.update() || once.update());
		Assert.True(once.update());
		Assert.True(once.complete);
		Assert.Equal(0.05f, once.time);
	}

	[Fact]
	public void OneEffectIsShownNextAndPreviousWrapAndOnlyItsParticlesCount() {
		PerpetualParticleManager effects = Scene0.player.GetComponent<PerpetualParticleManager>();
		Assert.EndsWith("effect black: 3 particles", GameTests.Do("emit 3"));
		Assert.EndsWith("effect blue: 5 particles", GameTests.Do("next", "emit 5"));
		Assert.False(effects.particlePrefabs[0].gameObject.activeSelf);
		Assert.EndsWith("effect black: 3 particles", GameTests.Do("next"));
		Assert.False(effects.particlePrefabs[1].gameObject.activeSelf);
		Assert.EndsWith("effect blue: 5 particles", GameTests.Do("previous"));
		ParticleManager all = new GameObject("all").AddComponent<ParticleManager>();
		all.particlePrefabs = effects.particlePrefabs;
		// 3 + 5 = 8, so the count includes the inactive effect's particles as well as the shown
		// one's.
		Assert.Equal(8, all.getParticleCount());
	}
}

using System.Linq;
using UnityEngine;
using Xunit;

// The engine's stand-in is static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game's jobs in scene 0 as the example builds it, driven through the pointer's commands.
/// </summary>
public class GameTests {
	public GameTests() {
		PlayerPrefs.DeleteAll();
		Scene0.Start();
	}

	internal static string Do(params string[] commands) {
		string line = null;
		foreach (string command in commands)
			line = Scene0.Command(command);
		return line;
	}

	static GameObject Preview(int slot) {
		Transform holder = Manager.Instance.lista.transform.GetChild(slot);
		return holder.childCount > 0 ? holder.GetChild(0).gameObject : null;
	}

	static int Previews() {
		return Enumerable.Range(0, 5).Count(slot => Preview(slot) != null);
	}

	static Simbol[] OnSphere() {
		return Object.FindObjectsOfType<Simbol>().Where(s => s.transform.parent == null).ToArray();
	}

	// Rests on the current symbol until the list is empty, waiting out each one's shrinking.
	static void MarkAll() {
		for (int i = 0; i < 10 && Preview(0) != null; i++)
			Do("rest " + Preview(0).name + " 1.5", "wait 2");
	}

	static void Lose() {
		Do("rest StartGame 3", "wait 45");
	}

	[Fact]
	public void LaunchStartsTheWebcamAndShowsTheMenu() {
		Assert.True(WebCam.Instance.webcamTexture.isPlaying);
		Assert.Same(WebCam.Instance.webcamTexture, WebCam.Instance.GetComponent<Renderer>().material.mainTexture);
		Assert.True(Manager.Instance.menu.activeSelf);
		Assert.False(Manager.Instance.lista.activeSelf);
	}

	[Fact]
	public void ContinueBeginsTheLevelAtOnceAndIsUsedUp() {
		PlayerPrefs.SetInt("level", 1);
		PlayerPrefs.SetInt("continue", 1);
		Scene0.Start();
		Assert.Equal(3, Previews());
		Assert.False(Manager.Instance.menu.activeSelf);
		Assert.False(PlayerPrefs.HasKey("continue"));
	}

	[Fact]
	public void RestingOnStartGameBeginsTheStoredLevelAndLeavingEarlyDoesNothing() {
		Do("rest StartGame 2");
		Assert.False(Manager.Instance.lista.activeSelf);
		Do("rest StartGame 3", "wait 1");
		Manager manager = Manager.Instance;
		Assert.Equal(2, Previews());
		Assert.Equal(2, OnSphere().Length);
		foreach (Simbol simbol in OnSphere()) {
			Vector3 p = simbol.transform.position, forward = simbol.transform.forward;
			Assert.Equal(2500, p.x * p.x + p.y * p.y + p.z * p.z, 1);
			Assert.Equal(-50, p.x * forward.x + p.y * forward.y + p.z * forward.z, 2);
		}
		Assert.True(manager.health.activeSelf && manager.darkHole.activeSelf);
		float ticks = manager.black.startSize - 1;
		Assert.True(ticks > 0);
		Assert.Equal(manager.black.startSize, manager.blue.startSize);
		Assert.Equal(ticks * 500 / 3500, manager.healthBar.offsetMin.x, 3);
	}

	[Fact]
	public void SelectLevelAndBackSwapTheMenus() {
		GameObject menu = Manager.Instance.menu, selectLevel = Object.FindObjectsOfType<SelectLevel>()[0].selectLevel;
		Do("rest SelectLevel 2.5");
		Assert.True(selectLevel.activeSelf);
		Assert.False(menu.activeSelf);
		Do("rest Back 2.5");
		Assert.False(selectLevel.activeSelf);
		Assert.True(menu.activeSelf);
	}

	[Fact]
	public void OnlyAnUnlockedLevelButtonBeginsItsLevel() {
		PlayerPrefs.SetInt("0-1", 1);
		Do("rest SelectLevel 2.5", "rest Level2 4.5");
		Assert.False(Manager.Instance.lista.activeSelf);
		Do("rest Level1 4.5");
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
		Assert.Equal("0-1", PlayerPrefs.GetString("levelName"));
		Assert.Equal(3, Previews());
		Assert.Empty(Object.FindObjectsOfType<LevelButton>());
	}

	[Fact]
	public void OnlyTheCurrentSymbolIsMarkedAndThePreviewsSlide() {
		PlayerPrefs.SetInt("level", 9);
		Do("rest StartGame 3");
		GameObject[] before = Enumerable.Range(0, 5).Select(Preview).ToArray();
		Do("rest " + OnSphere().First(s => s.gameObject.name != before[0].name).gameObject.name + " 1.5", "wait 2");
		Assert.Equal(before, Enumerable.Range(0, 5).Select(Preview));
		Simbol marked = OnSphere().First(s => s.gameObject.name == before[0].name);
		Do("rest " + before[0].name + " 1.5", "wait 2");
		Assert.Equal(before.Skip(1), Enumerable.Range(0, 4).Select(Preview));
		Assert.DoesNotContain(Preview(4), before);
		Assert.True(Preview(4) != null && marked == null && before[0] == null);
		Assert.Equal(9, OnSphere().Length);
		// With no time the symbol takes the scale at once and stays; only its Mover2 goes.
		Simbol kept = OnSphere()[0];
		kept.GetComponent<Mover2>().mover(0, new Vector3(2, 2, 2));
		Do("wait 1");
		Assert.True(kept != null && kept.GetComponent<Mover2>() == null);
		Assert.Equal(new Vector3(2, 2, 2), kept.transform.localScale);
	}

	[Fact]
	public void MarkingTheLastSymbolWinsStopsTheCountdownAndUnlocksTheLevel() {
		Do("rest StartGame 3");
		MarkAll();
		Manager manager = Manager.Instance;
		Assert.True(manager.winMenu.activeSelf && manager.winMessage.activeSelf);
		Assert.False(manager.health.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
		Do("wait 45");
		Assert.False(manager.hole.looseMenu.activeSelf);
		Do("rest SelectLevel 2.5", "rest Level0 4.5");
		Assert.Equal(2, Previews());
	}

	[Fact]
	public void WhenTheCountdownRunsOutTheHoleSwallowsTheScene() {
		Lose();
		DarkHole hole = Manager.Instance.hole;
		Assert.Empty(Object.FindObjectsOfType<Simbol>());
		Assert.All(hole.planes, plane => Assert.True(plane.activeSelf));
		Assert.Equal(61, hole.transform.localScale.z, 2);
		Assert.Equal(110, hole.webcam.transform.position.z, 2);
		Assert.True(hole.looseMessage.activeSelf && hole.looseMenu.activeSelf);
	}

	[Fact]
	public void NextLevelBeginsTheFollowingLevelAndAfterTheLastStartsOver() {
		Do("rest StartGame 3");
		MarkAll();
		Do("rest NextLevel 2.5");
		Assert.Equal(3, Previews());
		PlayerPrefs.SetInt("level", 9);
		Scene0.Start();
		Do("rest StartGame 3");
		MarkAll();
		Do("rest NextLevel 2.5");
		Assert.False(PlayerPrefs.HasKey("level"));
		Do("rest StartGame 3");
		Assert.Equal(2, Previews());
	}

	[Fact]
	public void RetryAfterALossBeginsTheSameLevel() {
		PlayerPrefs.SetInt("level", 1);
		Lose();
		Do("rest Retry 2.5");
		Assert.Equal(3, Previews());
		Assert.False(PlayerPrefs.HasKey("continue"));
	}

	[Fact]
	public void ExitGameStopsTheWebcamAndShowsTheMenuAgain() {
		Lose();
		WebCamTexture webcam = WebCam.Instance.webcamTexture;
		PlayerPrefs.SetInt("continue", 1);
		Do("rest ExitGame 5.5");
		Assert.False(webcam.isPlaying);
		Assert.True(Manager.Instance.menu.activeSelf);
		Assert.False(Manager.Instance.lista.activeSelf);
	}

	[Fact]
	public void ExitStopsTheWebcamAndQuits() {
		bool quit = false;
		Application.quitting += () => quit = true;
		Do("rest Exit 5.5");
		Assert.True(quit);
		Assert.False(WebCam.Instance.webcamTexture.isPlaying);
	}

	[Fact]
	public void SymbolsSpinAndPreviewsDoNot() {
		Do("rest StartGame 3");
		Transform model = OnSphere()[0].transform.GetChild(0), preview = Preview(0).transform.GetChild(0);
		float turned = model.localEulerAngles.y;
		Do("wait 1");
		Assert.Equal(turned + 50, model.localEulerAngles.y, 3);
		Assert.Equal(0, preview.localEulerAngles.y);
	}

	[Fact]
	public void NewGameDoesNothing() {
		Do("rest NewGame 5.5");
		Assert.True(Manager.Instance.menu.activeSelf);
		Assert.False(Manager.Instance.lista.activeSelf);
	}
}

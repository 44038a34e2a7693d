/*
 * Plays the game through Program.Start and Program.Do commands ("wait", "tap", "key") and checks
 * both the printed lines, such as "scene: X" and "sound: Y", and the state of the game's objects.
 * Each test instance gives PlayerPrefs a new file, sends console output into a buffer and starts
 * the game, so every test begins at Splash with empty progress. Play returns only the text its own
 * commands printed, Open jumps straight to a scene, and Shown reads what a named object displays.
 * Scenes, time scale and the controllers' instance fields are shared by the whole process, which
 * is why the tests run one at a time.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one world per process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game at Splash with progress of its own and plays it with the start's commands.
public class GameTests {
	/// <summary>
	/// Holds every line printed during the test; Play reads slices of it by length instead of
	/// clearing it.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public GameTests() {
		// A new GUID-named file per test means no test reads progress that another one saved.
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
		// Redirected before Program.Start so that whatever the first start prints also lands in
		// the buffer.
		Console.SetOut(output);
		Program.Start();
	}

	// Runs the commands and returns what they printed.
	string Play(params string[] commands) {
		// Length before the commands run; if 40 characters were already printed and the commands
		// add 25, Substring(40) returns just those 25.
		int from = output.GetStringBuilder().Length;
		foreach (string command in commands) Program.Do(command);
		return output.ToString().Substring(from);
	}

	// Goes to a scene after Splash's first frame, as MapController.Load does for a level, and runs
	// the scene's first frame.
	void Open(string scene) {
		Play("wait 0.02");
		// scene[5] is the character after "Level", so "Level2" gives '2' - '0' = 2; only one digit
		// is read.
		if (scene.StartsWith("Level")) DbController.currentLevel = scene[5] - '0';
		Application.LoadLevel(scene);
		Play("wait 0.03");
	}

	static string Shown(string name) {
		GameObject go = GameObject.Find(name);
		// A missing object yields null rather than throwing.
		if (go == null) return null;
		TextMesh text = go.GetComponent<TextMesh>();
		exSpriteFont font = go.GetComponent<exSpriteFont>();
		// A TextMesh is preferred, then an exSpriteFont, and otherwise the name of the renderer's
		// texture, which is how images such as "lock" or "darkStar" are told apart.
		return text != null ? text.text : font != null ? font.text : go.renderer.material.mainTexture.name;
	}

	[Fact]
	public void Splash_and_story_run_to_home_by_waiting() {
		// 4.2 s is enough to reach Story but not Home; another 12.5 s plays the story to Home.
		string splash = Play("wait 4.2");
		Assert.Contains("scene: Story", splash);
		Assert.DoesNotContain("scene: Home", splash);
		string story = Play("wait 12.5");
		Assert.Contains("sound: story2a", story);
		Assert.Contains("scene: Home", story);
	}

	[Fact]
	public void A_tap_skips_each_splash_and_the_story() {
		// The first tap leaves only splash1 and does not reach Story; the second tap, 0.3 s later,
		// does, and a tap on Pic then leaves the story.
		Assert.DoesNotContain("scene: Story", Play("wait 0.6", "tap Skip", "wait 0.4"));
		Assert.Null(GameObject.Find("splash1"));
		Assert.Contains("scene: Story", Play("wait 0.3", "tap Skip", "wait 0.4"));
		Assert.Contains("scene: Home", Play("tap Pic", "wait 0.1"));
	}

	[Fact]
	public void Home_pages_lead_to_the_map_and_back() {
		Open("Home");
		Play("tap how", "wait 0.3");
		Assert.Equal("how1", Shown("how1"));
		Play("tap how1");
		Assert.Null(GameObject.Find("how1"));
		Assert.Equal("how2", Shown("how2"));
		Play("tap how2");
		Assert.Null(GameObject.Find("howtoplay"));
		Assert.Contains("scene: Map", Play("tap play", "wait 0.3"));
		Assert.Contains("scene: Home", Play("tap back", "wait 0.5"));
		Assert.NotNull(GameObject.Find("Audio"));
	}

	[Fact]
	public void Quit_on_home_and_escape_in_a_level_end_the_game() {
		Open("Home");
		// Do returns true while the game keeps running; the quit shows up on the next wait, and
		// Start then begins a new game in the same process.
		Assert.True(Program.Do("tap quit"));
		Assert.False(Program.Do("wait 0.3"));
		Program.Start();
		Open("Level1");
		Assert.False(Program.Do("key escape"));
	}

	[Fact]
	public void Map_opens_only_unlocked_levels_and_loads_the_chosen_one() {
		Open("Map");
		// With empty progress only Level0 is open; tapping the locked Level1 plays a sound but
		// opens no popup.
		Assert.Equal("check", Shown("Level0"));
		Assert.Equal("lock", Shown("Level1"));
		Assert.Contains("sound: button", Play("tap Level1"));
		Assert.Null(GameObject.Find("playBtn"));
		Play("tap Level0");
		Assert.Equal("Level 1", Shown("levelText"));
		Assert.Equal("Score : 0", Shown("scoreText"));
		Assert.Equal("darkStar", Shown("Star1"));
		Play("tap transisiPopUp");
		Assert.Null(GameObject.Find("playBtn"));
		// The transition to the level takes longer than 2.9 s and shows bg1 meanwhile; 0.2 s more
		// loads it.
		Assert.DoesNotContain("scene: Level0", Play("tap Level0", "tap playBtn", "wait 2.9"));
		Assert.Equal("bg1", Shown("bg1"));
		Assert.Contains("scene: Level0", Play("wait 0.2"));
	}

	[Fact]
	public void A_level_counts_down_then_runs() {
		Open("Level1");
		string countdown = Play("wait 1.5");
		Assert.Equal("3", Shown("countdownText"));
		Assert.False(GUIController.instance.play);
		string start = Play("wait 2.6");
		// Splitting on "sound: count" gives one more piece than there are matches, so Length - 1
		// counts them: three beeps.
		Assert.Equal(3, (countdown + start).Split("sound: count").Length - 1);
		Assert.Contains("sound: bgm", start);
		Assert.True(GameObject.Find("Moko").animation.isPlaying);
		Play("wait 1");
		Assert.True(GameObject.Find("Ground").transform.position.x < -2);
		Assert.Equal("00:01", Shown("stopwatch"));
		Assert.True(GameObject.Find("line").transform.localScale.x < 1);
	}

	[Fact]
	public void Burgers_feed_the_bonus_and_their_effect_fades_away() {
		Open("Level1");
		Assert.Contains("sound: eat", Play("wait 4.5"));
		Assert.Equal("1", Shown("bonus"));
		GameObject effect = GameObject.Find("burgerEffect(Clone)");
		Light light = effect.transform.FindChild("light").gameObject.GetComponent<Light>();
		Play("wait 0.5");
		// Half a second after the burger the light is still fading, and by 1.1 s the effect object
		// is gone.
		Assert.InRange(light.intensity, 0.5f, 1.5f);
		Assert.Equal(1, effect.transform.GetChildCount());
		Play("wait 0.6");
		Assert.True(effect == null);
		Play("wait 5");
		// After the further 5 s the bonus has become one fireball and the gauge has dropped below
		// 25.
		Assert.Equal(1, GUIController.instance.fireBall);
		Assert.True(GUIController.instance.bonusGauge < 25);
	}

	[Fact]
	public void Trap1_takes_a_heart_and_slows_everything_for_a_while() {
		Open("Level2");
		Assert.Contains("sound: hit", Play("wait 5.4"));
		Assert.Equal(2, PlayerController.instance.heart);
		// The hit halves the speed from 9.4 to 4.7 and it comes back by 2.1 s.
		Assert.Equal(4.7f, GUIController.instance.playerSpeed);
		float x = GameObject.Find("Ground").transform.position.x;
		Play("wait 1");
		// The precision of 2 compares both values rounded to two decimals.
		Assert.Equal(-1.2f, GameObject.Find("Ground").transform.position.x - x, 2);
		Play("wait 1.1");
		Assert.Equal(9.4f, GUIController.instance.playerSpeed);
		Open("Level2");
		// With one heart left the same trap hit kills instead of only slowing.
		PlayerController.instance.heart = 1;
		Assert.Contains("sound: lose", Play("wait 5.4"));
		Assert.True(PlayerController.instance.dead);
	}

	[Fact]
	public void Trap3_without_a_fireball_kills_at_the_mouth_and_saves_nothing() {
		Open("Level2");
		// No fireball has been earned by 7 s, so tapping trap3 shoots nothing.
		Assert.DoesNotContain("sound: shoot", Play("wait 7", "tap trap3"));
		Assert.Null(GameObject.Find("FireBall(Clone)"));
		Assert.Contains("sound: lose", Play("wait 2"));
		Assert.True(PlayerController.instance.suddenDead);
		Assert.False(GUIController.instance.play);
		Assert.Equal("popUpDead", Shown("PopUp"));
		Assert.Contains("scene: Map", Play("tap back2", "wait 0.5"));
		// Dying saves no score for the level.
		Assert.Equal(0, PlayerPrefs.GetInt("levelScore3"));
	}

	[Fact]
	public void The_tutorials_pause_until_their_taps() {
		Open("Level0");
		Play("wait 4.5");
		Assert.True(PlayerController.instance.pause);
		Assert.Equal("tutorial1", Shown("tutorial1"));
		Play("tap tutorial1");
		Assert.False(PlayerController.instance.pause);
		Assert.Null(GameObject.Find("tutorial1"));
		Play("wait 2.2");
		// tutorial3 stops time entirely, while tutorial1 and tutorial2 set the player's pause
		// flag.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("tutorial3", Shown("tutorial3"));
		Play("tap tutorial3");
		Assert.Equal(1, Time.timeScale);
		Play("wait 2");
		Assert.True(PlayerController.instance.pause);
		Assert.Equal("tutorial2", Shown("tutorial2"));
		// Tapping trap3 answers tutorial2, clearing the pause and removing both the tutorial and
		// the trap.
		Play("tap trap3", "wait 0.3");
		Assert.False(PlayerController.instance.pause);
		Assert.Null(GameObject.Find("tutorial2"));
		Assert.Null(GameObject.Find("trap3"));
	}

	[Fact]
	public void Pause_freezes_the_level_until_resume_and_home_goes_to_the_map() {
		Open("Level1");
		Play("wait 5", "tap pauseBtn");
		Assert.Equal(0, Time.timeScale);
		float x = GameObject.Find("Ground").transform.position.x;
		Play("wait 1");
		// Exact equality holds because nothing moved while the time scale was 0.
		Assert.Equal(x, GameObject.Find("Ground").transform.position.x);
		Play("tap resume", "wait 0.5");
		Assert.True(GameObject.Find("Ground").transform.position.x < x);
		Assert.Contains("scene: Map", Play("tap pauseBtn", "tap home", "wait 0.1"));
		// Leaving through home restores the time scale to 1.
		Assert.Equal(1, Time.timeScale);
	}

	// Level1: 49 burgers, a fireball from the first 25 that must be shot at trap3 (a pause while it
	// flies loses nothing), then trap1.
	string PlayLevel1() {
		Open("Level1");
		// By 11.6 s a fireball is ready; pausing for 1 s while it flies and then resuming still
		// destroys trap3.
		string shot = Play("wait 11.6", "tap trap3", "tap pauseBtn", "wait 1", "tap resume", "wait 0.3");
		Assert.Contains("sound: shoot", shot);
		Assert.Null(GameObject.Find("trap3"));
		Assert.NotNull(GameObject.Find("trapEffect(Clone)"));
		Assert.Contains("sound: win", Play("wait 16"));
		return Shown("score");
	}

	[Fact]
	public void Finishing_saves_a_new_best_score_and_unlocks_the_next_level() {
		Assert.Equal("Score: 3950", PlayLevel1());
		Assert.Equal("lightStar", Shown("Star3"));
		Assert.False(GameObject.Find("Moko").animation.isPlaying);
		// The new best score is kept in memory at the level's index.
		Assert.Equal(3950, DbController.levelScore[1]);
		Assert.Contains("scene: Map", Play("tap back1", "wait 0.5"));
		Assert.Equal("check", Shown("Level2"));
		PlayerPrefs.path = PlayerPrefs.path;
		Assert.Equal(3, PlayerPrefs.GetInt("levelStar2"));
		Assert.Equal(1, PlayerPrefs.GetInt("levelStatus3"));
	}

	[Fact]
	public void Progress_starts_with_level_1_open_and_is_read_back_on_the_next_start() {
		Play("wait 0.02");
		// Only the first entry starts unlocked, and the file is written during the first frame.
		Assert.Equal(new[] { 1, 0, 0, 0 }, DbController.levelStatus);
		Assert.Contains("levelStatus2=0", File.ReadAllText(PlayerPrefs.path));
		// Rewrites the saved file with levels 1 and 2 open and a best of 9999, and restarts so it
		// is read back.
		File.WriteAllText(PlayerPrefs.path, "playing=1\nlevelStatus1=1\nlevelStatus2=1\nlevelScore2=9999\n");
		Program.Start();
		Open("Map");
		Assert.Equal("check", Shown("Level1"));
		Assert.Equal("Score: 3950", PlayLevel1());
		// 3950 is below the saved 9999, so the best stays, and the next entry stays locked in
		// memory.
		Assert.Equal(9999, DbController.levelScore[1]);
		Assert.Equal(0, DbController.levelStatus[2]);
	}

	[Fact]
	public void A_button_sends_its_message_after_release() {
		GameObject target = new GameObject("target");
		target.AddComponent<scri>();
		GameObject button = new GameObject("button");
		button.transform.localPosition = new Vector3(3, 3, -5);
		// A 1×1 box at (3, 3) that the tap at "button" has to hit.
		button.AddComponent<Collider>().size = new Vector3(1, 1, 0);
		_Button press = button.AddComponent<_Button>();
		press.cam = GameObject.Find("Camera").GetComponent<Camera>();
		press.targetObject = target;
		press.messageName = "ButtonFunction";
		press.targetScale = 0.5f;
		// One frame first, so the new components have started before the tap.
		Play("wait 0.02");
		Program.Do("tap button");
		// Pressing shrinks the button to targetScale; releasing restores it, and the message
		// arrives only some time later.
		Assert.Equal(0.5f, button.transform.localScale.x);
		Assert.DoesNotContain("Test", Play("wait 0.1"));
		Assert.Equal(1, button.transform.localScale.x);
		Assert.Contains("Test", Play("wait 0.3"));
		// SplashController1 on a new object reaches Story after one frame.
		new GameObject("splash").AddComponent<SplashController1>();
		Assert.Contains("scene: Story", Play("wait 0.02"));
	}
}

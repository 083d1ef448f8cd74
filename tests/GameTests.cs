/*
 * Drives the game end to end through Program.Handle, one typed line and one frame at a time, then
 * checks Engine.Objects, Engine.Log, saved PlayerPrefs and MainController's static score and hp.
 * xUnit builds a new GameTests for each test, so the constructor resets saved values and both
 * sound states first. Timings follow from whole frames: each line adds one frame, and "wait S"
 * adds round(S × 60) more.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The src/ singletons live for the whole run, so tests must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
  public GameTests() {
    Program.Register();
    // DeleteAll also rewrites PlayerPrefs.txt empty, so top scores from an earlier test or run do
    // not carry over.
    PlayerPrefs.DeleteAll();
    PlayerPrefsController.Instance.bgMusicState = AudioState.turnOn;
    PlayerPrefsController.Instance.soundEffectState = AudioState.turnOn;
    Engine.QuitCalled = false;
  }

  /// <summary>Typed lines, as the start takes them.</summary>
  static void Play(params string[] lines) {
    foreach (var line in lines) Program.Handle(line);
  }

  static GameObject Find(string name) {
    return Engine.Objects.Find(o => o.name == name);
  }

  static string Text(string name) {
    return Find(name).GetComponent<tk2dTextMesh>().text;
  }

  static string Sprite(string name) {
    return Find(name).GetComponent<tk2dBaseSprite>().spriteName;
  }

  static int Played(string clip, int fromLine) {
    // This counts both Play and PlayOneShot lines, since each prints " plays " followed by the
    // clip name.
    return Engine.Log.Skip(fromLine).Count(line => line.Contains(" plays " + clip));
  }

  static int[] TopThree() {
    return new[] { PlayerPrefs.GetInt("g12a"), PlayerPrefs.GetInt("g12b"), PlayerPrefs.GetInt("g12c") };
  }

  [Fact]
  public void AGuardInTheWindowScoresAndAMissCostsALife() {
    // The guard is sent 34 frames, about 0.567 s, after the attack: 1 frame from the attack's own
    // line, then 32 and 1 from the wait.
    Play("load GameScene", "Player2Attack", "wait 0.54", "Player1Attack");
    float stoppedAt = Find("knife").transform.rotation.eulerAngles.z;
    Play("wait 0.2");
    // The knife's angle holds over the next 0.2 s, so after the guard no tween is left turning it.
    Assert.Equal(stoppedAt, Find("knife").transform.rotation.eulerAngles.z);
    Assert.Equal(1, MainController.score);
    Assert.Equal("1", Text("score"));
    Assert.Equal(3, MainController.hp);

    Play("wait 1.1", "Player2Attack", "wait 0.7");
    Assert.Equal(2, MainController.hp);
    Assert.True(Find("blood").activeSelf);
    Assert.Equal("hp2", Sprite("bloodPicture"));
  }

  [Fact]
  public void TheThirdMissSavesTheTopThreeAndShowsThemAtTheEnd() {
    Play("load GameScene", "Player2Attack", "wait 0.54", "Player1Attack", "wait 1.3");
    for (int miss = 0; miss < 3; miss++) Play("Player2Attack", "wait 1.8");
    Assert.Equal("End", Application.loadedLevelName);
    Assert.Equal(new[] { 1, 0, 0 }, TopThree());
    Assert.Equal("1", Text("NowScore"));
    Assert.Equal("1\n0\n0", Text("TopScore"));
  }

  [Theory]
  [InlineData(11, 11, 10, 7)]
  [InlineData(8, 10, 8, 7)]
  [InlineData(5, 10, 7, 5)]
  [InlineData(3, 10, 7, 4)]
  public void AFinalScoreTakesItsPlaceInTheTopThree(int score, int first, int second, int third) {
    PlayerPrefs.SetInt("g12a", 10);
    PlayerPrefs.SetInt("g12b", 7);
    PlayerPrefs.SetInt("g12c", 4);
    Play("load GameScene");
    MainController.score = score;
    // Setting the statics skips play, and "wait 0" runs no frame in Run, only Handle's one. With
    // 10, 7, 4 saved, a score of 5 takes third place to give 10, 7, 5, while a score of 3 leaves
    // the list as it was.
    MainController.hp = 0;
    Play("wait 0");
    Assert.Equal(new[] { first, second, third }, TopThree());
  }

  [Fact]
  public void AGuardBeforeTheWindowScoresNothingAndLeavesNoSecondTry() {
    // The first guard comes 20 frames, about 0.333 s, after the attack; the second comes at 35
    // frames, close to the 34 that scored above, yet it is expected to count for nothing.
    Play("load GameScene", "Player2Attack", "wait 0.3", "Player1Attack", "wait 0.22", "Player1Attack", "wait 0.3");
    Assert.Equal(0, MainController.score);
    Assert.Equal(2, MainController.hp);
  }

  [Fact]
  public void ASecondSwingDuringASwingDoesNothing() {
    int from = Engine.Log.Count;
    // The second swing is sent 20 frames into the first, and only one EM_attack line is expected.
    Play("load GameScene", "Player2Attack", "wait 0.3", "Player2Attack");
    Assert.Equal(1, Played("EM_attack", from));
  }

  [Fact]
  public void ReturnMainMenuEventLoadsTheMainMenu() {
    Play("load GameScene", "ReturnMainMenuEvent");
    Assert.Equal("MainMenu", Application.loadedLevelName);
  }

  [Fact]
  public void SoundButtonsFlipAndSaveTheStates() {
    Play("load MainMenu", "BGM_ChangeEvent");
    Assert.Equal(AudioState.turnOff, PlayerPrefsController.Instance.bgMusicState);
    Assert.Equal(0, PlayerPrefs.GetInt("Game_BGMusicState"));
    Assert.Equal("bgm_off", Sprite("bgm_sprite"));
    Assert.Equal(0, BackgroundMusicController.Instance.audio.volume);

    // With music off and effects on, AllSound is expected to flip each state, turning music back
    // on and effects off.
    Play("AllSound_ChangeEvent");
    Assert.Equal(AudioState.turnOn, PlayerPrefsController.Instance.bgMusicState);
    Assert.Equal(AudioState.turnOff, PlayerPrefsController.Instance.soundEffectState);
  }

  [Fact]
  public void MusicKeepsItsTrackAndChangesForAnother() {
    Play("load MainMenu");
    int from = Engine.Log.Count;
    Play("load End", "load GameScene");
    // End hands over the same MenuMusic object that MainMenu started, so no new menu_music line is
    // expected.
    Assert.Equal(0, Played("menu_music", from));
    Assert.Equal(1, Played("game_music", from));
  }

  [Fact]
  public void EffectsOffMutesThemAndButtonAudioPlaysTheClick() {
    Play("load MainMenu", "SE_ChangeEvent");
    Assert.Equal(0, EffectMusicController.Instance.audio.volume);
    int from = Engine.Log.Count;
    Play("PlayButtonAudio");
    Assert.Equal(1, Played("button_click", from));
  }

  [Theory]
  [InlineData("0.1", true)]
  [InlineData("0.3", false)]
  public void EscapeTwiceWithinAFifthOfASecondQuits(string gap, bool quits) {
    // Each Escape is seen on the frame its line ends with, so the two are 8 frames apart (about
    // 0.133 s) for a 0.1 gap and 20 frames apart (about 0.333 s) for a 0.3 gap.
    Play("load MainMenu", "Escape", "wait " + gap, "Escape");
    Assert.Equal(quits, Engine.QuitCalled);
  }

  [Fact]
  public void ReviewStateTurnsOnAndStaysOn() {
    PlayerPrefsController.Instance.reviewState = ReviewState.Off;
    PlayerPrefsController.Instance.ChangeReviewState();
    PlayerPrefsController.Instance.ChangeReviewState();
    Assert.Equal(ReviewState.On, PlayerPrefsController.Instance.reviewState);
    Assert.Equal(1, PlayerPrefs.GetInt("Game_ReviewState"));
  }
}

// The start: plays Unity's part. It builds each scene's objects as the editor's scenes would hold
// them, runs frames, and passes typed lines in: "wait S", "Escape", "load NAME", or a button press
// sent to every live object.
using System;
using UnityEngine;

public static class Program {
  /// <summary>
  /// One clip object per track is made once for the whole run, so MainMenu and End both hand the
  /// music controller the same MenuMusic object.
  /// </summary>
  static readonly AudioClip MenuMusic = Clip("menu_music");
  static readonly AudioClip GameMusic = Clip("game_music");

  public static void Main() {
    // Scenes must be in the table first, because LoadLevel calls Engine.Scenes[name] and an
    // unknown name throws KeyNotFoundException.
    Register();
    Handle("load MainMenu");
    // The loop stops once a quit has been called or ReadLine gives null at the end of input.
    string line;
    while (!Engine.QuitCalled && (line = Console.ReadLine()) != null) Handle(line);
  }

  public static void Register() {
    Engine.Scenes["MainMenu"] = MainMenu;
    Engine.Scenes["GameScene"] = GameScene;
    Engine.Scenes["End"] = End;
  }

  /// <summary>One typed line, then one frame.</summary>
  public static void Handle(string line) {
    // A blank line leaves words[0] as "" and so only runs a frame; a wait or load with no second
    // word throws IndexOutOfRangeException.
    var words = line.Trim().Split(' ');
    if (words[0] == "wait") {
      // Run rounds seconds over the 1/60 s frame, so "wait 0.54" gives 32 frames and, with the
      // frame at the end of this method, 33.
      Engine.Run(float.Parse(words[1]));
    } else if (words[0] == "Escape") {
      // A press is seen by GetKeyDown only on the next frame, which is the frame this method ends
      // with.
      Engine.Press(KeyCode.Escape);
    } else if (words[0] == "load") {
      Application.LoadLevel(words[1]);
    } else if (words[0] != "") {
      bool received = false;
      // The snapshot lets a handler load a scene, which destroys and creates objects, without
      // breaking the loop; |= keeps sending to the remaining objects after the first receiver.
      foreach (var gameObject in Engine.Objects.ToArray()) received |= gameObject.SendMessage(words[0]);
      if (!received) Engine.Print(words[0] + " has no receiver");
    }
    Engine.Frame();
  }

  static GameObject Make(string name, string tag = "Untagged") {
    var gameObject = new GameObject(name);
    gameObject.tag = tag;
    return gameObject;
  }

  static void MainCamera() {
    Make("Main Camera", "MainCamera").AddComponent<Camera>();
  }

  static GameObject Button(string name) {
    var button = Make(name + "_button");
    var sprite = Make(name + "_sprite");
    // Parenting the sprite lets GetComponentInChildren on the button reach its tk2dSlicedSprite.
    sprite.transform.parent = button.transform;
    sprite.AddComponent<tk2dSlicedSprite>();
    return button;
  }

  static GameObject Text(string name, string tag) {
    var text = Make(name, tag);
    text.AddComponent<tk2dTextMesh>();
    // AddComponent runs Awake at once, so the tk2dTextMesh already exists when TextShow's Awake
    // runs.
    text.AddComponent<TextShow>();
    return text;
  }

  static AudioClip Clip(string name) {
    return new AudioClip { name = name };
  }

  public static void MainMenu() {
    MainCamera();
    // AddComponent has run SoundButton's Awake before these fields are set; its Start comes on the
    // next frame, after they are filled.
    var sound = Make("sound").AddComponent<SoundButton>();
    sound.BGM_Button = Button("bgm");
    sound.SE_Button = Button("se");
    sound.AllSound_Button = Button("all");
    sound.BGM_name_On = "bgm_on"; sound.BGM_name_Off = "bgm_off";
    sound.SE_name_On = "se_on"; sound.SE_name_Off = "se_off";
    sound.AllSound_name_On = "all_on"; sound.AllSound_name_Off = "all_off";
    Make("quit").AddComponent<quit>();
    BackgroundMusicController.Instance.Play(MenuMusic);
  }

  public static void GameScene() {
    MainCamera();
    var game = Make("game").AddComponent<MainController>();
    game.knife = Make("knife");
    // The knife starts at z 288, and an iTween RotateTo turns from whatever z the knife holds.
    game.knife.transform.rotation = Quaternion.Euler(0, 0, 288);
    game.arm1 = Make("arm1");
    game.arm1.SetActive(false);
    game.arm2 = Make("arm2");
    game.blood = Make("blood");
    game.blood.SetActive(false);
    game.bloodPicture = Make("bloodPicture");
    game.bloodPicture.AddComponent<tk2dSprite>();
    Text("score", "UpdateSocre");
    game.EM_attack = Clip("EM_attack");
    game.EM_guard = Clip("EM_guard");
    game.EM_die = Clip("EM_die");
    game.EM_click = Clip("EM_click");
    BackgroundMusicController.Instance.Play(GameMusic);
  }

  public static void End() {
    MainCamera();
    Text("NowScore", "NowScore");
    Text("TopScore", "TopScore");
    BackgroundMusicController.Instance.Play(MenuMusic);
  }
}

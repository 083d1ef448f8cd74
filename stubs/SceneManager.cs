// Stand-in for the scene-manager plug-in (the SM* types): a configuration carries only its name,
// and a screen is loaded as the scene of that name.
using UnityEngine;

public class SMSceneConfiguration {
  public string name;
}

public static class SMSceneConfigurationLoader {
  public static SMSceneConfiguration LoadActiveConfiguration(string name) {
    return new SMSceneConfiguration { name = name };
  }
}

public class SMLevelProgress {
  public SMLevelProgress(string configurationName) {}
}

public class SMSceneManager {
  readonly SMSceneConfiguration configuration;

  public SMSceneManager(SMSceneConfiguration configuration) {
    this.configuration = configuration;
  }

  public string ConfigurationName { get { return configuration.name; } }

  public SMLevelProgress LevelProgress { get; set; }

  public void LoadScreen(string screen) {
    Application.LoadLevel(screen);
  }
}

/*
 * Lazily creates one scene manager built from the active configuration named "Myconfig", with
 * level progress tracked under that configuration's name, and exposes it to scripts such as
 * MainController for loading screens.
 */
using UnityEngine;

public class SMGameEnvironment
{
    private static SMGameEnvironment instance;

    private SMSceneManager sceneManager;

    public SMGameEnvironment()
    {
        sceneManager = new SMSceneManager(SMSceneConfigurationLoader.LoadActiveConfiguration("Myconfig"));
        sceneManager.LevelProgress = new SMLevelProgress(sceneManager.ConfigurationName);
    }

    public static SMGameEnvironment Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new SMGameEnvironment();
            }


            return instance;
        }
    }

    public SMSceneManager SceneManager
    {
        get
        {
            return sceneManager;
        }
    }


}

// Stand-in of the Scene Manager plug-in's SMSceneManager, SMSceneConfigurationLoader,
// SMSceneConfiguration and SMLevelProgress (not the maker's code): only what the scripts call.
// LoadLevel loads the scene through UnityEngine.SceneManagement.SceneManager (no transition is
// played; TransitionPrefab is kept as given) and records it in the level progress.
using System.Collections.Generic;
using UnityEngine;

/// <summary>The scene flow configuration (the plug-in's asset): a name and the levels it lists.</summary>
public class SMSceneConfiguration
{
    public string Name { get; private set; }
    /// <summary>Level names, one a line, from Resources/&lt;name&gt;.txt when present; empty otherwise.</summary>
    public string[] Levels { get; private set; }
    public SMSceneConfiguration(string name, string[] levels) { Name = name; Levels = levels ?? new string[0]; }
}

public static class SMSceneConfigurationLoader
{
    public static SMSceneConfiguration LoadActiveConfiguration(string configurationName)
    {
        var levels = new List<string>();
        var text = Resources.Load(configurationName, typeof(TextAsset)) as TextAsset;
        if (text != null)
            foreach (var line in text.text.Split('\n'))
                if (line.Trim().Length > 0 && !line.TrimStart().StartsWith("#")) levels.Add(line.Trim());
        return new SMSceneConfiguration(configurationName, levels.ToArray());
    }
}

public class SMLevelProgress
{
    private readonly Dictionary<string, int> status = new Dictionary<string, int>();
    public string ConfigurationName { get; private set; }
    public string CurrentLevelId { get; set; }
    public string LastLevelId { get; set; }
    public bool HasPlayed { get { return LastLevelId != null; } }
    public SMLevelProgress(string configurationName) { ConfigurationName = configurationName; }
    public void ResetLastLevel() { LastLevelId = null; }
    /// <summary>How often each level was loaded (stand-in helper).</summary>
    public int TimesLoaded(string levelId) { return status.TryGetValue(levelId, out var n) ? n : 0; }
    internal void Visit(string levelId)
    {
        if (CurrentLevelId != null) LastLevelId = CurrentLevelId;
        CurrentLevelId = levelId;
        status[levelId] = TimesLoaded(levelId) + 1;
    }
}

public class SMSceneManager
{
    public SMSceneConfiguration Configuration { get; private set; }
    public string ConfigurationName { get { return Configuration != null ? Configuration.Name : ""; } }
    public SMLevelProgress LevelProgress { get; set; }
    /// <summary>Resources path of the transition prefab; kept, not played.</summary>
    public string TransitionPrefab { get; set; } = "Transitions/SMFadeTransition";

    public SMSceneManager(SMSceneConfiguration configuration) { Configuration = configuration; }

    public void LoadLevel(string levelId)
    {
        if (LevelProgress != null) LevelProgress.Visit(levelId);
        UnityEngine.SceneManagement.SceneManager.LoadScene(levelId);
    }
}

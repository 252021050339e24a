/// <summary>
/// Declares the status enums shared by groups and levels (New, Open, Visited, Done as 0 to 3), the
/// transition states, and the action taken after a group. It also declares two interfaces. One
/// reads a configuration of levels, groups and screens, with lookups between levels and groups. The
/// other stores per-level and per-group status plus the last and current level; its indexer is
/// marked obsolete in favour of the Get/Set methods.
/// </summary>
public enum SMGroupStatus {
	New = 0,
	Open = 1,
	Visited = 2,
	Done = 3,
}

public enum SMLevelStatus {
	New = 0,
	Open = 1,
	Visited = 2,
	Done = 3,
}

public enum SMTransitionState {
	In = 0,
	Out = 1,
	Hold = 2,
}

public enum SMWorkflowActionType {
	LoadNextLevel = 0,
	LoadScreen = 1,
}

public interface SMIConfigurationAdapter {
	string Name { get; }
	string[] Levels { get; }
	string[] Groups { get; }
	string[] Screens { get; }
	string FirstScreen { get; }
	string FirstScreenAfterLastLevel { get; }
	SMWorkflowActionType ActionAfterGroup { get; }
	string FirstScreenAfterGroup { get; }
	string[] GetLevelsInGroup(string groupId);
	string GetGroupOfLevel(string levelId);
	bool LevelExists(string levelId);
	bool GroupExists(string groupId);
}

public interface SMILevelProgress {
	[System.Obsolete("Replaced by SetLevelStatus and GetLevelStatus with Scene Manager 1.4.0")]
	SMLevelStatus this[string levelId] { get; set; }
	string LastLevelId { get; set; }
	string CurrentLevelId { get; set; }
	bool HasPlayed { get; }
	void ResetLastLevel();
	SMGroupStatus GetGroupStatus(string groupId);
	void SetGroupStatus(string groupId, SMGroupStatus groupStatus);
	SMLevelStatus GetLevelStatus(string levelId);
	void SetLevelStatus(string levelId, SMLevelStatus levelStatus);
}

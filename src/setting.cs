using UnityEngine;
//播放状态 开为1 关为0
/// <summary>
/// Stored in PlayerPrefs as int; values other than 0 and 1 read back as neither state and no branch
/// handles them.
/// </summary>
public enum AudioState : int
{
		turnOff = 0,
		turnOn = 1}
;

/// <summary>
/// Off is 0 and On is 1, matching AudioState.
/// </summary>
public enum ReviewState : int
{
		Off = 0,
		On = 1
}

/*
 * Defines two workflow actions, LoadNextLevel and LoadScreen, backed by int values 0 and 1.
 */
using UnityEngine;

public enum SMWorkflowActionType : int
{
		LoadNextLevel = 0,
		LoadScreen = 1
}

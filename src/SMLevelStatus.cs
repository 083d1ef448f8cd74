/*
 * Defines four progress states for a level, backed by int values 0 through 3.
 */
using UnityEngine;

public enum SMLevelStatus : int
{
		New = 0,
		Open = 1,
		Visited = 2,
		Done = 3
}

/*
 * Defines four progress states for a group, backed by int values 0 through 3.
 */
using UnityEngine;

public enum SMGroupStatus : int
{
		New = 0,
		Open = 1,
		Visited = 2,
		Done = 3
}

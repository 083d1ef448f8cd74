/*
 * Defines three transition phases, In, Out and Hold, backed by int values 0 to 2.
 */
using UnityEngine;


public enum SMTransitionState : int
{
		In = 0,
		Out = 1,
		Hold = 2
}

/*
 * Numbers five kinds of game information from 1 up, through 5.
 */
using UnityEngine;

public enum DLGameInfo
{
	HP_S = 1,
	HP_Add,
	Distance,
	PropStar,
	UIScore,
}

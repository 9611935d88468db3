/*
 * Enums that select a leaderboard's player scope and its time window.
 */
using UnityEngine;

public enum GCCollectionType
{
	GLOBAL,
	FRIENDS
}

public enum GCBoardTimeSpan
{
	ALL_TIME,
	WEEK,
	TODAY,
}

// Stand-in for the leaderboard service: scores are recorded here under the player's id.
using System.Collections.Generic;
using UnityEngine;

public class U_Ranking : MonoBehaviour
{
	public static U_Ranking					S;
	public string							m_UniqueID;
	public Dictionary<string, int>			m_Scores	= new Dictionary<string, int>();

	void Awake()
	{
		S = this;
	}
	public void SendRanking( int Score )
	{
		m_Scores[m_UniqueID] = Score;
	}
}

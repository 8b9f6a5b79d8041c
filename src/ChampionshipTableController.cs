/*
 * Builds a four-row championship table: each racer's points are summed from saved per-track
 * PlayerPrefs values, then sorted highest first and written into the matching name and point text
 * meshes.
 */
using UnityEngine;

public class ChampionshipTableController : MonoBehaviour {
	public TextMesh[] listOfNames;
	public TextMesh[] listOfPoints;
	private PlayerRacePoints[] listOfPlayerRacePoints = new PlayerRacePoints[4];


	private int getPoints(string key)
	{
		int results = 0;
		// Sums keys suffixed 1 to 10, e.g. PlayerPointsTrack1 through PlayerPointsTrack10; a
		// missing key adds 0.
		for (int i = 0; i < 10; i++) {
			results += PlayerPrefs.GetInt (key + (i+1));
		}
		return results;
	}


	/// <summary>
	/// Bubble sort, highest points first; ties keep their order because only strictly lower scores
	/// swap.
	/// </summary>
	private void sortPlayers()
	{
		for(int j = listOfPlayerRacePoints.Length-1; j >= 1; j--)
		{
			for(int i=0; i<j; i++)
			{
				if (listOfPlayerRacePoints[i].points < listOfPlayerRacePoints[i+1].points) {
					PlayerRacePoints temp = listOfPlayerRacePoints[i];
					listOfPlayerRacePoints[i] = listOfPlayerRacePoints[i+1];
					listOfPlayerRacePoints[i+1] = temp;
				}
			}
		}
	}


	private void Start () {

		PlayerRacePoints t = new PlayerRacePoints ();
		t.name = "Player";
		t.points = getPoints ("PlayerPointsTrack");
		listOfPlayerRacePoints [0] = t;

		t = new PlayerRacePoints ();
		t.name = "Yuri";
		t.points = getPoints ("Enemy0PointsTrack");
		listOfPlayerRacePoints [1] = t;
		
		t = new PlayerRacePoints ();
		t.name = "Pam";
		t.points = getPoints ("Enemy1PointsTrack");
		listOfPlayerRacePoints [2] = t;
		
		t = new PlayerRacePoints ();
		t.name = "Igor";
		t.points = getPoints ("Enemy2PointsTrack");
		listOfPlayerRacePoints [3] = t;
		
		sortPlayers ();

		for (int i = 0; i < listOfPlayerRacePoints.Length; i++) {
			// The index picks the ordinal suffix, giving e.g. "2nd: Pam"; there are only four
			// suffixes, matching the four racers.
			listOfNames[i].text = (i+1) + new[] {"st","nd","rd","th"}[i] + ": " + listOfPlayerRacePoints[i].name;
			listOfPoints[i].text = string.Format("{0:00}",listOfPlayerRacePoints[i].points);						
		}
	}
}

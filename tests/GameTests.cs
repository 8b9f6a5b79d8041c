using UnityEngine;
using Xunit;

public class GameTests {
	[Fact]
	public void tableAddsTracksOneToTenAndSortsHighestFirstKeepingTies () {
		PlayerPrefs.SetInt ("Enemy1PointsTrack1", 4);
		PlayerPrefs.SetInt ("Enemy1PointsTrack10", 3);
		PlayerPrefs.SetInt ("Enemy2PointsTrack5", 12);
		ChampionshipTableController table = Program.Table ();
		string shown = "";
		for (int i = 0; i < 4; i++) shown += table.listOfNames [i].text + " " + table.listOfPoints [i].text + ", ";
		Assert.Equal ("1th: Igor 12, 2th: Pam 07, 3th: Player 00, 4th: Yuri 00, ", shown);
	}
}

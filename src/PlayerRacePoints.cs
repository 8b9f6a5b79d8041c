/// <summary>
/// Plain pair of a driver name and a points total, with no behaviour.
/// </summary>
public class PlayerRacePoints {
	public string name;
	public int points;
}

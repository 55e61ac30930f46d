/// <summary>
/// Pairs two TeamObject values, copied by value, with their scores, group, day and status.
/// </summary>
public struct MatchObject
{
	public TeamObject team1;
	public TeamObject team2;
	public int team1Score;
	public int team2Score;
	public int whichGroup;
	public int whichDay;
	public int status;
}

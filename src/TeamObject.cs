/// <summary>
/// Stores a team's names, group, table statistics such as points, wins, draws and losses, and its
/// ranking.
/// </summary>
public struct TeamObject
{
	public int id;
	public string longName;
	public string shortName;
	public int group;
	public string groupName;
	public int pts;
	public int won;
	public int draw;
	public int lost;
	public int f;
	public int a;
	public int groupRank;
	public int hardDegree;
}

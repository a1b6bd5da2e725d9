using UnityEngine;

/// <summary>
/// The tournament's state: the teams of each round, the player's team and how far the player has come.
/// Team ids index _teamFlag.
/// </summary>
public class TournamentControll : MonoBehaviour {
	public static TournamentControll instances;
	public Texture2D[] _teamFlag;
	public int _playerTeam;
	public int[] _qualifyQTeamName = new int[8];
	public int[] _quaSfTeamName = new int[4];
	public int[] _finalTeam = new int[2];
	public bool _myTeamqualify;
	public bool _semifinalQualify;
	public bool _finalQualify;
	public bool _finalWin;
	public bool _firstTimeMainmenucall;
	public bool _afterPopOver;

	void Awake () {
		instances = this;
	}
	/// <summary>
	/// Records the round of the match that Next starts under "ToStates" (1 quarter-final, 2 semi-final,
	/// 3 final), checking the flags in Next's order; with none set, "ToStates" stays as it is.
	/// </summary>
	public void SetGameStatus () {
		if (_myTeamqualify)
			PlayerPrefs.SetInt("ToStates", 1);
		else if (_semifinalQualify)
			PlayerPrefs.SetInt("ToStates", 2);
		else if (_finalQualify)
			PlayerPrefs.SetInt("ToStates", 3);
	}
}

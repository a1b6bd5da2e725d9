using UnityEngine;

/// <summary>
/// Whose turn it is in the match.
/// </summary>
public class GameManaging : MonoBehaviour {
	public static GameManaging instance;
	public bool _aichance;
	public bool _throwAi;
	public bool _playerChance;

	void Awake () {
		instance = this;
	}
}

/// <summary>
/// Contract for a QTE action. It is set up by type, either with or without an id, runs a timer
/// bounded above that may count in reverse, and reports percent values for each player.
/// </summary>
public interface IHunterUIQteAction
{
	void SetupIndividualAction(int _id, string _type);

	void SetupAction(string _type);

	void SetupTime(float _upperBound, bool _reverse);

	void RestartTime();

	void ActiveTime();

	void UnActiveTime();

	void Approach();

	void Exit();

	void SetValuePercent(int _playerIndex, float _percent);
}

/// <summary>
/// Which of a run's two characters the character popup chooses: the one who starts or the relay.
/// </summary>
public enum SELECTED_STATE
{
	FIRST,
	RELAY,
}

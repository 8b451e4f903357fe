/// <summary>
/// The sounds AudioManager.playSound knows.
/// </summary>
public enum AudioFile
{
	Dash, Hit, ObjectFuse, ObjectFuseFail, OutOfBounds, Throw, Stun,
	Title, Menu, Level1, Level2, Level3, Level4, Score
}

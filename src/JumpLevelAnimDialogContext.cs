/// <summary>
/// Jump level animation dialog context.
/// </summary>
public class JumpLevelAnimDialogContext  : DialogContext
{
	/// <summary>
	/// Starting and target level numbers the dialog shows for this jump.
	/// </summary>
	public int FromLevelOrdinal;
	public int ToLevelOrdinal;
}

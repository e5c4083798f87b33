/// <summary>
/// What a dialog is shown with; each dialog derives its own context with the fields it needs.
/// </summary>
public class DialogContext
{
}

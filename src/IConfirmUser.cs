/// <summary>
/// Dialog callback pair: ConfirmPressed or CancelPressed, both taking no arguments.
/// </summary>
public interface IConfirmUser
{
    void ConfirmPressed();
    void CancelPressed();
}

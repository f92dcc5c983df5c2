/// <summary>
/// Has no members, so a variable of it holds zero unless a number is cast in.
/// </summary>
public enum CompletePauseEnum
{
}

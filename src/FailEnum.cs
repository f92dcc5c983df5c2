/// <summary>
/// Declares no named values: default(FailEnum) is zero, and any other value needs a cast.
/// </summary>
public enum FailEnum
{
}

/// <summary>
/// Two user kinds; UserManager only holds the current one, which the scene sets.
/// </summary>
public enum UserType
{
    Guest,
    Registered
}

public class UserManager : SingletonMonoBehaviour<UserManager>
{
    public UserType currentUserType;
}

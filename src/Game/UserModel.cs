namespace Game
{
    /// <summary>
    /// The signed-in account's data as LoginSystem keeps it (LoginSystem.UserModel); nothing fills or reads it yet.
    /// </summary>
    public class UserModel
    {
    }
}

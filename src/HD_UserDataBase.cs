/// <summary>
/// The base type for user-scoped requests; it adds a string UserID to the HttpDataBase fields.
/// </summary>
public class HD_UserDataBase :HttpDataBase
{
    public string UserID;
}

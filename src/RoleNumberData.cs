/// <summary>
/// 角色数量数据
/// </summary>
public class RoleNumberData : IData
{
	public static readonly string fileName;

    private static RoleNumberData instance;
	
    private RoleNumberData()
    {
        InitData("Data/RoleNumberData");
    }
	
    /// <summary>
    /// Created on first access; the constructor loads Data/RoleNumberData.
    /// </summary>
    public static RoleNumberData Instance
    {
        get
        {
            if (instance == null)
            {
				instance = new RoleNumberData();
            }
            return instance;
		}
    }
	
	/// <summary>
	/// Reloads the same path; this class keeps no parsed cache that needs clearing.
	/// </summary>
	public void RefreshData()
	{
		InitData("Data/RoleNumberData");		
	}

    public string GetName(int id)
    {
        return GetProperty("Name", id);
    }

    /// <summary>
    /// int.Parse throws if the RoloIconId text is not an integer; GetPlayerIconId does the same for
    /// PlayerIconId.
    /// </summary>
    public int GetRoloIconId(int id)
    {
        return int.Parse(GetProperty("RoloIconId", id));
    }

    public int GetPlayerIconId(int id)
    {
        return int.Parse(GetProperty("PlayerIconId", id));

      
    }


}

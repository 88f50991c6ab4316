using System.Collections.Generic;

/// <summary>
/// 角色数据: the role in use and the roles unlocked.
/// </summary>
public class RoleDataHandle
{
    public const int DEFAULT_ROLE_ID = 1101;

    private List<int> mUnlockRoles = new List<int> { DEFAULT_ROLE_ID };

    public int curRoleID { get; set; }

    public RoleDataHandle()
    {
        curRoleID = DEFAULT_ROLE_ID;
    }

    public bool IsUnlock(int roleId)
    {
        return mUnlockRoles.Contains(roleId);
    }

    public void UnlockRole(int roleId)
    {
        if (!mUnlockRoles.Contains(roleId))
            mUnlockRoles.Add(roleId);
    }

    /// <summary>
    /// 还原角色: takes back a role that was lent for a while.
    /// </summary>
    public void ReInitRole(int roleId)
    {
        if (roleId != DEFAULT_ROLE_ID)
            mUnlockRoles.Remove(roleId);
        if (curRoleID == roleId)
            curRoleID = DEFAULT_ROLE_ID;
    }
}

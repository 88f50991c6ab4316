using System.Collections.Generic;

/// <summary>
/// 角色服务: the roles in the scene; the running role is the last one that came in.
/// </summary>
public class RoleService : SingletonNoMono<RoleService>
{
    private List<Role> mRoles = new List<Role>();

    public void AddRole(Role role)
    {
        mRoles.Add(role);
    }

    public void RemoveRole(Role role)
    {
        mRoles.Remove(role);
    }

    public Role GetRunningRole()
    {
        mRoles.RemoveAll(role => role == null);
        return mRoles.Count > 0 ? mRoles[mRoles.Count - 1] : null;
    }

    public void ClearRole()
    {
        foreach (Role role in mRoles)
        {
            if (role != null)
                UnityEngine.Object.Destroy(role.gameObject);
        }
        mRoles.Clear();
    }
}

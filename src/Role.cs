using UnityEngine;

/// <summary>
/// 角色: the runner; it reports itself to RoleService while it lives.
/// </summary>
public class Role : MonoBehaviour
{
    void Awake()
    {
        RoleService.Instance.AddRole(this);
    }

    void OnDestroy()
    {
        RoleService.Instance.RemoveRole(this);
    }

    public Vector3 GetPos()
    {
        return transform.position;
    }
}

/*
 * Component that only holds an inspector-assignable weapon GameObject reference.
 */
using UnityEngine;

public class WeaponHandler : MonoBehaviour {
    public GameObject weapon;
}

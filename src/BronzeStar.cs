/*
 * Declares a prop type that adds no behavior beyond what PropsBase provides.
 */
using UnityEngine;

public class BronzeStar : PropsBase
{
}

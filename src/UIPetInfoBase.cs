/*
 * Empty component with no fields or methods, adding no behavior.
 */
using UnityEngine;

public class UIPetInfoBase : MonoBehaviour
{
}

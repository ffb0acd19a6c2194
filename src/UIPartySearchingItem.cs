/*
 * An empty component that the searching scroll view looks up on each row.
 */
using UnityEngine;

public class UIPartySearchingItem : MonoBehaviour
{
}

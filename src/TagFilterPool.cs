/*
 * Declares an empty component with no fields or behaviour, so it can only be attached and found by
 * its type.
 */
using UnityEngine;

public class TagFilterPool : MonoBehaviour
{
}

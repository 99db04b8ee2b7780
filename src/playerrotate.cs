/*
 * Declares an empty behaviour with no fields or messages, so attaching it has no effect.
 */
using UnityEngine;

public class playerrotate : MonoBehaviour {
}

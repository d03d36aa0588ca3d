/*
 * An empty MonoBehaviour with no fields or methods, so it does nothing when run.
 */
using UnityEngine;

public class ChaseController : MonoBehaviour {
}

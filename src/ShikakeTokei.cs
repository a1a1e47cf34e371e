/*
 * Declares a component with no members, so an object carrying it runs no code of its own.
 */
using UnityEngine;

public class ShikakeTokei : MonoBehaviour {
}

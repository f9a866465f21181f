/*
 * An empty component that the indicator panel carries for Siparis.
 */
using UnityEngine;

public class CanYazdir : MonoBehaviour {
}

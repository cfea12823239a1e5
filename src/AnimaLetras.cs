/*
 * Empty behaviour whose attribute ensures an AudioSource on the same GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(AudioSource))]
public class AnimaLetras : MonoBehaviour
{
}

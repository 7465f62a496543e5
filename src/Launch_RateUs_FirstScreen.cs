/*
 * Empty component with no fields or behaviour of its own.
 */
using System;
using UnityEngine;

[Serializable]
public class Launch_RateUs_FirstScreen : MonoBehaviour
{
}

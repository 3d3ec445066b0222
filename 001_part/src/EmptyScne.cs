/*
 * A MonoBehaviour with an empty Start, so attaching it adds no behaviour.
 */
using UnityEngine;

public class EmptyScne : MonoBehaviour
{
    private void Start()
    {
    }
}

/*
 * Holds a reference to a NorvaniaItem on a GameObject and has no behaviour of its own.
 */
using UnityEngine;

public class NorvaniaItemClick : MonoBehaviour
{
    public NorvaniaItem item;
}

/*
 * Holds a reference to a NorvaniaItem on a GameObject and nothing else.
 */
using UnityEngine;

public class NorvaniaItemPress : MonoBehaviour
{
    public NorvaniaItem item;
}

/*
 * An empty UIBoxBase subclass that adds no behaviour of its own.
 */
using UnityEngine;

public class UipBlock : UIBoxBase
{

}

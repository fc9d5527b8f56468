/*
 * A kind of Container that adds no members or behaviour of its own.
 */
using UnityEngine;
public class dish : Container
{
    
}

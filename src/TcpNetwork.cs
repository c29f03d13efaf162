/*
 * Declares an empty TcpNetwork class with no fields or methods.
 */
using UnityEngine;

public class TcpNetwork
{
}

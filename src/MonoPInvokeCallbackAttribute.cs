/*
 * An attribute taking a type argument that its constructor discards, storing nothing.
 */
using UnityEngine;
using System;


public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
    public MonoPInvokeCallbackAttribute(Type type)
    {
    }
}

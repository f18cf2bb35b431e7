/*
 * Inspector property attribute that keeps the type passed to its constructor.
 */
using UnityEngine;
using System;

public class BitMaskAttribute : PropertyAttribute {
    public System.Type propType;
    public BitMaskAttribute(System.Type type) {
        propType = type;
    }
}

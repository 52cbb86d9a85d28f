using System;

/// <summary>
/// Exposes a Property inside the Unity editor to be able to change the value
/// Properties not marked with this Attribute will not be exposed
/// Works only on simple Properties like bool, int, string, etc. do not work on complex classes
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class ExposePropertyAttribute : Attribute
{

}

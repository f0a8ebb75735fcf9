/*
 * Declares an attribute whose constructor takes a name but does not store it.
 */
using System;

internal class AliasAttribute:Attribute
{
	public AliasAttribute(string name) {
	}
}

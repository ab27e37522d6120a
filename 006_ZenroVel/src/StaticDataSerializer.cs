/*
 * Both methods ignore the filename: Deserialize returns the type's default, and DeserializeList
 * returns null.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

public class StaticDataSerializer<Type>
{
	public Type Deserialize(string filename)
	{
        Type deserial = default(Type);

		return deserial;
	}
	
	public List<Type> DeserializeList(string filename)
	{
        List<Type> deserial = null;

		return deserial;
	}
}

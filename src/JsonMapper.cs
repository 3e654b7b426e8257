/*
 * Declares helper types for LitJson: a record of a member, whether it is a field and its type,
 * plus exporter, importer and wrapper-factory delegates.
 */
using System;
using LitJson;
using System.Reflection;


internal struct PropertyMetadata {
	public MemberInfo Info;
	public bool       IsField;
	public Type       Type;
}

internal delegate void ExporterFunc(object obj, JsonWriter writer);
public delegate void ExporterFunc<T>(T obj, JsonWriter writer);

internal delegate object ImporterFunc(object input);
public delegate TValue ImporterFunc<TJson, TValue>(TJson input);

public delegate IJsonWrapper WrapperFactory();

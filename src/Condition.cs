/// <summary>
/// Tags five internal states: in array, in object, property, not-a-property, value.
/// </summary>
internal enum Condition
{
	InArray,
	InObject,
	NotAProperty,
	Property,
	Value
}
